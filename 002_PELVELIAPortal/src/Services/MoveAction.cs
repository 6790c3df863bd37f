/*
 * The directions in which ISectionService.MoveSection can move a section.
 */
namespace PELVELIA.Portal.Services
{
    public enum MoveAction
    {
        MoveUp,
        MoveDown,
        MoveRight
    }
}
