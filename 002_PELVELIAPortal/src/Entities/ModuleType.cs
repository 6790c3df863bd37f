/*
 * Describes a kind of module: the class that ModuleBase.GetModuleFromSection creates, the
 * controller and view that render it, and the settings it accepts.
 */
using System.Collections.Generic;

namespace PELVELIA.Portal.Entities
{
    public class ModuleType : DescriptiveEntity
    {
        /// <summary>
        /// Assembly-qualified name of the ModuleBase subclass.
        /// </summary>
        public string ClassName { get; set; }

        public string ControllerName { get; set; }

        public string ViewName { get; set; }

        public IList<ModuleProperty> ModuleProperties { get; set; } = new List<ModuleProperty>();
    }
}
