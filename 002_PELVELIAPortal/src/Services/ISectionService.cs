#region

using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;

#endregion

namespace PELVELIA.Portal.Services
{
    [ConcreteType("PELVELIA.Portal.Data.SectionService, PELVELIA.Portal")]
    public interface ISectionService : IDao<Section>
    {
        Section GetSectionById(int id);

        void MoveSection(Section section, MoveAction moveAction);

        bool CanMoveUp(Section section);

        bool CanMoveDown(Section section);

        /// <summary>
        /// A new section of the page, holding copies of the page's permissions.
        /// </summary>
        Section GetNewSection(int portalPageId);
    }
}
