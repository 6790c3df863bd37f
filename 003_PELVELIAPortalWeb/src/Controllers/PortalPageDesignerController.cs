/*
 * Backs the page layout designer for administrators and site administrators. Design maps the
 * page's template control to a physical file, reads its placeholder ids and builds CSS id
 * selectors for the view. SaveOrUpdate receives the full widget layout and works inside one
 * NHibernate transaction: it moves kept sections, deletes missing ones and creates new ones with
 * their property values. AddModuleDesignControl and GetModuleProperties return the partial views
 * used to pick a module type and fill in its properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using NHibernate;
using PELVELIA.Data.NHibernate;
using PELVELIA.Core;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;
using PELVELIA.Portal.Web.Extensions;
using PELVELIA.Portal.Web.Filters;
using PELVELIA.Portal.Web.Models;

namespace PELVELIA.Portal.Web.Controllers
{
    [Authorize(Roles = "Administrator,SiteAdministrator")]
    [HandleError]
    public class PortalPageDesignerController : Controller
    {
        public ActionResult Design(int id)
        {
            IPortalPageService portalPageService = FacadeFactory.CreateFacade<IPortalPageService>();
            PortalPage page = portalPageService.GetById(id, false);
            // Ends up as a comma-separated list of quoted id selectors; for example, placeholders
            // left and main give '#left', '#main'.
            string placeholderSelectors = string.Empty;

            string path = VirtualPathUtility.Combine(page.Template.Path, page.Template.ControlName);
            path = Server.MapPath(path);

            // get the existing placeholders from the portalpage template and
            // load them with subpage or section information
            IList<string> placeholders = portalPageService.GetTemplatePlaceholders(path);
            placeholders.ForEach(ph =>
            {
                if (!string.IsNullOrEmpty(placeholderSelectors)) placeholderSelectors += ", ";

                placeholderSelectors += string.Format("'#{0}'", ph);
            });

            // The first placeholder found is passed along, so the template must declare at least
            // one placeholder for this index to succeed.
            DesignPageViewData designPageViewData =
                new DesignPageViewData(page, placeholderSelectors, placeholders[0]);

            designPageViewData.Initialize();

            IModuleTypeService moduleTypeService = FacadeFactory.CreateFacade<IModuleTypeService>();
            ViewData["ModuleTypes"] = new SelectList(moduleTypeService.GetAll(), "Id", "Name");

            return View("Design", designPageViewData);
        }

        [JsonFilter(Param = "widgets", JsonDataType = typeof(List<PageDesignDTO>))]
        public JsonResult SaveOrUpdate(int id, List<PageDesignDTO> widgets)
        {
            using (ITransaction transaction = NHibernateSession.Current.BeginTransaction())
            {
                ISectionService sectionService = FacadeFactory.CreateFacade<ISectionService>();
                IPortalPageService pageService = FacadeFactory.CreateFacade<IPortalPageService>();
                IModuleTypeService moduleTypeService = FacadeFactory.CreateFacade<IModuleTypeService>();
                PortalPage page = pageService.GetById(id, false);
                Section section;

                // remove deleted sections or move existing sections to the new position
                for (int i=page.Sections.Count-1; i >= 0 ; i--)
                {
                    section = page.Sections[i];
                    PageDesignDTO dto = widgets.SingleOrDefault(w => w.SectionId.HasValue && w.SectionId.Value == section.Id);

                    if (dto != null)
                    {
                        section.Placeholder = dto.Placeholder;
                        section.Position = dto.Position;
                    }
                    else
                    {
                        page.Sections.Remove(section);
                        sectionService.Delete(section);
                    }
                }

                // add new sections
                foreach (PageDesignDTO dto in widgets)
                {
                    // is this an existing section?
                    if (dto.SectionId.HasValue)    
                        continue;

                    // create a new section
                    ModuleType moduleType = moduleTypeService.GetById(dto.ModuleTypeId, false);
                    // Each widget without a SectionId becomes a new section named dcmt_ plus the
                    // module type name; for example, a type named News gives dcmt_News.
                    section = sectionService.GetNewSection(id);
                    section.Name = string.Format("dcmt_{0}", moduleType.Name);
                    section.ModuleType = moduleType;
                    section.Placeholder = dto.Placeholder;
                    section.Position = dto.Position;
                    page.Sections.Add(section);

                    // add the custom properties to the section
                    dto.ModulePropertiesValues.ForEach(delegate(ModulePropertyValueDTO dto2)
                    {
                        // Each posted property must match exactly one property of the module type
                        // by name. Otherwise Single throws and the transaction is never committed.
                        ModuleProperty moduleProperty = section.ModuleType.ModuleProperties.Single(x => x.Name == dto2.Name);
                        SectionModulePropertyValue propertyValue = 
                            new SectionModulePropertyValue() { ModuleProperty = moduleProperty , Section=section, Value = dto2.Value };
                        section.Settings.Add(propertyValue);
                    });
                }

                // Saving happens before Commit. If an exception occurs anywhere above, the using
                // block disposes the transaction uncommitted, so NHibernate rolls it back.
                pageService.SaveOrUpdate(page);
                     
                transaction.Commit();

                // The client receives the Design URL for the same page id so it can reload the
                // saved layout.
                return Json(new { redirectUrl = Url.Action("Design", new { id = id }) });
            }
        }

        public ActionResult AddModuleDesignControl()
        {
            IModuleTypeService moduleTypeService = FacadeFactory.CreateFacade<IModuleTypeService>();
            ViewData["ModuleTypes"] = new SelectList(moduleTypeService.GetAll(), "Id", "Name");

            return PartialView();
        }

        /// <summary>
        /// Returns one value object per property of the module type, each linked to its
        /// ModuleProperty with no Value set.
        /// </summary>
        public ActionResult GetModuleProperties(int moduleTypeId)
        {
            IModuleTypeService moduleTypeService = FacadeFactory.CreateFacade<IModuleTypeService>();
            ModuleType moduleType = moduleTypeService.GetById(moduleTypeId, false);
            IList<SectionModulePropertyValue> sectionModulePropertyValues = new List<SectionModulePropertyValue>();

            foreach (ModuleProperty moduleProperty in moduleType.ModuleProperties)
            {
                SectionModulePropertyValue sectionModulePropertyValue = new SectionModulePropertyValue();
                sectionModulePropertyValue.ModuleProperty = moduleProperty;
                sectionModulePropertyValues.Add(sectionModulePropertyValue);
            }
            
            return PartialView("ModulePropertiesEditControl", sectionModulePropertyValues);
        }
    }
}
