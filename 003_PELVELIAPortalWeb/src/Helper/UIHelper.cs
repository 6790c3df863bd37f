/*
 * Helpers that render portal pages from views: they read the culture cookie, place module output
 * into template placeholders and build form controls. RenderModuleControls looks at the view
 * model: a DesignPageViewData gets one design partial per placeholder, while a TemplatedViewData
 * renders each visible module by building that module's controller, invoking its Index action by
 * reflection and executing the result into the response. CreateModulePropertyControl produces
 * indexed hidden fields plus an editor chosen by the property's type, so a list of module
 * properties posts back as one collection. The remaining helpers return raw HTML strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.UI;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Entities.Interfaces;
using PELVELIA.Portal.Module;
using PELVELIA.Portal.Web.Models;

namespace PELVELIA.Portal.Web.Helper
{
	public static class UIHelper
	{
        public static string GetPortalLanguage(this HtmlHelper htmlHelper)
        {
            // a first visit has no cookie yet: the portal's default language
            HttpCookie cultureCookie = htmlHelper.ViewContext.HttpContext.Request.Cookies["PELVELIA.Culture"];
            return cultureCookie != null ? cultureCookie.Value : ConfigurationManager.AppSettings["DefaultLanguage"];
        }
        
        public static string GetShortPortalLanguage(this HtmlHelper htmlHelper)
        {
            var lang = htmlHelper.GetPortalLanguage();
            // Keeps the two-letter language part, e.g. "de-DE" gives "de"; a value shorter than
            // two characters makes Substring throw.
            return lang.Substring(0, 2);
        }

		public static void RenderModuleControls(this HtmlHelper htmlHelper, string placeholder)
		{
			// The design model is tried first; a model of neither type renders nothing.
			var dpvd = htmlHelper.ViewData.Model as DesignPageViewData;
			if(dpvd != null)
			{
				RenderDesignModuleControls(htmlHelper, placeholder, dpvd);
			}
			else
			{
				var tvd = htmlHelper.ViewData.Model as TemplatedViewData;
				if(tvd != null)
				{
					RenderViewModuleControls(htmlHelper, placeholder, tvd);
				}
			}
		}

		private static void RenderDesignModuleControls(HtmlHelper htmlHelper, string placeholder, DesignPageViewData data)
		{
			// Modules are matched to the placeholder by exact name, and the placeholder name
			// travels to the partial in a fresh ViewData.
			var portletsForPlaceholder = data.Modules.FindAll(m => m.Placeholder == placeholder);

			var vdd = new ViewDataDictionary();
			vdd["Placeholder"] = placeholder;

			htmlHelper.RenderPartial("ModulePositionDesignControl", portletsForPlaceholder, vdd);
		}

		private static void RenderViewModuleControls(this HtmlHelper htmlHelper, string placeholder, TemplatedViewData data)
		{
			var identity = htmlHelper.ViewContext.HttpContext.User.Identity;			
			// Only modules whose section allows viewing for the current identity are rendered, in
			// the order of data.Modules.
			var portlets = data.Modules.Where(m => m.Placeholder == placeholder && m.Section.ViewAllowed(identity));

			foreach (var module in portlets)
			{
				if(module.Section.ShowName)
					htmlHelper.RenderPartial("SectionViewControl", module.Section);
				// The module writes straight to the response; the returned empty string is
				// discarded.
				htmlHelper.RenderModuleControl(module.ControllerName, module.ViewName, module.Section.Id);
			}
		}

		public static string RenderHead(this HtmlHelper htmlHelper)
		{
			// The model must be a TemplatedViewData, otherwise data is null and reading data.CSS
			// throws.
			var data = htmlHelper.ViewData.Model as TemplatedViewData;

			var sb = new StringBuilder();
			var cssheadLink = new TagBuilder("link");
			cssheadLink.Attributes["rel"] = "stylesheet";
			cssheadLink.Attributes["type"] = "text/css";
			// ToAbsolute needs an application-relative path such as "~/..." and throws for other
			// forms.
			cssheadLink.Attributes["href"] = VirtualPathUtility.ToAbsolute(data.CSS);
			sb.AppendLine(cssheadLink.ToString(TagRenderMode.SelfClosing));
			return sb.ToString();
		}

		/// <summary>
		/// This function is used to fetch all the textbox controls dynamically
		/// so that they can be cleared via the clear link button. The textbox
		/// which will reside in controls having nested controls would also be
		/// fetched.
		/// </summary>
		/// <typeparam name="T">
		/// This is the Control object used for reflection and this 
		/// method will recursively scan the controls on the basis of this 
		/// type and call the IsExemptCheck delegate if it is not null.
		/// </typeparam>
		/// <param name="ctrMain">
		/// Control which is being passed for reflection at the very first time
		/// this function is being called.
		/// </param>
		/// <param name="IsExemptCheck">
		/// Delegate type object whose called for every control being reflected.
		/// </param>
		public static IEnumerable<T> GetControlsOfType<T>(this Control ctrMain, delTypeCheck IsExemptCheck) where T : class
		{
			foreach (Control ctr in ctrMain.Controls)
			{
				if (IsExemptCheck != null)
				{
					// A control that the delegate exempts is skipped together with all of its
					// children, because the recursion below is never reached.
					if (IsExemptCheck(ctr.GetType()))
					{
						continue;
					}
				}
				if(ctr is T)
				{
					// Results are produced lazily and depth-first: a parent is yielded before its
					// descendants.
					yield return ctr as T;
				}
				if (ctr.Controls.Count > 0)
				{
					foreach (var control in GetControlsOfType<T>(ctr, IsExemptCheck))
					{
						yield return control;
					}
				}
			}
		}

		public static string FckTextBox(this HtmlHelper htmlHelper, string name, string value)
		{
			if (value == null)
			{
				// With no value passed, the helper falls back to ViewData[name]; a missing entry
				// becomes an empty string.
				value = Convert.ToString(htmlHelper.ViewDataContainer.ViewData[name], CultureInfo.InvariantCulture);
			}
			// The textarea holds the HTML-encoded value, and the script replaces it with an
			// FCKeditor instance on the client, so the FCKeditor script must already be loaded on
			// the page.
			return String.Format(@"<textarea name=""{0}"" id=""{0}"" rows=""50"" cols=""80"" style=""width:100%; height: 600px"">{1}</textarea>
                <script type=""text/javascript"">
                    var oFCKeditor = new FCKeditor('{0}') ;
                    //oFCKeditor.BasePath    = sBasePath ;
                oFCKeditor.Height=400;
                    oFCKeditor.ReplaceTextarea() ;
                </script>
                ", name, HttpUtility.HtmlEncode(value));
		}
		
		public static string CheckBox(this HtmlHelper helper, string name, string value, bool isChecked)
		{
			return String.Format("<input type=\"checkbox\" id=\"{0}\" name=\"{0}\" value=\"{1}\" {2} />",
					name, HttpUtility.HtmlAttributeEncode(value), isChecked ? "checked=\"checked\"" : default(string));
		}

		/// <summary>
		/// Used by GetControlsOfType: returning true for a control's type skips that control and
		/// its subtree.
		/// </summary>
		public delegate bool delTypeCheck(Type type);

		public static string RenderTreeView<T>(this HtmlHelper htmlHelper, IEnumerable<T> rootLocations, Func<T, string> locationRenderer) where T : IComposite<T>
		{
			return new TreeViewRenderer<T>(rootLocations, locationRenderer).Render();
		}

		public static string RenderTreeView<T>(this HtmlHelper htmlHelper, T root, Func<T, string> locationRenderer) where T : IComposite<T>
		{
			// The single root is wrapped in a list so both overloads share the same renderer.
			IList<T> roots = new List<T>();
			roots.Add(root);

			return htmlHelper.RenderTreeView<T>(roots, locationRenderer);
		}

		public static string ImageButton(this HtmlHelper htmlHelper, string action, string controller, object values, string cssClass, string text, string imageLocation)
		{
			var helper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
			// The URL comes from routing for the given action, controller and route values; the
			// image path is made absolute.
			return String.Format(@"<a href=""{0}"" class=""{1}""><img src=""{2}""/>{3}</a>", helper.Action(action, controller, values), cssClass, VirtualPathUtility.ToAbsolute(imageLocation), text);
		}

		public static string TextBox (this HtmlHelper htmlHelper, string name, string cssClass)
		{
            return String.Format("<input type=\"text\" id=\"{0}\" name=\"{0}\" class=\"{1}\" />", name, cssClass);
		}

		public static string RenderModuleControl(this HtmlHelper helper, string controller, string viewname, int sectionid)
		{
			var controllerFactory = new DefaultControllerFactory();
			// The controller is found by name through the standard MVC factory, as if it had been
			// routed to.
			var controllerInstance = (Controller) controllerFactory.CreateController(helper.ViewContext.RequestContext, controller);

			var rd = helper.ViewContext.RouteData;
			// A new RouteData reuses the current route and handler but names the module's
			// controller and Index, so the module sees itself as the routed controller.
			var myRouteData = new RouteData(rd.Route, rd.RouteHandler);
			myRouteData.Values["controller"] = controller;
			myRouteData.Values["action"] = "Index";
			var rc = new RequestContext(helper.ViewContext.HttpContext, myRouteData);
			var cc = new ControllerContext(rc, controllerInstance);
			controllerInstance.ControllerContext = cc;


			var indexMethod = controllerInstance.GetType().GetMethod("Index");
			// The module controller must have exactly one public method named Index taking a view
			// name and a section id and returning a PartialViewResult; otherwise the lookup, the
			// invoke or the cast throws.
			var result = (PartialViewResult) indexMethod.Invoke(controllerInstance, new object[] { viewname, sectionid });

			// Executing the result writes the partial's HTML into the current response at this
			// point.
			result.ExecuteResult(controllerInstance.ControllerContext);

			return string.Empty;
		}
		
        public static void RenderPartial(this HtmlHelper htmlHelper, string partialViewName, string controller)
		{
			// The current ViewData is copied, and adding "Controller" throws if that key is
			// already present.
			var viewData = new ViewDataDictionary(htmlHelper.ViewData);
			viewData.Add("Controller", controller);
            htmlHelper.RenderPartial(partialViewName, viewData);
		}

		public static void RenderPartial(this HtmlHelper htmlHelper, string partialViewName, string controller, object model)
		{
			// This overload starts from an empty ViewData that carries only the given model and
			// the controller name.
			var viewData = new ViewDataDictionary(model);
			viewData.Add("Controller", controller);
			htmlHelper.RenderPartial(partialViewName, viewData);
		}

		public static string CreateModulePropertyControl(this HtmlHelper htmlHelper, ModuleProperty moduleProperty, string value)
		{
			IDictionary<string, object> htmlAttributes = new Dictionary<string, object>();

			var t = moduleProperty.GetRealPropertyType();
			// Example: a property named PageSize yields hidden moduleproperties.Index=PageSize and
			// moduleproperties[PageSize].Name=PageSize, plus an editor named
			// moduleproperties[PageSize].Value, so the model binder can rebuild the collection by
			// name rather than by position.
			var name = string.Format("moduleproperties[{0}].Value", moduleProperty.Name);

			var render = htmlHelper.Hidden("moduleproperties.Index", moduleProperty.Name) + Environment.NewLine;
			render += htmlHelper.Hidden(string.Format("moduleproperties[{0}].Name", moduleProperty.Name), moduleProperty.Name) + Environment.NewLine;

			if (moduleProperty.IsRequired)
				htmlAttributes.Add("class", "required");

			if (t == typeof(string))
			{
				render += htmlHelper.TextBox(name, value, htmlAttributes);
			}
			else if (t == typeof(short) || t == typeof(int) || t == typeof(Int64))
			{
				render += htmlHelper.TextBox(name, value, htmlAttributes);
			}
			else if (t == typeof(bool))
			{
				var val = false;
				// A value that is missing or not "true"/"false" leaves the box unchecked.
				bool.TryParse(value, out val);
				render += htmlHelper.CheckBox(name, val, htmlAttributes);
			}
			else if (t.IsEnum)
			{
				IList<string> items = new List<string>();
				// The drop-down lists every enum name and preselects the one equal to value.
				for (var i = 0; i < Enum.GetValues(t).Length; i++)
				{
					var enumName = Enum.GetNames(t)[i];
					items.Add(enumName);
				}
				var selectList = new SelectList(items, value);
				render += htmlHelper.DropDownList(name, selectList, htmlAttributes);
			}

			// A property of any other type gets only the two hidden fields and no editor.
			return render;
		}
    }
}
