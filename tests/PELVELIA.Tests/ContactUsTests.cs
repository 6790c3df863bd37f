/*
 * Checks ContactUsController.Send against the database and a mail server. A minimal SMTP listener
 * on the configured port takes one message, while the test checks the redirect, the mail text and
 * the stored Contact. With no listener running, sending fails and the Contact must still be
 * stored. As a DatabaseTest, every write is rolled back afterwards.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Configuration;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web.Mvc;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Web.App.Modules.ContactUs;
using PELVELIA.Portal.Web.App.Modules.ContactUs.Entities;
using Xunit;

namespace PELVELIA.Tests
{
    public class ContactUsTests : DatabaseTest
    {
        /// <summary>
        /// The port comes from the smtp mailSettings section of the test configuration, so the
        /// listener sits where the controller's mail client connects.
        /// </summary>
        private static readonly int SmtpPort =
            ((SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).Network.Port;

        private static ActionResult Send(string subject)
        {
            // Section 2 is the seeded ContactUs section. The remaining arguments are title, name,
            // e-mail, phone, subject and message.
            return new ContactUsController().Send(2, "Mr", "Jon Doe", "jon@example.com", "555-1234", subject, "Hello there");
        }

        /// <summary>
        /// Answers one SMTP conversation and gives the mail's header and body.
        /// </summary>
        private static string ReceiveOneMail(TcpListener listener)
        {
            using (var client = listener.AcceptTcpClient())
            {
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                var mail = new StringBuilder();
                bool inData = false;
                // Greets first, then answers 354 to DATA and 250 to every other command. Lines
                // between DATA and the lone dot are collected as the mail, joined with "\n"
                // because ReadLine strips CRLF.
                writer.WriteLine("220 test");
                for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                {
                    if (inData && line != ".")
                    {
                        mail.Append(line).Append("\n");
                        continue;
                    }
                    writer.WriteLine(line.StartsWith("DATA") ? "354 go on" : "250 OK");
                    // The ending dot line gets a 250 and resets inData, as any line other than
                    // DATA does.
                    inData = line.StartsWith("DATA");
                }
                writer.WriteLine("221 bye");
                return mail.ToString();
            }
        }

        [Fact]
        public void SendStoresTheContactAndMailsTheWebmaster()
        {
            var listener = new TcpListener(IPAddress.Loopback, SmtpPort);
            listener.Start();
            try
            {
                // Accepting runs on another task because Send blocks until the SMTP exchange ends.
                // mail.Result then waits for the captured text.
                Task<string> mail = Task.Run(() => ReceiveOneMail(listener));
                var result = (RedirectToRouteResult)Send("Stored and mailed");

                Assert.Equal(new object[] { "PortalEngine", "ShowFriendlyUrl", "en-US", "home" },
                    new[] { result.RouteValues["controller"], result.RouteValues["action"], result.RouteValues["language"], result.RouteValues["friendlyUrl"] });
                Assert.Contains("To: webmaster@pelvelia.local\n", mail.Result);
                Assert.Contains("\nStored and mailed\n\nHello there\n\nMr Jon Doe\njon@example.com\n555-1234\n", mail.Result);
                Assert.Contains(new CommonDao<Contact>().GetAll(), c => c.Subject == "Stored and mailed" && c.Section.Id == 2);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void AFailedSendKeepsTheContactAndTellsEMailFault()
        {
            // No listener is started, so the connection fails and Send throws a plain Exception.
            // The Contact was still stored, as the next assert shows.
            var fault = Assert.Throws<Exception>(() => Send("Mail server down"));
            Assert.Equal("The e-mail could not be sent.", fault.Message);
            Assert.Contains(new CommonDao<Contact>().GetAll(), c => c.Subject == "Mail server down");
        }
    }
}
