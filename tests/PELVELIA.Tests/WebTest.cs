/*
 * Wraps an HttpClient whose handler uses one CookieContainer, so cookies the site sets in a
 * response are sent back with later requests from the same test. Get returns the body text, Post
 * sends alternating name and value strings as a form, and LogIn builds on Post. Every call blocks
 * on .Result, so the tests stay synchronous.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;

namespace PELVELIA.Tests
{
    /// <summary>
    /// Talks to the running site (SiteUrl) as a browser does, keeping its cookies; the database
    /// session sees what the site stored.
    /// </summary>
    public abstract class WebTest : DatabaseTest
    {
        protected readonly CookieContainer Cookies = new CookieContainer();
        protected readonly HttpClient Client;

        protected WebTest()
        {
            // Handing Cookies to the handler is what lets tests add cookies directly and have them
            // sent.
            Client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies })
            {
                // Relative paths given to Get and Post resolve against this address, read from the
                // SiteUrl app setting.
                BaseAddress = new Uri(ConfigurationManager.AppSettings["SiteUrl"])
            };
        }

        protected string Get(string path)
        {
            // The body is returned whatever the status code.
            return Client.GetAsync(path).Result.Content.ReadAsStringAsync().Result;
        }

        protected HttpResponseMessage Post(string path, params string[] fields)
        {
            var values = new List<KeyValuePair<string, string>>();
            // Fields are taken in name, value order, so "username", "u" becomes username=u; an odd
            // count throws IndexOutOfRangeException at the last name.
            for (int i = 0; i < fields.Length; i += 2)
                values.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return Client.PostAsync(path, new FormUrlEncodedContent(values)).Result;
        }

        protected string LogIn(string username, string password)
        {
            return Post("PortalUsers/Login", "username", username, "password", password, "rememberme", "false",
                "language", "en-US").Content.ReadAsStringAsync().Result;
        }

        public override void Dispose()
        {
            Client.Dispose();
            base.Dispose();
        }
    }
}
