using System;
using System.Globalization;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Resources;

namespace PELVELIA.Portal.Module
{
    /// <summary>
    /// The module of one section: ModuleType.ClassName names the subclass, whose public
    /// properties are the section's settings.
    /// </summary>
    public abstract class ModuleBase : IModuleBase
    {
        protected ModuleBase(Section section)
        {
            Section = section;
        }

        public Section Section { get; private set; }

        public string Placeholder
        {
            get { return Section.Placeholder; }
        }

        public string ControllerName
        {
            get { return Section.ModuleType.ControllerName; }
        }

        public string ViewName
        {
            get { return Section.ModuleType.ViewName; }
        }

        /// <summary>
        /// The model of the module's view, filled by Load.
        /// </summary>
        public object Data { get; protected set; }

        public virtual void Load()
        {
            Data = Section;
        }

        public static ModuleBase GetModuleFromSection(Section section)
        {
            return GetModuleFromSection(section, false);
        }

        /// <summary>
        /// Creates the section's module; with loadSettings each setting of the section is set on
        /// the module's property of that name, a blank one leaving the property as it is.
        /// </summary>
        public static ModuleBase GetModuleFromSection(Section section, bool loadSettings)
        {
            if (loadSettings && section == null)
                throw new ApplicationException(Msg.CantAccesTheSectionForSettings);

            Type moduleType = Type.GetType(section.ModuleType.ClassName, true);
            ModuleBase module = (ModuleBase)Activator.CreateInstance(moduleType, section);

            if (loadSettings)
            {
                foreach (SectionModulePropertyValue setting in section.Settings)
                {
                    if (string.IsNullOrEmpty(setting.Value))
                        continue;

                    var property = moduleType.GetProperty(setting.ModuleProperty.Name);
                    object value = property.PropertyType.IsEnum
                        ? Enum.Parse(property.PropertyType, setting.Value)
                        : Convert.ChangeType(setting.Value, property.PropertyType, CultureInfo.InvariantCulture);
                    property.SetValue(module, value, null);
                }
            }

            return module;
        }
    }
}
