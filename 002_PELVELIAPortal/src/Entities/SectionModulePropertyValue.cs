/*
 * One setting of a section, stored as text; GetModuleFromSection converts it to the type of the
 * module property.
 */
namespace PELVELIA.Portal.Entities
{
    public class SectionModulePropertyValue : BaseEntity
    {
        public Section Section { get; set; }

        public ModuleProperty ModuleProperty { get; set; }

        public string Value { get; set; }
    }
}
