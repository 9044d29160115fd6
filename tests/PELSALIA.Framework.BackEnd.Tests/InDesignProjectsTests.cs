/*
 * Tests the project endpoints. Issues are listed from the site's issue list page, and documents
 * are made inside an issue. A call gets its own status and message when it has no credentials,
 * when its Basic credentials are rejected, or when the user lacks the create right. Client() is
 * expected to create, and the reader client to be refused.
 */
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using PELSALIA.Framework.Models.Services;
using Xunit;

namespace PELSALIA.Framework.Tests
{
    public class InDesignProjectsTests : ApiTestBase
    {
        [Fact]
        public void GetAllProjects_ListsTheIssues()
        {
            var issues = Read(Get(Client("reader"), "InDesignProjects/GetAllProjects"));
            Assert.Equal("Issue 1", (string)issues.Single()["Name"]);
            // The seeded Issue 1 has Type 3, while a document made inside an issue gets Type 4.
            Assert.Equal(3, (int)issues.Single()["Type"]);
        }

        [Fact]
        public void CallWithoutOrWithWrongCredentials_IsRefused()
        {
            var missing = Get(Client(null), "InDesignProjects/GetAllProjects");
            Assert.Equal(HttpStatusCode.Unauthorized, missing.StatusCode);
            Assert.Equal("Missing credentials on site news", (string)Read(missing)["Message"]);
            var client = Client(null);
            // A Basic header is present but its credentials are rejected, so the message says
            // Invalid rather than Missing.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", "ZWRpdG9yOnJlYWRlci1wdw==");
            var wrong = Get(client, "InDesignProjects/GetAllProjects");
            Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
            Assert.Equal("Invalid credentials on site news", (string)Read(wrong)["Message"]);
        }

        [Fact]
        public void CreateNewIssue_SavesAProjectUnderTheIssueList()
        {
            var client = Client();
            var issue = Read(Post(client, "InDesignProjects/CreateNewIssue?issueName=Issue%202", null));
            // The new issue goes under page 2, and the list grows from one issue to two.
            Assert.Equal(2, (int)issue["ParentId"]);
            Assert.Equal(2, Read(Get(client, "InDesignProjects/GetAllProjects")).Count());
        }

        [Fact]
        public void CreateNewDocument_SavesADocumentInTheIssue()
        {
            var document = Read(Post(Client(), "InDesignProjects/CreateNewDocument", new DocumentInfo { Name = "Back page", IssueId = 3 }));
            Assert.Equal(3, (int)document["ParentId"]);
            Assert.Equal(4, (int)document["Type"]);
            var notAnIssue = Post(Client(), "InDesignProjects/CreateNewDocument", new DocumentInfo { Name = "Back page", IssueId = 5 });
            // Content 5 is not an issue, so no document is made under it.
            Assert.Equal("Content id \"5\" is invalid", (string)Read(notAnIssue)["Message"]);
        }

        [Fact]
        public void SaveDocumentFile_StoresTheFileAndRaisesTheVersion()
        {
            var document = Read(Upload(Client(), "InDesignProjects/SaveDocumentFile?desDocId=4&docFileName=front.indd", new byte[] { 1, 2 }));
            Assert.Equal("front.indd", (string)document["Name"]);
            // Saving a file on document 4 gives the item the file's name and raises its version to
            // 2.
            Assert.Equal(2, (int)document["Version"]);
        }

        [Fact]
        public void CreateNewIssue_WithoutCreateRight_IsForbidden()
        {
            var response = Post(Client("reader"), "InDesignProjects/CreateNewIssue?issueName=Issue%202", null);
            Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
            Assert.Equal("You don't have permission to create new issue on site news", (string)Read(response)["Message"]);
        }

        [Fact]
        public void GetAllProjects_WithoutIssueListPage_SaysSo()
        {
            // Pointing IssueListPageId at 99, an id the site does not hold, makes the list answer
            // 404 with the site name.
            var response = Get(Client("editor", site => site.IssueListPageId = 99), "InDesignProjects/GetAllProjects");
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Equal("Issue List Page isn't found on site \"news\"", (string)Read(response)["Message"]);
        }
    }
}
