using PELVELIA.Core;

namespace PELVELIA.Portal.Web.Controllers
{
    /// <summary>
    /// Controller with the service that FacadeFactory creates for TIService.
    /// </summary>
    public abstract class ServicedController<TIService> : BaseController
    {
        public ServicedController()
        {
            this.Service = FacadeFactory.CreateFacade<TIService>();
        }

        public TIService Service
        {
            get;
            private set;
        }
    }
}
