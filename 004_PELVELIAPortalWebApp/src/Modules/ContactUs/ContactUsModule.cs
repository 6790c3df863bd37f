/*
 * Emails a stored contact as plain text, sent from the visitor's address to the webmaster address
 * of the section's portal site. The SMTP host comes from the "SMTPServer" app setting. Failures
 * during sending are rethrown as a generic exception that carries a localized message.
 */
using System.Configuration;
using System.Net.Mail;
using PELVELIA.Portal.Module;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Entities;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Services;
using PELVELIA.Portal.Web.App.Resources;
using System;
using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Web.App.Modules.ContactUs
{
    public class ContactUsModule : ServicedModule<IContactUsService>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactUsModule"/> class.
        /// </summary>
        /// <param name="section"></param>
        public ContactUsModule(Section section) : base(section)
        {
        }

        /// <summary>
        /// Sends the email.
        /// </summary>
        /// <param name="contact">The contact.</param>
        public void SendMail(Contact contact)
        {
            // The visitor's own address is the sender, so a malformed address makes the
            // MailMessage constructor throw, outside the try block.
            using (MailMessage oMail = new MailMessage(contact.EMail, Section.Page.PortalSite.WebmasterMail))
            {
                oMail.Subject = contact.Subject;
                oMail.IsBodyHtml = false;
                // Body order is subject, blank line, message, blank line, then title and name on
                // one line, email, and phone number.
                oMail.Body = string.Format("{0}\r\n\r\n{1}\r\n\r\n{2} {3}\r\n{4}\r\n{5}", contact.Subject, contact.Message,
                    contact.Title,contact.Name,contact.EMail,contact.PhoneNumber);
                
                try
                {
                    using (SmtpClient smtpClient = new SmtpClient(ConfigurationManager.AppSettings["SMTPServer"]))
                    {
                        smtpClient.Send(oMail);
                    }
                }
                catch (Exception ex)
                {
                    // Only SmtpClient creation and sending are wrapped, and the original exception
                    // is kept as the inner exception.
                    throw new Exception(Msg.EMailFault, ex);
                }
            }
        }
    }
}
