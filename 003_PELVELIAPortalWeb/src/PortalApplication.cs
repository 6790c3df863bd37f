/*
 * Starts NHibernate once for the app domain and, on every request, applies the culture cookie and
 * keeps a count of online guests and signed-in users by client address. BeginRequest drops entries
 * idle for 20 minutes and refreshes the caller's guest entry unless the address is known as
 * authorized. AuthorizeRequest, which runs later in the pipeline, refreshes the authorized entry
 * for a PortalPrincipal. Both handlers share the static dictionaries under one lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using PELVELIA.Data.NHibernate;
using PELVELIA.Portal.Entities;
using System.Threading;
using System.Globalization;
using PELVELIA.Portal.Security;
using System.Linq;

namespace PELVELIA.Portal.Web
{
	public class PortalApplication : HttpApplication
	{
		// shared by every instance of the application's pool, so the counts are the site's
		private static readonly Dictionary<string, DateTime> _guests = new Dictionary<string, DateTime>();
		private static readonly Dictionary<string, DateTime> _authorizedUsers = new Dictionary<string, DateTime>();

		static PortalApplication()
		{
			// Initialize NHibernate.
			NHibernateSession.Init(new DirectoryInfo(HostingEnvironment.MapPath("~/App_Data/")));
		}

		public override void Init()
		{
			base.Init();

			// Init runs for each HttpApplication instance, so each one wires up its own handlers.
			AuthorizeRequest +=
			new EventHandler(PortalApplication_AuthorizeRequest);
			BeginRequest += new EventHandler(PortalApplication_BeginRequest);
		}

		private void PortalApplication_BeginRequest(object sender, EventArgs e)
		{
			var cultureCookie = Context.Request.Cookies["PELVELIA.Culture"];
			if (cultureCookie != null)
			{
				// a cookie with no known culture leaves the request's culture as it is
				try
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureCookie.Value);
				}
				catch (CultureNotFoundException)
				{
				}
			}

			// _guests is the single lock for both dictionaries, and AuthorizeRequest takes the
			// same lock.
			lock (_guests)
			{
				DeleteExpired(_authorizedUsers);
				DeleteExpired(_guests);

				var address = Context.Request.UserHostAddress;
				// An address already counted as authorized is removed from the guests and not
				// counted twice. Because AuthorizeRequest runs after this, the first request after
				// signing in still counts as a guest until the next request moves it.
				if (_authorizedUsers.ContainsKey(address))
				{
					if (_guests.ContainsKey(address))
						_guests.Remove(address);
					return;
				}
				if (!_guests.ContainsKey(address))
					_guests.Add(address, DateTime.Now);
				else
					_guests[address] = DateTime.Now;
			}
		}

		private void DeleteExpired(Dictionary<string, DateTime> dictionary)
		{
			// The keys are copied to a list so that entries can be removed while looping.
			foreach (var key in dictionary.Keys.ToList())
			{
				var time = DateTime.MinValue;
				dictionary.TryGetValue(key, out time);
				var diff = DateTime.Now.Subtract(time);
				// Example: an entry stamped at 10:00 is removed on the first request at or after
				// 10:20.
				if (diff.TotalMinutes >= 20)
					dictionary.Remove(key);
			}
		}

		private void PortalApplication_AuthorizeRequest(object sender, EventArgs e)
		{
			var user = Context.User as PortalPrincipal;
			if (user == null)
				return;

			lock (_guests)
			{
				var address = Context.Request.UserHostAddress;
				if(!_authorizedUsers.ContainsKey(address))
					_authorizedUsers.Add(address, DateTime.Now);
				else
					_authorizedUsers[address] = DateTime.Now;
			}
		}
		/// <summary>
		/// Counts distinct client addresses, not people; several users behind one address count
		/// once, and the figure reflects the last cleanup done at BeginRequest.
		/// </summary>
		public int GuestsOnline
		{
			get { return _guests.Count; }
		}
		public int AuthorizedUsersOnline
		{
			get { return _authorizedUsers.Count; }
		}
	}
}
