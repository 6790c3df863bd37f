/*
 * Before the action runs, replaces the Param argument with the deserialized JSON body whenever the
 * request declares a JSON content type. Other requests keep normal model binding.
 */
using System;
using System.IO;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace PELVELIA.Portal.Web.Filters
{
    /// <summary>
    /// Reads a JSON request body into the action parameter Param, as JsonDataType.
    /// </summary>
    public class JsonFilterAttribute : ActionFilterAttribute
    {
        public string Param { get; set; }

        public Type JsonDataType { get; set; }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var request = filterContext.HttpContext.Request;
            if (request.ContentType.Contains("application/json"))
            {
                // Rewinds the body, which model binding or earlier readers may already have
                // consumed, so that the whole JSON text is read.
                request.InputStream.Position = 0;
                string json = new StreamReader(request.InputStream).ReadToEnd();
                filterContext.ActionParameters[Param] = new JavaScriptSerializer().Deserialize(json, JsonDataType);
            }
        }
    }
}
