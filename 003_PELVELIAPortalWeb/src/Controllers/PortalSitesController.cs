/*
 * Administrator pages for listing, creating, editing, deleting and saving portal sites. Edit and
 * Create both render the "Edit" view after LoadSelectionLists fills ViewData with the template and
 * language drop-down lists and with one SiteLicense row per module type, marked with the modules
 * the site already licenses. SaveOrUpdate copies the posted form fields onto the site, rebuilds
 * its licenses from the selected module ids, stamps tracking data from the current user, commits
 * one NHibernate transaction and redirects back to Edit. Delete also runs inside a transaction on
 * the current NHibernate session.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Security;
using PELVELIA.Data.NHibernate;
using PELVELIA.Portal.Services;
using PELVELIA.Core;
using PELVELIA.Portal.Entities;
using NHibernate;
using PELVELIA.Core.Data;

namespace PELVELIA.Portal.Web.Controllers
{
	/// <summary>
	/// Every action needs an authenticated user in the Administrator role.
	/// </summary>
	[HandleError,Authorize(Roles="Administrator")]
	public class PortalSitesController : ServicedController<IPortalSiteService>
	{

		/// <summary>
		/// Templates and module types are looked up through these data access objects rather than
		/// through the site service; each controller instance creates its own.
		/// </summary>
		IDao<Template> _templateDao;
		IDao<ModuleType> _moduleTypeDao;
		public PortalSitesController()
		{
			_templateDao = new CommonDao<Template>();
			_moduleTypeDao = new CommonDao<ModuleType>();
		}

		public ActionResult List()
		{
			return View("List", this.Service.GetPortalSites());
		}

		public ActionResult Edit(int id)
		{
			var site = Service.GetById(id, false);
			LoadSelectionLists(site);
			return View("Edit", site);
		}

		public ActionResult Create()
		{
			var site = new PortalSite();
			// LoadSelectionLists accepts a site whose DefaultTemplate is null, in which case no
			// template is preselected.
			LoadSelectionLists(site);
			return View("Edit", site);
		}

		public ActionResult Delete(int id)
		{
			// The lookup and the delete share one transaction; if either throws, the using block
			// disposes the uncommitted transaction and the redirect is never reached.
			using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
			{
				var site = Service.GetById(id, false);
				Service.Delete(site);

				transaction.Commit();

				return RedirectToAction("List");
			}
		}

		public ActionResult SaveOrUpdate(int id, string name, string description, string defaultLanguage, string url, int defaultTemplate, string webmasterMail, string metaKeywords, string metaDescription, int[] selectedModules)
		{
			using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
			{
				var portalSite = Service.GetById(id, false, true);
				portalSite.Name = name;
				portalSite.Description = description;
				portalSite.DefaultLanguage = defaultLanguage;
				portalSite.Url = url;
				portalSite.WebmasterMail = webmasterMail;
				// The drop-down posts the template's Id, which is resolved to the Template entity
				// here.
				portalSite.DefaultTemplate = _templateDao.GetById(defaultTemplate, false);
				portalSite.MetaKeywords = metaKeywords;
				portalSite.MetaDescription = metaDescription;

				// For a negative id the site gets an extra SaveOrUpdate before its licenses are
				// rebuilt, and the returned instance replaces the local one so the new licenses
				// point at it.
				if (id < 0)
					portalSite = Service.SaveOrUpdate(portalSite);

				// Licenses are replaced wholesale, so a module left unchecked loses its license; a
				// null selectedModules (no box checked) leaves the site with none.
				portalSite.LicensedModules.Clear();
				foreach (var module in selectedModules ?? new int[0])
				{
					var siteLicense = new SiteLicense();
					siteLicense.PortalSite = portalSite;
					siteLicense.LicensedModule = _moduleTypeDao.GetById(module, false);
					siteLicense.Licensed = true;
					portalSite.LicensedModules.Add(siteLicense);
				}
				// An identity that is not a PortalUser is passed on as null.
				portalSite.SetTrackedData(User.Identity as PortalUser);

				portalSite = Service.SaveOrUpdate(portalSite);

				transaction.Commit();

				// The saved site's Id is used, so a newly created site redirects to its own edit
				// page.
				return RedirectToAction("Edit", new { id = portalSite.Id });
			}
		}

		private void LoadSelectionLists(PortalSite portalSite)
		{
			IList<Template> templates = _templateDao.GetAll();
			// The selected value is the template Id as a string, or empty when the site has no
			// default template.
			ViewData["Templates"] = new SelectList(templates, "Id", "Name", ((portalSite.DefaultTemplate == null) ? string.Empty : portalSite.DefaultTemplate.Id.ToString()));
			ViewData["Languages"] = new SelectList(Language.GetLanguages(), "Culture", "Description", portalSite.DefaultLanguage);

			var siteLicenses = GetLicenses(portalSite);
			ViewData["SiteLicenses"] = siteLicenses;
		}

		/// <summary>
		/// Builds one row per module type for the view's license checkboxes, whether or not the
		/// site licenses it.
		/// </summary>
		private IList<SiteLicense> GetLicenses(PortalSite portalSite)
		{
			IList<SiteLicense> list = new List<SiteLicense>();

			var moduleList = _moduleTypeDao.GetAll();
			foreach (var module in moduleList)
			{
				var siteLicense = new SiteLicense();
				siteLicense.PortalSite = portalSite;
				siteLicense.LicensedModule = module;

				if(portalSite != null)
				{
					foreach (var sl in portalSite.LicensedModules)
					{
						// Scanning stops at the first licensed entry for this module, so the flag
						// stays true; otherwise it holds the last comparison, which is false.
						// Example: module types 1 and 2 with the site licensing only 2 give rows
						// (1, false) and (2, true).
						siteLicense.Licensed = sl.Licensed && module.Id == sl.LicensedModule.Id;
						if (siteLicense.Licensed)
						{
							break;
						}
					}
				}
				
				list.Add(siteLicense); 
			}
			return list;
		}
	}
}
