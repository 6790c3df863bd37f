/*
 * The view and edit rights of one role on one section of a page.
 */
namespace PELVELIA.Portal.Entities
{
    public class SectionPermission : Permission
    {
        public Section Section { get; set; }
    }
}
