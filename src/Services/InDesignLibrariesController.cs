/*
 * Serves files stored as content items: print files, page and document templates, media downloads,
 * image thumbnails and folder listings. Folders of each kind are found by going from the single
 * root item down to the site's folder of that kind. An item counts as a folder when its type name
 * ends in Folder. New files become new items holding the uploaded bytes, and updates replace an
 * existing item's bytes. Every write goes through the site's save, which gives new items an id and
 * raises the version.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Common;
using PELSALIA.Framework.ServiceInterfaces;

namespace PELSALIA.Framework.Services
{
    public class InDesignLibrariesController : InDesignApiController, IInDesignLibrariesService
    {
        public HttpResponseMessage SavePrintFile(string issueNo, string fileName)
        {
            Check(User.IsInRole("Create"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_SAVE_PRINT_FILE_MSG, Site.Id);
            var file = ReadUploadedFile();
            Check(file != null, HttpStatusCode.BadRequest, MessageContants.PRINT_FILE_NULL_MSG);
            Check(!string.IsNullOrEmpty(issueNo), HttpStatusCode.BadRequest, MessageContants.ISSUE_NO_EMPTY_MSG);
            Check(!string.IsNullOrEmpty(fileName), HttpStatusCode.BadRequest, MessageContants.PRINT_FILE_NAME_EMPTY_MSG);
            // The issue's folder sits under the site's print folder and is found by name, or made
            // new when absent.
            var folder = Child(SiteFolder(InDesignMediaItemType.PrintFolder), InDesignMediaItemType.PrintFolder, issueNo);
            // A new folder must be saved first so it gets an id; otherwise the print file's parent
            // id would be 0.
            if (folder.Id == 0)
            {
                Site.Save(folder);
            }
            // A print file of the same name in that folder is reused, so a second upload
            // overwrites its bytes and raises its version by one.
            var print = Child(folder, InDesignMediaItemType.Print, fileName);
            print.Data = file;
            return Saved(print);
        }

        public HttpResponseMessage GetTemplates(string parentLink)
        {
            // Lists only the folder's direct children of the Library type.
            return Children(parentLink, item => item.Type == InDesignMediaItemType.Library);
        }

        public HttpResponseMessage NewPageTemplate(string templateName)
        {
            // Each call makes a new template under the site's library folder, even when one of
            // that name already exists.
            return NewFile(templateName, InDesignMediaItemType.LibraryFolder, InDesignMediaItemType.Library, MessageContants.PAGE_TEMPLATE_FILE_NULL_MSG, MessageContants.TEMPLATE_NAME_EMPTY_MSG, MessageContants.NOT_HAVE_PERMISSION_CREATE_PAGE_TEMPLATE_MSG);
        }

        public HttpResponseMessage UpdatePageTemplate(string templateId)
        {
            // Replaces the bytes of an existing Library item; its name stays the same.
            return UpdateFile(templateId, InDesignMediaItemType.Library, MessageContants.PAGE_TEMPLATE_FILE_NULL_MSG, MessageContants.NOT_HAVE_PERMISSION_UPDATE_PAGE_TEMPLATE_FILE_MSG);
        }

        public HttpResponseMessage NewDocumentTemplateFile(string templateName)
        {
            return NewFile(templateName, InDesignMediaItemType.DocumentTemplateFolder, InDesignMediaItemType.DocumentTemplate, MessageContants.DOC_TEMPLATE_FILE_NULL_MSG, MessageContants.DOCUMENT_NAME_EMPTY_MSG, MessageContants.NOT_HAVE_PERMISSION_CREATE_DOCUMENT_TEMPLATE_MSG);
        }

        public HttpResponseMessage UpdateDocumentTemplateFile(string templateId)
        {
            return UpdateFile(templateId, InDesignMediaItemType.DocumentTemplate, MessageContants.DOC_TEMPLATE_FILE_NULL_MSG, MessageContants.NOT_HAVE_PERMISSION_UPDATE_DOC_TEMPLATE_MSG);
        }

        public HttpResponseMessage GetContentVersion(string contentId)
        {
            Check(User.IsInRole("Read"), HttpStatusCode.Forbidden, MessageContants.ACCESS_DENIED_ON_SITE_MSG, Site.Id);
            var item = Content(contentId);
            // Answers only the id and version, so a caller can compare versions without
            // downloading data.
            return Request.CreateResponse(HttpStatusCode.OK, new { item.Id, item.Version });
        }

        public HttpResponseMessage Get(string contentId)
        {
            Check(User.IsInRole("Read"), HttpStatusCode.Forbidden, MessageContants.ACCESS_DENIED_MEDIA_FILE_MSG, contentId, Site.Id);
            var item = Content(contentId);
            // Folders, Default items and Project items are refused; every other type counts as
            // media here.
            Check(!IsFolder(item) && item.Type != InDesignMediaItemType.Default && item.Type != InDesignMediaItemType.Project, HttpStatusCode.BadRequest, MessageContants.TYPE_CONTENT_NOT_MEDIA_MSG, contentId, Site.Id);
            Check(item.Data != null, HttpStatusCode.NotFound, MessageContants.BINARY_DATA_CONTENT_NULL, contentId, Site.Id);
            // Sent as an attachment named after the item.
            return File(item.Data, "application/octet-stream", item.Name);
        }

        public HttpResponseMessage GetMediaFiles(string parentLink)
        {
            return Children(parentLink, item => !IsFolder(item));
        }

        public HttpResponseMessage GetSubFolders(string parentLink)
        {
            return Children(parentLink, IsFolder);
        }

        public HttpResponseMessage GetThumbnail(string contentId)
        {
            Check(User.IsInRole("Read"), HttpStatusCode.Forbidden, MessageContants.ACCESS_DENIED_ON_SITE_MSG, Site.Id);
            var item = Content(contentId);
            Check(item.Type == InDesignMediaItemType.Image, HttpStatusCode.BadRequest, MessageContants.TYPE_CONTENT_NOT_IMAGE_MEDIA_MSG, contentId, Site.Id);
            using (var image = Image.FromStream(new MemoryStream(item.Data)))
            {
                // Scales the longer side to at most 100 pixels and never enlarges. Example: 400 by
                // 200 gives scale 0.25 and 100 by 50, while 50 by 30 gives scale 1 and stays 50 by
                // 30.
                var scale = Math.Min(1.0, 100.0 / Math.Max(image.Width, image.Height));
                // Math.Max keeps a side from truncating to zero. Example: 1000 by 5 scales by 0.1,
                // so the height of 0.5 truncates to 0 and becomes 1.
                using (var thumbnail = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                using (var png = new MemoryStream())
                {
                    thumbnail.Save(png, ImageFormat.Png);
                    // The PNG bytes are copied out before the stream is disposed; with no file
                    // name, no attachment header is added.
                    return File(png.ToArray(), "image/png", null);
                }
            }
        }

        private static bool IsFolder(ContentItem item)
        {
            // Decided by the enum member's name, so PrintFolder, LibraryFolder and
            // DocumentTemplateFolder are folders, as would be any new member ending in Folder.
            return item.Type.ToString().EndsWith("Folder");
        }

        private HttpResponseMessage File(byte[] data, string mediaType, string fileName)
        {
            var response = Request.CreateResponse(HttpStatusCode.OK);
            response.Content = new ByteArrayContent(data);
            response.Content.Headers.ContentType = new MediaTypeHeaderValue(mediaType);
            // Without a file name the answer carries only a content type and no
            // Content-Disposition header.
            if (fileName != null)
            {
                response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = fileName };
            }
            return response;
        }

        private HttpResponseMessage Children(string parentLink, Func<ContentItem, bool> match)
        {
            Check(User.IsInRole("Read"), HttpStatusCode.Forbidden, MessageContants.ACCESS_DENIED_ON_SITE_MSG, Site.Id);
            Check(!string.IsNullOrEmpty(parentLink), HttpStatusCode.BadRequest, MessageContants.PARENT_ID_EMPTY_MSG);
            // A non-numeric id, a missing item and a non-folder item all get the same 400 answer.
            var folder = GetItem(parentLink);
            Check(folder != null && IsFolder(folder), HttpStatusCode.BadRequest, MessageContants.PARENT_ID_INVALID_MSG, parentLink);
            return Request.CreateResponse(HttpStatusCode.OK, Site.GetChildren(folder.Id).Where(match).Select(Shape));
        }

        /// <summary>
        /// The site's folder of that kind: the one directly under the root.
        /// </summary>
        private ContentItem SiteFolder(InDesignMediaItemType kind)
        {
            // Single throws unless exactly one item has parent id 0, and First throws when no
            // folder of that kind sits under it; either way the call ends as a server error.
            var root = Site.GetChildren(0).Single();
            return Site.GetChildren(root.Id).First(item => item.Type == kind);
        }

        /// <summary>
        /// The child of that kind and name, or a new one (not yet saved) when there is none.
        /// </summary>
        private ContentItem Child(ContentItem parent, InDesignMediaItemType kind, string name)
        {
            return Site.GetChildren(parent.Id).FirstOrDefault(item => item.Type == kind && item.Name == name)
                ?? new ContentItem { ParentId = parent.Id, Type = kind, Name = name };
        }

        private HttpResponseMessage NewFile(string name, InDesignMediaItemType folderKind, InDesignMediaItemType kind, string fileNullMessage, string nameEmptyMessage, string permissionMessage)
        {
            // The folder is looked up before the right check because the permission message takes
            // its name, along with the template name and the site id.
            var folder = SiteFolder(folderKind);
            Check(User.IsInRole("Create"), HttpStatusCode.Forbidden, permissionMessage, name, folder.Name, Site.Id);
            var file = ReadUploadedFile();
            Check(file != null, HttpStatusCode.BadRequest, fileNullMessage);
            Check(!string.IsNullOrEmpty(name), HttpStatusCode.BadRequest, nameEmptyMessage);
            // No lookup by name is done, so two uploads with one name yield two items.
            return Saved(new ContentItem { ParentId = folder.Id, Name = name, Type = kind, Data = file });
        }

        private HttpResponseMessage UpdateFile(string id, InDesignMediaItemType kind, string fileNullMessage, string permissionMessage)
        {
            // The right is checked first, then the file, then the item. A non-numeric id, an
            // unknown id and an item of another kind all fail with the same message.
            Check(User.IsInRole("Edit"), HttpStatusCode.Forbidden, permissionMessage, id, Site.Id);
            var file = ReadUploadedFile();
            Check(file != null, HttpStatusCode.BadRequest, fileNullMessage);
            var template = GetItem(id);
            Check(template != null && template.Type == kind, HttpStatusCode.BadRequest, MessageContants.CONTENT_ID_INVALID_MSG, id);
            template.Data = file;
            return Saved(template);
        }
    }
}
