/*
 * Holds what a templated page view needs for rendering: the current portal page, its template,
 * language, title, CSS string and the modules to show.
 */
namespace PELVELIA.Portal.Web.Models
{
    using System.Collections.Generic;
    using PELVELIA.Portal.Entities;
    using PELVELIA.Portal.Module;
    public class TemplatedViewData
    {
        #region Private Fields
        private PELVELIA.Portal.Entities.PortalPage _currentPage;
        private string _language;
        private System.Collections.Generic.List<PELVELIA.Portal.Module.IModuleBase> _modules;
        private PELVELIA.Portal.Entities.Template _template;
        private string _title;
        private string _css;
        #endregion
        /// <summary>
        /// Modules starts as an empty list so callers can add to it or loop over it without a null
        /// check; the other properties start as null.
        /// </summary>
        public TemplatedViewData()
        {
            Modules = new List<IModuleBase>();
        }
        #region Properties
        public PortalPage CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }
        /// <summary>
        /// The setter swaps in the whole list and accepts null, which undoes the constructor's
        /// empty default.
        /// </summary>
        public List<IModuleBase> Modules
        {
            get { return _modules; }
            set { _modules = value; }
        }
        public Template Template
        {
            get { return _template; }
            set { _template = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string CSS
        {
            get { return _css; }
            set { _css = value; }
        }
        #endregion
    }
}
