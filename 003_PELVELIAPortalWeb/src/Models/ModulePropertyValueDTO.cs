/*
 * Holds one name and value pair as plain strings, with no validation.
 */
using System.Web;

namespace PELVELIA.Portal.Web.Models
{
    public class ModulePropertyValueDTO
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
