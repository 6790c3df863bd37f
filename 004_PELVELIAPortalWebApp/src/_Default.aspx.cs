using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc;

namespace PELVELIA.Portal.Web.App
{
	public class _Default : System.Web.UI.Page
	{
		public void Page_Load(object sender, EventArgs e)
		{
			// Important: If a default route is used, the following line is the only way
			// to make "default" URLs like http://MySite.com
			HttpContext.Current.RewritePath(Request.ApplicationPath);
			IHttpHandler handler = new MvcHttpHandler();
			handler.ProcessRequest(System.Web.HttpContext.Current);
		}

	}
}
