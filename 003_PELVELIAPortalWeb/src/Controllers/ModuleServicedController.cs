/*
 * Base for module controllers that also need a service facade. The constructor asks FacadeFactory
 * for a TIService implementation and exposes it through Service, which derived controllers can
 * read but not replace.
 */
using System.Web;
using System.Web.Mvc;
using PELVELIA.Portal.Entities;
using PELVELIA.Core;
using PELVELIA.Portal.Module;
namespace PELVELIA.Portal.Web.Controllers
{
    /// <summary>
    /// Basic controller with services.
    /// </summary>
    /// <typeparam name="TModule"></typeparam>
    /// <typeparam name="TIService"></typeparam>
    public abstract class ModuleServicedController<TModule, TIService> : ModuleController<TModule> where TModule : ModuleBase
    {
        public ModuleServicedController()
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
