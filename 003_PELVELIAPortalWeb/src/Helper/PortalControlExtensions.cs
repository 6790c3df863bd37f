/*
 * Builds HTML strings for portal buttons, separators and links, called from views through
 * HtmlHelper. Button helpers place their content inside BUTTON_FORMAT, floated left or right, and
 * LinkButton wraps a GenerateLink anchor in a span for that purpose. Attribute values such as href
 * and the submit caption pass through EncodeAttribute, while link text is inserted as given. The
 * role-aware GenerateLink overload returns the anchor only for a user in at least one of the given
 * roles.
 */
using System.Web;
using System.Web.Mvc;
using PELVELIA.Portal.Entities;
using System.Security.Principal;

namespace PELVELIA.Portal.Web.Helper
{
    public static class PortalControlExtensions
    {
        /// <summary>
        /// {0} is the CSS float side ("left" or "right"), {1} the inner markup.
        /// </summary>
        private const string BUTTON_FORMAT = @"<div class='button' style='float: {0};'><div>{1}</div></div>";
        private const string SEPERATOR = @"<div class='seperator' style='float: {0}'><div></div></div>";
        public static string LinkButtonLeft (this HtmlHelper htmlHelper, string text, string href)
        {
            return LinkButton(htmlHelper, text, href, "left");
        }

        public static string LinkButtonRight(this HtmlHelper htmlHelper, string text, string href)
        {
            return LinkButton(htmlHelper, text, href, "right");
        }

        public static string SeperatorLeft(this HtmlHelper htmlHelper)
        {

            return string.Format(SEPERATOR, "left");
        }

        public static string SeperatorRight(this HtmlHelper htmlHelper)
        {
            return string.Format(SEPERATOR, "right");
        }

        public static string SubmitButtonRight(this HtmlHelper htmlHelper, string text)
        {
            var inner = string.Format("<input type='submit' value='{0}' />", EncodeAttribute(text));
            return string.Format(BUTTON_FORMAT, "right", inner);
        }

        public static string GridLinkButton(this HtmlHelper htmlHelper, string text, string href)
        {
            return string.Format("<a class='gridlinkbutton' href='{0}'>{1}</a>", EncodeAttribute(href), text);
        }

        private static string LinkButton (this HtmlHelper htmlHelper, string text, string href, string position)
        {

            // GenerateLink encodes the href; the text is placed in the anchor unchanged.
            var inner = string.Format("<span>{0}</span>", htmlHelper.GenerateLink(href, text));
            return string.Format(BUTTON_FORMAT, position, inner);
        }

        public static string GenerateLink(this HtmlHelper htmlHelper, string href, string text)
        {
            return string.Format("<a href='{0}'>{1}</a>", EncodeAttribute(href), text);
        }

        private static string EncodeAttribute(string value)
        {
            // Every attribute these helpers emit is quoted with single quotes, so single quotes
            // are escaped on top of HtmlEncode; a null value stays null and formats as empty.
            var encoded = HttpUtility.HtmlEncode(value);
            return encoded == null ? null : encoded.Replace("'", "&#39;");
        }

        public static string GenerateLink(this HtmlHelper htmlHelper, string href, string text, params Roles[] acceslevels)
        {
            var user = htmlHelper.ViewContext.HttpContext.User;
            if (user != null)
            {
                var match = false;
                // Every role is checked even after a match, and each role is tested by its enum
                // name; an empty role list never matches.
                foreach (var role in acceslevels)
                    match |= user.IsInRole(role.ToString());

                if (match)
                    return htmlHelper.GenerateLink(href, text);
            }

            // An anonymous context or a user in none of the roles gets no markup at all.
            return string.Empty;
        }
    }
}
