using System.Linq;
using System.Web;
using System.Web.Routing;

namespace PELVELIA.Portal.Web.Helper
{
    public class UrlHelper : System.Web.Mvc.UrlHelper
    {
        public UrlHelper(RequestContext requestContext) : base(requestContext)
        {
        }

        /// <summary>
        /// The host name of the current request, which names its portal site.
        /// </summary>
        public static string GetHostUrl()
        {
            return HttpContext.Current.Request.Url.Host;
        }

        /// <summary>
        /// Makes a path application-relative: "CSS/a.css" and "/CSS/a.css" give "~/CSS/a.css".
        /// </summary>
        public static string EnsureTilde(string path)
        {
            if (path.StartsWith("~"))
                return path;
            return "~/" + path.TrimStart('/');
        }

        /// <summary>
        /// Joins the parts with single slashes.
        /// </summary>
        public static string Combine(params string[] parts)
        {
            return string.Join("/", parts.Select((p, i) => i == 0 ? p.TrimEnd('/') : p.Trim('/')));
        }
    }
}
