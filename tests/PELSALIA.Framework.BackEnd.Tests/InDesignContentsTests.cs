/*
 * Tests the content endpoints against one page, content 5 on site news, reading its fields per
 * language and writing them back. Reads go through a "reader" client. Writes use Client(), whose
 * calls the tests expect to succeed, and a later read on the same client sees the change. Heading
 * builds the field records that the POST endpoints take.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using PELSALIA.Framework.Models.Services;
using Xunit;

namespace PELSALIA.Framework.Tests
{
    public class InDesignContentsTests : ApiTestBase
    {
        /// <summary>
        /// Builds a field record for content 5. The defaults aim at the Swedish Heading, and
        /// fieldName or lang pick another field or language.
        /// </summary>
        private static FieldDetailsItem Heading(string value, string fieldName = "Heading", string lang = "sv")
        {
            return new FieldDetailsItem { ContentId = "5", FieldName = fieldName, Lang = lang, Value = value };
        }

        [Fact]
        public void GetAvailableLanguages_ListsTheEnabledOnes()
        {
            Assert.Equal("[\"en\",\"sv\"]", Get(Client("reader"), "InDesignContents/GetAvailableLanguages").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void GetContentItem_AnswersTheFieldsInTheLanguage()
        {
            var item = Read(Get(Client("reader"), "InDesignContents/GetContentItem?contentId=5&lang=sv"));
            // The two Swedish values must come back in this order.
            Assert.Equal(new[] { "Hej", "Våren är här." }, item["Fields"].Select(field => (string)field["Value"]));
        }

        [Fact]
        public void GetContentItem_WithoutFieldDetails_AnswersNoFields()
        {
            // With isGetFieldDetails=false the item is still answered, but its Fields property is
            // null rather than an empty list.
            Assert.Null(Read(Get(Client("reader"), "InDesignContents/GetContentItem?contentId=5&lang=sv&isGetFieldDetails=false"))["Fields"]);
        }

        [Fact]
        public void GetContentItemByName_ChecksTheSite()
        {
            var client = Client("reader");
            // siteId must name the current site, news; the same content name asked for under blog
            // gets a message instead of the item.
            Assert.Equal(5, (int)Read(Get(client, "InDesignContents/GetContentItemByName?siteId=news&contentName=Article&lang=en"))["Id"]);
            Assert.Equal("The site id doesn't match with current site", (string)Read(Get(client, "InDesignContents/GetContentItemByName?siteId=blog&contentName=Article&lang=en"))["Message"]);
        }

        [Fact]
        public void GetFieldDetails_AnswersFieldDetailsItems()
        {
            var field = Read(Get(Client("reader"), "InDesignContents/GetFieldDetails?contentId=5&lang=en")).First();
            // Serialized without indentation, so the property order ContentId, FieldName, Lang,
            // Value is checked too, and ContentId comes out as a string.
            Assert.Equal("{\"ContentId\":\"5\",\"FieldName\":\"Heading\",\"Lang\":\"en\",\"Value\":\"Hello\"}", field.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public void GetContentDataAndResources_AnswersTheImagesAsResources()
        {
            Assert.Equal(6, (int)Read(Get(Client("reader"), "InDesignContents/GetContentDataAndResources?contentId=5&lang=en"))["Resources"].Single()["Id"]);
        }

        [Fact]
        public void GetContentTree_NestsTheChildren()
        {
            var root = Read(Get(Client("reader"), "InDesignContents/GetContentTree?rootContentId=1&lang=en"));
            // Three levels of Children below content 1 lead to the page named Front page, so the
            // tree nests deeper than one level.
            Assert.Equal("Front page", (string)root["Children"][0]["Children"][0]["Children"][0]["Name"]);
        }

        [Fact]
        public void DisabledLanguage_IsRefused()
        {
            var response = Get(Client("reader"), "InDesignContents/GetFieldDetails?contentId=5&lang=de");
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            // de is not among the enabled languages en and sv, so the read is refused with 400.
            Assert.Equal("Language \"de\" on site \"news\" is disable", (string)Read(response)["Message"]);
        }

        [Fact]
        public void GetUpdatedFieldStates_AnswersTheCurrentValues()
        {
            // The posted value "old" is replaced by the stored Swedish Heading, Hej.
            Assert.Equal("Hej", (string)Read(Post(Client("reader"), "InDesignContents/GetUpdatedFieldStates", new[] { Heading("old") })).Single()["Value"]);
        }

        [Fact]
        public void GetChangedFields_AnswersOnlyTheChangedOnes()
        {
            // The record holding "old" differs from the stored Hej and comes back with the current
            // value, while the one already holding Hej is dropped, leaving one item.
            var changed = Read(Post(Client("reader"), "InDesignContents/GetChangedFields", new[] { Heading("old"), Heading("Hej") }));
            Assert.Equal("Hej", (string)changed.Single()["Value"]);
        }

        [Fact]
        public void UpdateFields_WritesTheValuesAndSavesOnce()
        {
            var client = Client();
            var saved = Read(Post(client, "InDesignContents/UpdateFields", new[] { Heading("Ny"), Heading("Text", "Body") }));
            // Two fields in one call give a single saved item at version 2, one above the starting
            // version 1, so the save happens once and not once per field.
            Assert.Equal(2, (int)saved.Single()["Version"]);
            Assert.Equal("Ny", (string)Read(Get(client, "InDesignContents/GetFieldDetails?contentId=5&lang=sv")).First()["Value"]);
        }

        [Fact]
        public void UpdateFields_WritesNothingWhenOneFieldFails()
        {
            var client = Client();
            var response = Post(client, "InDesignContents/UpdateFields", new[] { Heading("Ny"), Heading("Text", "Lead") });
            // Lead is not a field of content 5, so the call fails. The reads below show version 1
            // and Heading still Hej, so the valid value Ny was not written either.
            Assert.Equal("Content \"5\" on site \"news\" hasn't field \"Lead\"", (string)Read(response)["Message"]);
            var item = Read(Get(client, "InDesignContents/GetContentItem?contentId=5&lang=sv"));
            Assert.Equal(1, (int)item["Version"]);
            Assert.Equal("Hej", (string)item["Fields"][0]["Value"]);
        }

        [Fact]
        public void UpdateContentData_WritesTheXmlFields()
        {
            var client = Client();
            // The root element carries the language, and each child element names a field.
            var xml = new StringContent("<content lang=\"en\"><Heading>New</Heading></content>", Encoding.UTF8, "application/xml");
            Assert.Contains("Updating content 5 at site news succeed", client.PostAsync("InDesignContents/UpdateContentData?contentId=5", xml).Result.Content.ReadAsStringAsync().Result);
            Assert.Equal("New", (string)Read(Get(client, "InDesignContents/GetFieldDetails?contentId=5&lang=en")).First()["Value"]);
        }

        [Fact]
        public void UpdateFields_WithoutEditRight_IsForbidden()
        {
            var response = Post(Client("reader"), "InDesignContents/UpdateFields", new[] { Heading("Ny") });
            // The reader may read content but lacks the edit right, so the write gets 403.
            Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
            Assert.Equal("You don't have permission to update fields on site news", (string)Read(response)["Message"]);
        }
    }
}
