/*
 * Holds one contact-form submission as a plain entity: title, name, e-mail, phone number, subject,
 * message and the moment it was made. Each value sits in a private field behind a get/set property
 * with no checks. The Section that the tests read comes from the ModuleEntity base, and
 * CommonDao<Contact> stores and loads it.
 */
using System;

namespace PELVELIA.Portal.Web.App.Modules.ContactUs.Entities
{
    /// <summary>
    /// A message sent with a section's contact form.
    /// </summary>
    public class Contact : ModuleEntity
    {
        private string _title;
        private string _name;
        private string _eMail;
        private string _phoneNumber;
        private string _subject;
        private string _message;
        private DateTime _moment;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Nothing in this class sets Moment, so until a caller does, it holds DateTime's default
        /// value.
        /// </summary>
        public DateTime Moment
        {
            get { return _moment; }
            set { _moment = value; }
        }
    }
}
