using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Web.App.Modules
{
    /// <summary>
    /// Base class for module data that belongs to a single section, and it carries a settable
    /// section reference.
    /// </summary>
    public class ModuleEntity : BaseEntity
    {
        private Section m_Section;
        /// <summary>
        /// Gets or sets the section that contains this ModuleEntity.
        /// </summary>
        public Section Section
        {
            get { return m_Section; }
            set { m_Section = value; }
        }
    }
}
