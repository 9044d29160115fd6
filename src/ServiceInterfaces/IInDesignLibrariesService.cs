/*
 * Declares the file and folder operations against the CMS: saving print files, listing, creating
 * and updating page and document templates, and browsing media files, subfolders, thumbnails and
 * content versions. Create methods take a name and update methods take an id. None of them takes
 * the file bytes as a parameter, so the file content reaches an implementation some other way.
 * Browsing calls take a parent link that names the folder whose children are listed, and every
 * result comes back as an HttpResponseMessage for the caller to inspect.
 */
using System.Net.Http;

namespace PELSALIA.Framework.ServiceInterfaces
{
    public interface IInDesignLibrariesService
    {
        /// <summary>
        /// Save print file to CMS Server
        /// </summary>
        /// <param name="issueNo">Printing issue no</param>
        /// <param name="fileName">File name</param>
        /// <returns></returns>
        HttpResponseMessage SavePrintFile(string issueNo, string fileName);

        /// <summary>
        /// Get page templates list
        /// </summary>
        /// <param name="parentLink">The parent link</param>
        /// <returns></returns>
        HttpResponseMessage GetTemplates(string parentLink);

        /// <summary>
        /// Create new page template on CMS server
        /// </summary>
        /// <param name="templateName">Template name</param>
        /// <returns></returns>
        HttpResponseMessage NewPageTemplate(string templateName);

        /// <summary>
        /// Update page template on CMS server
        /// </summary>
        /// <param name="templateId">Template id</param>
        /// <returns></returns>
        HttpResponseMessage UpdatePageTemplate(string templateId);

        /// <summary>
        /// Create new document template on CMS server
        /// </summary>
        /// <param name="templateName">Template name</param>
        /// <returns></returns>
        HttpResponseMessage NewDocumentTemplateFile(string templateName);

        /// <summary>
        /// Update document template on CMS server
        /// </summary>
        /// <param name="templateId">Template id</param>
        /// <returns></returns>
        HttpResponseMessage UpdateDocumentTemplateFile(string templateId);

        /// <summary>
        /// Gets a content version.
        /// </summary>
        /// <param name="contentId">The content id.</param>
        HttpResponseMessage GetContentVersion(string contentId);

        /// <summary>
        /// Gets the specified content id.
        /// </summary>
        /// <param name="contentId">The content id.</param>
        HttpResponseMessage Get(string contentId);

        /// <summary>
        /// Gets media files by the specified parent link.
        /// </summary>
        /// <param name="parentLink">The parent link.</param>
        HttpResponseMessage GetMediaFiles(string parentLink);

        /// <summary>
        /// Gets sub folders by the specified parent link
        /// </summary>
        /// <param name="parentLink">Parent link</param>
        HttpResponseMessage GetSubFolders(string parentLink);

        /// <summary>
        /// Takes a content id, as Get and GetContentVersion do, rather than a parent link; any
        /// thumbnail data is carried in the returned response.
        /// </summary>
        HttpResponseMessage GetThumbnail(string contentId);
    }
}
