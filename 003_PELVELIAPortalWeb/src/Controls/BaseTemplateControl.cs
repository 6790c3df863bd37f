/*
 * Base for template user controls whose model is TemplatedViewData; IsInPageDesigner tells whether
 * the template is being rendered inside the page designer.
 */
using System.Web.Mvc;
using PELVELIA.Portal.Web.Models;

namespace PELVELIA.Portal.Web.Controls
{
    public abstract class BaseTemplateControl : ViewUserControl<TemplatedViewData>
    {
        protected BaseTemplateControl()
        {
        }

        public bool IsInPageDesigner
        {
            get
            {
                return ViewData.Model is DesignPageViewData;
            }
        }
    }
}
