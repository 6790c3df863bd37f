/*
 * Declares the contact-message data service as IDao<Contact> with no members of its own;
 * ConcreteType names its implementing class.
 */
using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Entities;

namespace PELVELIA.Portal.Web.App.Modules.ContactUs.Services
{
	[ConcreteType("PELVELIA.Portal.Web.App.Modules.ContactUs.Data.ContactUsService, PELVELIA.Portal.Web.App")]
	public interface IContactUsService : IDao<Contact>
	{
	}
}
