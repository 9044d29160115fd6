/*
 * Tests the library endpoints that store InDesign templates and print files as content items and
 * browse the media tree. Upload sends a byte body. A new template lands in a fixed folder for its
 * kind, 7 for page templates and 8 for document templates, and an update raises its version. Print
 * files go into a folder per issue number below 9, made on the first save. AddToMedia seeds folder
 * 10 with one folder and one image, so each listing can be checked against the other type.
 */
using System.Drawing;
using System.Linq;
using System.Net;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Common;
using Xunit;

namespace PELSALIA.Framework.Tests
{
    public class InDesignLibrariesTests : ApiTestBase
    {
        [Fact]
        public void NewPageTemplate_SavesALibraryInTheLibraryFolder()
        {
            var template = Read(Upload(Client(), "InDesignLibraries/NewPageTemplate?templateName=cover.indt", new byte[] { 1 }));
            // A page template is stored under folder 7 with Type 2, unlike the 5 that a document
            // template gets.
            Assert.Equal(7, (int)template["ParentId"]);
            Assert.Equal(2, (int)template["Type"]);
        }

        [Fact]
        public void GetTemplates_ListsThePageTemplatesOfTheFolder()
        {
            var client = Client();
            Upload(client, "InDesignLibraries/NewPageTemplate?templateName=cover.indt", new byte[] { 1 });
            Assert.Equal("cover.indt", (string)Read(Get(client, "InDesignLibraries/GetTemplates?parentLink=7")).Single()["Name"]);
            // Content 5 is not a valid template parent, so listing under it answers a message
            // naming the id instead of a list.
            Assert.Equal("ParentId is invalid parentId = 5", (string)Read(Get(client, "InDesignLibraries/GetTemplates?parentLink=5"))["Message"]);
        }

        [Fact]
        public void UpdatePageTemplate_RaisesTheVersion()
        {
            var client = Client();
            var id = (int)Read(Upload(client, "InDesignLibraries/NewPageTemplate?templateName=cover.indt", new byte[] { 1 }))["Id"];
            // One update on a fresh template raises its version to 2.
            Assert.Equal(2, (int)Read(Upload(client, "InDesignLibraries/UpdatePageTemplate?templateId=" + id, new byte[] { 2 }))["Version"]);
        }

        [Fact]
        public void NewDocumentTemplateFile_SavesADocumentTemplateInItsFolder()
        {
            var template = Read(Upload(Client(), "InDesignLibraries/NewDocumentTemplateFile?templateName=issue.indt", new byte[] { 1 }));
            Assert.Equal(8, (int)template["ParentId"]);
            Assert.Equal(5, (int)template["Type"]);
        }

        [Fact]
        public void UpdateDocumentTemplateFile_RaisesTheVersionOfADocumentTemplateOnly()
        {
            var client = Client();
            var id = (int)Read(Upload(client, "InDesignLibraries/NewDocumentTemplateFile?templateName=issue.indt", new byte[] { 1 }))["Id"];
            Assert.Equal(2, (int)Read(Upload(client, "InDesignLibraries/UpdateDocumentTemplateFile?templateId=" + id, new byte[] { 2 }))["Version"]);
            // Content 6 exists but is an image, not a document template, so updating it is
            // refused.
            Assert.Equal("Content id \"6\" is invalid", (string)Read(Upload(client, "InDesignLibraries/UpdateDocumentTemplateFile?templateId=6", new byte[] { 2 }))["Message"]);
        }

        [Fact]
        public void SavePrintFile_MakesTheIssueFolderOnceAndUpdatesTheFile()
        {
            var client = Client();
            // Both saves use the same issue and file name, so the second one updates the first
            // item instead of making a new one.
            var first = Read(Upload(client, "InDesignLibraries/SavePrintFile?issueNo=12&fileName=p1.pdf", new byte[] { 1 }));
            var second = Read(Upload(client, "InDesignLibraries/SavePrintFile?issueNo=12&fileName=p1.pdf", new byte[] { 2 }));
            Assert.Equal((int)first["Id"], (int)second["Id"]);
            Assert.Equal(2, (int)second["Version"]);
            // Folder 12 under 9 exists once after two saves, and it is the parent of the print
            // file.
            var folders = Read(Get(client, "InDesignLibraries/GetSubFolders?parentLink=9"));
            Assert.Equal("12", (string)folders.Single()["Name"]);
            Assert.Equal((int)folders.Single()["Id"], (int)second["ParentId"]);
        }

        [Fact]
        public void NewPageTemplate_WithoutFile_SaysSo()
        {
            // Posts no body at all rather than an empty upload, and this gets 400.
            var response = Client().PostAsync("InDesignLibraries/NewPageTemplate?templateName=cover.indt", null).Result;
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("Page template file is null", (string)Read(response)["Message"]);
        }

        [Fact]
        public void NewPageTemplate_WithoutCreateRight_IsForbidden()
        {
            var response = Upload(Client("reader"), "InDesignLibraries/NewPageTemplate?templateName=cover.indt", new byte[] { 1 });
            Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
            // The message names the file, the target folder's name and the site.
            Assert.Equal("You don't have permission to create file \"cover.indt\" in folder \"Page templates\" on site \"news\"", (string)Read(response)["Message"]);
        }

        [Fact]
        public void GetSubFolders_ListsOnlyTheFolders()
        {
            // After AddToMedia, folder 10 holds folder 20 and image 21, and only the folder is
            // listed here.
            Assert.Equal(20, (int)Read(Get(Client("reader", AddToMedia), "InDesignLibraries/GetSubFolders?parentLink=10")).Single()["Id"]);
        }

        [Fact]
        public void GetMediaFiles_ListsOnlyTheFiles()
        {
            Assert.Equal(21, (int)Read(Get(Client("reader", AddToMedia), "InDesignLibraries/GetMediaFiles?parentLink=10")).Single()["Id"]);
        }

        /// <summary>
        /// Passed to Client as a change to the site. Both items sit under folder 10 so that one
        /// listing can be checked for each type.
        /// </summary>
        private static void AddToMedia(CmsSite site)
        {
            site.Contents.Add(new ContentItem { Id = 20, ParentId = 10, Name = "Photos", Type = InDesignMediaItemType.Folder });
            site.Contents.Add(new ContentItem { Id = 21, ParentId = 10, Name = "logo.png", Type = InDesignMediaItemType.Image });
        }

        [Fact]
        public void Get_AnswersTheFileBytes()
        {
            var response = Get(Client("reader"), "InDesignLibraries/Get?contentId=6");
            Assert.Equal("application/octet-stream", response.Content.Headers.ContentType.MediaType);
            Assert.Equal("photo.png", response.Content.Headers.ContentDisposition.FileName);
            // The body must equal, byte for byte, the stored data of content 6 as loaded from
            // cms-data.json.
            Assert.Equal(CmsSite.Load("cms-data.json").Get(6).Data, response.Content.ReadAsByteArrayAsync().Result);
        }

        [Fact]
        public void Get_OfAPageOrANonNumberId_IsRefused()
        {
            var client = Client("reader");
            Assert.Equal("Type of content \"5\" at site \"news\" isn't media file", (string)Read(Get(client, "InDesignLibraries/Get?contentId=5"))["Message"]);
            // A non-number id is checked on GetContentVersion and gets 400 with the id quoted
            // back.
            var response = Get(client, "InDesignLibraries/GetContentVersion?contentId=x");
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("Format of content id \"x\" is incorrect", (string)Read(response)["Message"]);
        }

        [Fact]
        public void GetContentVersion_AnswersIdAndVersion()
        {
            // Exact JSON of Id and Version; content 6 is at version 1.
            Assert.Equal("{\"Id\":6,\"Version\":1}", Get(Client("reader"), "InDesignLibraries/GetContentVersion?contentId=6").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void GetThumbnail_ScalesTheImageToAHundredPixels()
        {
            var response = Get(Client("reader"), "InDesignLibraries/GetThumbnail?contentId=6");
            using (var thumbnail = Image.FromStream(response.Content.ReadAsStreamAsync().Result))
            {
                // Only the decoded size is checked: 100 pixels wide and 60 high.
                Assert.Equal(new Size(100, 60), thumbnail.Size);
            }
        }

        [Fact]
        public void Browsing_WithoutReadRight_IsForbidden()
        {
            // The guest user lacks the read right, so even browsing folders gets 403.
            var response = Get(Client("guest"), "InDesignLibraries/GetSubFolders?parentLink=1");
            Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
            Assert.Equal("Access denied on site news", (string)Read(response)["Message"]);
        }
    }
}
