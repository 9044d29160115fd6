/*
 * What all the back end's controllers share: the CMS site, the error answer, the shape in which an
 * item answers, the content id check, and reading an uploaded file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Common;

namespace PELSALIA.Framework.Services
{
    public abstract class InDesignApiController : ApiController
    {
        protected CmsSite Site
        {
            get { return (CmsSite)Configuration.Properties[typeof(CmsSite)]; }
        }

        protected HttpResponseMessage Error(HttpStatusCode status, string message, params object[] args)
        {
            return Request.CreateErrorResponse(status, string.Format(message, args));
        }

        /// <summary>
        /// Ends the call with the error answer unless the condition holds.
        /// </summary>
        protected void Check(bool condition, HttpStatusCode status, string message, params object[] args)
        {
            if (!condition)
            {
                throw new HttpResponseException(Error(status, message, args));
            }
        }

        protected static Dictionary<string, object> Shape(ContentItem item)
        {
            return new Dictionary<string, object>
            {
                { "Id", item.Id },
                { "Name", item.Name },
                { "ParentId", item.ParentId },
                { "Type", (int)item.Type },
                { "Version", item.Version }
            };
        }

        protected HttpResponseMessage Saved(ContentItem item)
        {
            Site.Save(item);
            return Request.CreateResponse(HttpStatusCode.OK, Shape(item));
        }

        /// <summary>
        /// The item of that id, or null when the id is not a number or names no item.
        /// </summary>
        protected ContentItem GetItem(string id)
        {
            int number;
            return int.TryParse(id, out number) ? Site.Get(number) : null;
        }

        protected ContentItem Content(string contentId)
        {
            int number;
            Check(int.TryParse(contentId, out number), HttpStatusCode.BadRequest, MessageContants.FORMAT_CONTENT_ID_INVALID_MSG, contentId);
            var item = Site.Get(number);
            Check(item != null, HttpStatusCode.NotFound, MessageContants.SITE_HASNOT_CONTENT_MSG, Site.Id, contentId);
            return item;
        }

        /// <summary>
        /// The bytes of the first part of a multipart/form-data body, or null when there is none.
        /// </summary>
        protected byte[] ReadUploadedFile()
        {
            if (Request.Content == null || !Request.Content.IsMimeMultipartContent())
            {
                return null;
            }
            var part = Request.Content.ReadAsMultipartAsync().Result.Contents.FirstOrDefault();
            return part == null ? null : part.ReadAsByteArrayAsync().Result;
        }
    }
}
