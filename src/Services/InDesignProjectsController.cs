/*
 * Manages issues and their documents. Issues are Project items directly under the site's
 * configured issue list page, and documents are Document items under an issue. A document's name
 * and bytes are set by a separate upload call. Every write saves through the site, which assigns
 * ids to new items and raises versions.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Common;
using PELSALIA.Framework.Models.Services;
using PELSALIA.Framework.ServiceInterfaces;

namespace PELSALIA.Framework.Services
{
    public class InDesignProjectsController : InDesignApiController, IInDesignProjectsService
    {
        public HttpResponseMessage GetAllProjects()
        {
            Check(User.IsInRole("Read"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_READ_ISSUES_MSG, Site.Id);
            // Only direct children of Project type are listed; other items under the page are
            // skipped.
            var issues = Site.GetChildren(IssueListPage().Id).Where(item => item.Type == InDesignMediaItemType.Project);
            return Request.CreateResponse(HttpStatusCode.OK, issues.Select(Shape));
        }

        public HttpResponseMessage SaveDocumentFile(string desDocId, string docFileName)
        {
            Check(User.IsInRole("Edit"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_UPDATE_DOC_FILE_MSG, docFileName, Site.Id);
            var file = ReadUploadedFile();
            Check(file != null, HttpStatusCode.BadRequest, MessageContants.DOC_FILE_NULL_MSG);
            Check(!string.IsNullOrEmpty(docFileName), HttpStatusCode.BadRequest, MessageContants.DOC_NAME_EMPTY_MSG);
            var document = GetItem(desDocId);
            // A non-numeric, missing or non-Document id gets one 400 answer, checked after the
            // right, the file and the name.
            Check(document != null && document.Type == InDesignMediaItemType.Document, HttpStatusCode.BadRequest, MessageContants.DOC_ID_INVALID_MSG, desDocId);
            // The upload renames the document to the given file name as well as replacing its
            // bytes.
            document.Name = docFileName;
            document.Data = file;
            return Saved(document);
        }

        public HttpResponseMessage CreateNewIssue(string issueName)
        {
            Check(User.IsInRole("Create"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_CREATE_ISSUE_MSG, Site.Id);
            Check(!string.IsNullOrEmpty(issueName), HttpStatusCode.BadRequest, MessageContants.ISSUE_NAME_EMPTY_MSG);
            return Saved(new ContentItem { ParentId = IssueListPage().Id, Name = issueName, Type = InDesignMediaItemType.Project });
        }

        public HttpResponseMessage CreateNewDocument(DocumentInfo docInfo)
        {
            Check(User.IsInRole("Create"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_CREATE_DOC_MSG, Site.Id);
            Check(docInfo != null, HttpStatusCode.BadRequest, MessageContants.DOC_INFO_NULL_MSG);
            Check(!string.IsNullOrEmpty(docInfo.Name), HttpStatusCode.BadRequest, MessageContants.DOC_NAME_EMPTY_MSG);
            var issue = Site.Get(docInfo.IssueId);
            // The issue id arrives as an int in the body, so it is looked up directly, and it must
            // name a Project item.
            Check(issue != null && issue.Type == InDesignMediaItemType.Project, HttpStatusCode.BadRequest, MessageContants.CONTENT_ID_INVALID_MSG, docInfo.IssueId);
            return Saved(new ContentItem { ParentId = issue.Id, Name = docInfo.Name, Type = InDesignMediaItemType.Document });
        }

        private ContentItem IssueListPage()
        {
            // A site without an issue list page id answers 500; an id naming no item answers 404.
            Check(Site.IssueListPageId.HasValue, HttpStatusCode.InternalServerError, MessageContants.NOT_CONFIGURED_ISSUE_PAGE_LIST_MSG, Site.Id);
            var page = Site.Get(Site.IssueListPageId.Value);
            Check(page != null, HttpStatusCode.NotFound, MessageContants.NOT_FOUND_ISSUE_PAGE_LIST_MSG, Site.Id);
            return page;
        }
    }
}
