using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Module
{
    /// <summary>
    /// A section's module as the views place and render it.
    /// </summary>
    public interface IModuleBase
    {
        string Placeholder { get; }

        Section Section { get; }

        string ControllerName { get; }

        string ViewName { get; }
    }
}
