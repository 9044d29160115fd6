/*
 * Declares the project operations: listing projects, saving a document file to a destination,
 * creating an issue by name and creating a document from a DocumentInfo, each returning the raw
 * HttpResponseMessage.
 */
using System.Net.Http;
using PELSALIA.Framework.Models.Services;

namespace PELSALIA.Framework.ServiceInterfaces
{
    public interface IInDesignProjectsService
    {
        /// <summary>
        /// Get all projects
        /// </summary>
        /// <returns>Return all exist projects for InDesign</returns>
        HttpResponseMessage GetAllProjects();

        /// <summary>
        /// Save Document file to I-Publish CMS Server
        /// </summary>
        /// <param name="desDocId">Document destination ID</param>
        /// <param name="docFileName">Document file name</param>
        /// <returns></returns>
        HttpResponseMessage SaveDocumentFile(string desDocId, string docFileName);

        /// <summary>
        /// Create new issue
        /// </summary>
        /// <param name="issueName">Issue name</param>
        /// <returns></returns>
        HttpResponseMessage CreateNewIssue(string issueName);

        /// <summary>
        /// The only method here that takes a model object rather than strings, so all document
        /// details travel in docInfo.
        /// </summary>
        HttpResponseMessage CreateNewDocument(DocumentInfo docInfo);
    }
}
