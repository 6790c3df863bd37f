/*
 * Loads, creates and reorders the sections of a portal page. A new section gets its page from the
 * portal page facade and a copy of that page's role permissions. A move swaps Position with the
 * neighbouring section in the same placeholder, then reorders the page's Sections list to match.
 */
#region

using System;
using System.Collections.Generic;
using PELVELIA.Core;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;

#endregion

namespace PELVELIA.Portal.Data
{
    public class SectionService : CommonDao<Section>, ISectionService
    {
        public Section GetSectionById(int id)
        {
            return GetById(id, false);
        }

        public void MoveSection(Section section, MoveAction moveAction)
        {
            switch (moveAction)
            {
                case MoveAction.MoveUp:
                    MoveUp(section);
                    break;
                case MoveAction.MoveDown:
                    MoveDown(section);
                    break;
                // MoveRight shares the default label, so it throws like any action other than
                // MoveUp and MoveDown.
                case MoveAction.MoveRight:

                default:
                    throw new NotSupportedException(moveAction.ToString());
            }
        }

        public bool CanMoveUp(Section section)
        {
            throw new NotSupportedException();
        }

        public bool CanMoveDown(Section section)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The returned section is not saved here; it only gets its page and permissions copied
        /// from that page.
        /// </summary>
        public Section GetNewSection(int portalPageId)
        {
            var section = new Section();
            section.Page = FacadeFactory.CreateFacade<IPortalPageService>().GetById(portalPageId, false);

            SetPermissions(section.Page, section);
            return section;
        }

        private void SetPermissions(PortalPage parentPage, Section section)
        {
            SectionPermission permission;
            // Adds one SectionPermission per page permission, copying role and view/edit flags; a
            // page without permissions yields none.
            foreach (PortalPagePermission pagePermission in parentPage.PagePermissions)
            {
                permission = new SectionPermission();
                permission.Section = section;
                permission.Role = pagePermission.Role;
                permission.ViewAllowed = pagePermission.ViewAllowed;
                permission.EditAllowed = pagePermission.EditAllowed;
                section.SectionPermissions.Add(permission);
            }
        }

        private void MoveDown(Section s)
        {
            if (s.Page != null)
            {
                // Swaps with the section one Position higher in the same placeholder, e.g. s at 2
                // and neighbour at 3 become 3 and 2; with no neighbour, Position is unchanged.
                foreach (Section section in s.Page.Sections)
                    if ((section.Placeholder == s.Placeholder) && (section.Position == s.Position + 1))
                    {
                        //move me down
                        s.Position++;
                        //move the guy below me up
                        section.Position--;
                        break;
                    }
                // Re-inserts s at the list index equal to its Position, so list order follows the
                // new value.
                s.Page.Sections.Remove(s);
                s.Page.Sections.Insert(s.Position, s);
            }
        }

        private void MoveUp(Section s)
        {
            if (s.Page != null)
            {
                // Mirrors MoveDown with the neighbour at Position − 1, so 3 and 2 become 2 and 3.
                foreach (Section section in s.Page.Sections)
                    if ((section.Placeholder == s.Placeholder) && (section.Position == s.Position - 1))
                    {
                        s.Position--;
                        section.Position++;
                        break;
                    }
                s.Page.Sections.Remove(s);
                s.Page.Sections.Insert(s.Position, s);
            }
        }
    }
}
