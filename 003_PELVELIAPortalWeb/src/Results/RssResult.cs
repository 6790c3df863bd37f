/*
 * Action result that serializes the RssChannel view model as RSS 2.0 XML into a string buffer. It
 * then writes the buffer to the response with the RSS content type. A model of any other type
 * makes the cast throw.
 */
using System.IO;
using System.Web.Mvc;
using System.Xml;
using PELVELIA.Portal.Utils;

namespace PELVELIA.Portal.Web.Results
{
    public class RssResult : ActionResult
    {
        public override void ExecuteResult(ControllerContext context)
        {
            RssChannel rssChannel = (RssChannel)context.Controller.ViewData.Model;

            StringWriter sw = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(sw);

            //Create XMl doc		
            writer.Formatting = Formatting.Indented;
            // The nesting is rss > channel > item. The two WriteEndElement calls after the loop
            // close channel and then rss, in that order.
            writer.WriteStartElement("rss");
            writer.WriteAttributeString("version", "2.0");
            writer.WriteAttributeString("xmlns:dc", "http://purl.org/dc/elements/1.1/");
            writer.WriteStartElement("channel");

            writer.WriteElementString("title", rssChannel.Title);
            writer.WriteElementString("link", rssChannel.Link);
            writer.WriteElementString("description", rssChannel.Description);
            writer.WriteElementString("language", rssChannel.Language);
            // Dates are converted to UTC and written with the "r" (RFC 1123) pattern, which labels
            // times as GMT.
            writer.WriteElementString("pubDate", rssChannel.PubDate.ToUniversalTime().ToString("r"));
            writer.WriteElementString("lastBuildDate", rssChannel.LastBuildDate.ToUniversalTime().ToString("r"));
            writer.WriteElementString("generator", rssChannel.Generator);
            writer.WriteElementString("ttl", rssChannel.Ttl.ToString());


            // Each RssItem becomes one item element; an empty list yields a channel with no items.
            foreach (RssItem rssItem in rssChannel.RssItems)
            {
                writer.WriteStartElement("item");
                writer.WriteElementString("title", rssItem.Title);
                writer.WriteElementString("link", rssItem.Link);
                writer.WriteElementString("description", rssItem.Description);
                // The dc prefix is the one declared by the xmlns:dc attribute on the root element.
                writer.WriteElementString("dc:creator", rssItem.Author);
                writer.WriteElementString("pubDate", rssItem.PubDate.ToUniversalTime().ToString("r"));
                writer.WriteElementString("category", rssItem.Category);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
            context.HttpContext.Response.ContentType = "application/rss+xml";
            // The whole document is buffered first and written to the response in one call;
            // closing the writer afterwards only releases it.
            context.HttpContext.Response.Write(sw.ToString());
            writer.Close();
        }
    }
}
