using PELVELIA.Core;
using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Module
{
    /// <summary>
    /// A module with the service that FacadeFactory creates for TIService.
    /// </summary>
    public abstract class ServicedModule<TIService> : ModuleBase
    {
        protected ServicedModule(Section section) : base(section)
        {
            Service = FacadeFactory.CreateFacade<TIService>();
        }

        public TIService Service { get; private set; }
    }
}
