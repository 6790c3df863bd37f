using System.Linq;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Core;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Services;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Entities;

namespace PELVELIA.Portal.Web.App.Modules.ContactUs.Data
{
	/// <summary>
	/// Data access service. Inherits from CommonDao which implements many 
	/// standard database access methods automatically.
	/// </summary>
	public class ContactUsService : CommonDao<Contact>, IContactUsService
	{
	}
}
