/*
 * Declares the content operations between the layout tool and the CMS: reading field details,
 * content data and resources, content trees and languages, checking which fields changed, and
 * writing field and content updates. Every method returns the raw HttpResponseMessage, so the
 * caller reads success, permission errors and payloads from the response. Most methods address
 * content by id plus a language code. UpdateContentData takes only an id, and GetContentItemByName
 * looks content up by site and name.
 */
using System.Net.Http;
using PELSALIA.Framework.Models.Services;

namespace PELSALIA.Framework.ServiceInterfaces
{
    public interface IInDesignContentsService
    {
        /// <summary>
        /// Get details of updated fields
        /// </summary>
        /// <param name="fieldsIn">The field list to get</param>
        /// <returns>Response result</returns>
        HttpResponseMessage GetUpdatedFieldStates(FieldDetailsItem[] fieldsIn);

        /// <summary>
        /// Get changed list of fields
        /// </summary>
        /// <param name="needCheckedFields">Needed checked fields</param>
        /// <returns></returns>
        HttpResponseMessage GetChangedFields(FieldDetailsItem[] needCheckedFields);

        /// <summary>
        /// Update field on server
        /// </summary>
        /// <param name="needUpdatedFields">Needed updated fields</param>
        /// <returns></returns>
        HttpResponseMessage UpdateFields(FieldDetailsItem[] needUpdatedFields);

        /// <summary>
        /// Get field of a content
        /// </summary>
        /// <param name="contentId">The content id</param>
        /// <param name="lang">The language</param>
        /// <returns></returns>
        HttpResponseMessage GetFieldDetails(string contentId, string lang);

        /// <summary>
        /// Get content data and resources
        /// </summary>
        /// <param name="contentId">The content id</param>
        /// <param name="lang">The language</param>
        /// <returns></returns>
        HttpResponseMessage GetContentDataAndResources(string contentId, string lang);

        /// <summary>
        /// Get content tree by given root content id
        /// </summary>
        /// <param name="rootContentId">The root content id</param>
        /// <param name="lang">The language</param>
        /// <returns></returns>
        HttpResponseMessage GetContentTree(string rootContentId, string lang);

        /// <summary>
        /// Update content data on server
        /// </summary>
        /// <param name="contentId">The content id</param>
        /// <returns></returns>
        HttpResponseMessage UpdateContentData(string contentId);

        /// <summary>
        /// Get available languages on i-Publish
        /// </summary>
        /// <returns></returns>
        HttpResponseMessage GetAvailableLanguages();

        /// <summary>
        /// isGetFieldDetails defaults to true, so a caller that omits it also asks for field
        /// details; passing false fetches the item without them.
        /// </summary>
        HttpResponseMessage GetContentItem(string contentId, string lang, bool isGetFieldDetails = true);

        /// <summary>
        /// Takes the site id explicitly along with the name and language, whereas the id-based
        /// lookups above take no site argument.
        /// </summary>
        HttpResponseMessage GetContentItemByName(string siteId, string contentName, string lang);
    }
}
