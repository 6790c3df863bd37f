using System.Web;
using System.Web.Routing;
using System.Web.Mvc;

namespace PELVELIA.Portal.Web.Controllers
{
    /// <summary>
    /// Extension methods on Controller that build URLs from the route table for the current
    /// request.
    /// </summary>
    public static class CUrl
    {
        /// <summary>
        /// Gets the relative route of an absolute one depending the controller and action specified
        /// </summary>
        /// <param name="controller">The controller that the url belongs to</param>
        /// <param name="action">The action that the url belongs to</param>
        /// <returns>An relative url</returns>
        public static string Action(this System.Web.Mvc.Controller c, string controller, string action)
        {
            // Get the route data dictionary
            
            RouteValueDictionary routeValues = new RouteValueDictionary();
            // If no route matches these values, GetVirtualPath returns null and reading
            // VirtualPath throws a NullReferenceException.
            routeValues.Add("controller", controller);
            routeValues.Add("action", action);
            // Get the virtual path belonging to the specified controller and action
            return System.Web.Routing.RouteTable.Routes.GetVirtualPath(c.ControllerContext.RequestContext, routeValues).VirtualPath;
        }

       
    }

}
