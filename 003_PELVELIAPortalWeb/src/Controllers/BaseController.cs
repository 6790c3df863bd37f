using System.Web.Mvc;

namespace PELVELIA.Portal.Web.Controllers
{
    /// <summary>
    /// Base class of the portal's controllers.
    /// </summary>
    public abstract class BaseController : Controller
    {
    }
}
