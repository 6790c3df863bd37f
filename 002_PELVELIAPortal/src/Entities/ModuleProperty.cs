/*
 * Describes one setting that a module type accepts; its type is stored as text and turned back
 * into a Type on demand.
 */
using System;

namespace PELVELIA.Portal.Entities
{
    public class ModuleProperty : BaseEntity
    {
        public ModuleType ModuleType { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Assembly-qualified name of the setting's type.
        /// </summary>
        public string DataType { get; set; }

        public bool IsRequired { get; set; }

        /// <summary>
        /// Throws when DataType names no loadable type, instead of returning null.
        /// </summary>
        public Type GetRealPropertyType()
        {
            return Type.GetType(DataType, true);
        }
    }
}
