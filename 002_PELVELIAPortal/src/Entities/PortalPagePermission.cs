/*
 * The view and edit rights of one role on one portal page.
 */
namespace PELVELIA.Portal.Entities
{
    public class PortalPagePermission : Permission
    {
        public PortalPage PortalPage { get; set; }
    }
}
