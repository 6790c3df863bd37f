/*
 * Registers the portal's view engine and routes when the application starts.
 */
using System.Configuration;
using System.Web.Mvc;
using System.Web.Routing;

namespace PELVELIA.Portal.Web.App
{
	public class Global : PortalApplication
	{
		/// <summary>
		/// The home page in the default language, pages by language and friendly URL, then
		/// controller actions.
		/// </summary>
		public static void RegisterRoutes(RouteCollection routes)
		{
			routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

			// The empty path shows the page with friendly URL "/" in the language set by the
			// DefaultLanguage app setting.
			routes.MapRoute("Home", "",
				new { controller = "PortalEngine", action = "ShowFriendlyUrl", friendlyurl = "/", language = ConfigurationManager.AppSettings["DefaultLanguage"] });

			// The constraint admits only culture names such as en-US, so a path like Admin/Users
			// skips this route and falls through to Default.
			routes.MapRoute("FriendlyUrl", "{language}/{*friendlyurl}",
				new { controller = "PortalEngine", action = "ShowFriendlyUrl" },
				new { language = @"[a-z]{2}-[A-Z]{2}" });

			// Matched last; it serves controller actions whose first segment is not a culture
			// name.
			routes.MapRoute("Default", "{controller}/{action}/{id}",
				new { action = "Index", id = UrlParameter.Optional });
		}

		protected void Application_Start()
		{
			// Clearing the list first leaves PortalViewEngine as the only engine that resolves
			// views.
			ViewEngines.Engines.Clear();
			ViewEngines.Engines.Add(new PortalViewEngine());

			RegisterRoutes(RouteTable.Routes);
		}
	}
}
