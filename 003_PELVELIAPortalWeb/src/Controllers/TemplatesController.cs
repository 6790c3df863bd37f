/*
 * Lets administrators and site administrators list, create, edit and delete page templates,
 * committing each change in its own NHibernate transaction. GetTemplateSelect supplies the
 * template editor with the control files and stylesheets found under a chosen folder, preselecting
 * the template's current choices.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using NHibernate;
using PELVELIA.Data.NHibernate;
using PELVELIA.Core;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;
using PELVELIA.Portal.Resources;
using System.IO;

namespace PELVELIA.Portal.Web.Controllers
{
    [Authorize(Roles = "Administrator,SiteAdministrator")]
    [HandleError]
    public class TemplatesController : ServicedController<ITemplateService>
    {
        public ActionResult List()
        {
            IList<Template> templates = Service.GetAll();
            
            return View(templates);
        }

        public ActionResult Edit(int id)
        {            
            Template template = Service.GetById(id, false);
            return View(template);
        }

        public ActionResult SaveOrUpdate(int id, string name, string description, string path, string controlname, string css)
        {
            using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
            {
                // Every field is replaced by the posted value, so empty form fields overwrite the
                // stored values.
                Template template = Service.GetById(id, false, true);

                template.Name = name;
                template.Description = description;
                template.Path = path;
                template.ControlName = controlname;
                template.CSS = css;
                
                template = Service.SaveOrUpdate(template);
                transaction.Commit();

                return RedirectToAction("Edit", new { id = template.Id });
            }
        }

        /// <summary>
        /// Shows a new, empty Template in the Edit view.
        /// </summary>
        public ActionResult Create(int id)
        {
            Template template = new Template();
            return View("Edit", template);
        }

        public ActionResult Delete(int id)
        {
            using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
            {
                Template template = Service.GetById(id, false);
                Service.Delete(template);
                transaction.Commit();
                return RedirectToAction("List");
            }
        }

        /// <summary>
        /// Maps the virtual folder to disk, lists its .ascx files and the .css files in its CSS
        /// subfolder, and keeps only the bare file names. A missing folder gives two empty lists,
        /// and a missing CSS subfolder gives an empty stylesheet list.
        /// </summary>
        public ActionResult GetTemplateSelect(int id, string path)
        {
            Template template = Service.GetById(id, false, true);

            // ToAbsolute needs a rooted path such as ~/Templates/Blue or /Templates/Blue; a
            // relative path makes it throw.
            string controllerPath = VirtualPathUtility.ToAbsolute(path);
            controllerPath = Server.MapPath(controllerPath);

            string cssPath = System.IO.Path.Combine(controllerPath, "CSS/");

            DirectoryInfo dir;

            string[] files = new string[0];
            string[] csss = new string[0];

            if (Directory.Exists(controllerPath))
            {
                files = Directory.GetFiles(controllerPath, "*.ascx");
                csss = Directory.Exists(cssPath) ? Directory.GetFiles(cssPath, "*.css") : new string[0];

                for (int i = 0; i < files.Length; i++)
                {
                    // DirectoryInfo is used only to take the last path segment; for example,
                    // C:\site\Templates\Blue\Main.ascx becomes Main.ascx.
                    dir = new DirectoryInfo(files[i]);
                    files[i] = dir.Name;
                }

                for (int i = 0; i < csss.Length; i++)
                {
                    dir = new DirectoryInfo(csss[i]);
                    csss[i] = dir.Name;
                }
            }

            // The template's stored ControlName and CSS are the selected values, so the current
            // choice appears selected when it still exists on disk.
            SelectList controlNames = new SelectList( files, template.ControlName );
            SelectList csssList = new SelectList(csss, template.CSS);

            ViewData["ControlNames"] = controlNames;
            ViewData["CSSs"] = csssList;

            return PartialView("TemplateSelectEditControl");
        }
    }


}
