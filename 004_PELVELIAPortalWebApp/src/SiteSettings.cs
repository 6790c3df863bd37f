/*
 * Holds the static APP_EXTENSION value ".aspx"; instances carry no state.
 */
using System.Xml.XPath;
using System.Web;

namespace PELVELIA.Portal.Web.App
{
    public class SiteSettings
    {
        public SiteSettings() { }
        public static string APP_EXTENSION = ".aspx";
    }
}
