/*
 * Carries one widget of a posted page layout. A null SectionId marks a new section to be created
 * from ModuleTypeId and ModulePropertiesValues.
 */
using System.Collections.Generic;
using System.Web;

namespace PELVELIA.Portal.Web.Models
{
    public class PageDesignDTO
    {
        public int? SectionId { get; set; }
        public string Placeholder {get;set;}
        public int Position {get;set;}
        public int ModuleTypeId { get; set; }
        public List<ModulePropertyValueDTO> ModulePropertiesValues { get; set; }
    }
}
