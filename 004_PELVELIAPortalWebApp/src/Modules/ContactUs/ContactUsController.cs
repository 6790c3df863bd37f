/*
 * Handles a contact form post by resolving the section's module, storing a Contact built from the
 * form fields in a transaction, emailing it, and redirecting to the section's page.
 */
using System.Web.Mvc;
using PELVELIA.Data.NHibernate;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Entities;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Services;
using PELVELIA.Portal.Web.Controllers;

namespace PELVELIA.Portal.Web.App.Modules.ContactUs
{
	[HandleError]
    public class ContactUsController : ModuleServicedController<ContactUsModule, IContactUsService>
    {
        public ActionResult Send(int sectionid, string title, string name, string email, string phoneNumber, 
            string subject, string message)
        {
            Section section;
            // GetModule also returns the section through the out parameter, which supplies the
            // contact's Section and the redirect target.
            ContactUsModule module = GetModule(sectionid, out section);

            Contact contact = new Contact();

            using (NHibernate.ITransaction tx = NHibernateSession.Current.BeginTransaction())
            {
                contact.Section = section;
                contact.Title = title;
                contact.Name = name;
                contact.EMail = email;
                contact.PhoneNumber = phoneNumber;
                contact.Subject = subject;
                contact.Message = message;
                contact.Moment = System.DateTime.Now;

                // The instance returned by SaveOrUpdate replaces the local one, so the mail uses
                // the persisted contact.
                contact = Service.SaveOrUpdate(contact);

                tx.Commit();
            }

            // The mail goes out only after the commit, so a mail failure raises an exception while
            // the contact stays stored.
            module.SendMail(contact);

            // Redirects to the page that contains the section, using its language and friendly
            // URL.
            return RedirectToAction("ShowFriendlyUrl","PortalEngine",new { language = section.Page.Language,
                friendlyUrl =section.Page.FriendlyURL});
        }
    }
}
