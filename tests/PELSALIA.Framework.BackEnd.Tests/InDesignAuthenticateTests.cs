/*
 * Checks the login endpoint through a client that sends no credentials. A right name and password
 * answer the user's name and rights as exact JSON, a wrong password gets 401, and an empty
 * password gets 400, each with its own message.
 */
using System.Net;
using PELSALIA.Framework.Models.Services;
using Xunit;

namespace PELSALIA.Framework.Tests
{
    public class InDesignAuthenticateTests : ApiTestBase
    {
        [Fact]
        public void LoginToServer_AnswersUserAndRightsWithoutPassword()
        {
            var response = Post(Client(null), "InDesignAuthenticate/LoginToServer", new AuthenticationInfo { UserName = "reader", Password = "reader-pw" });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Exact string match, so the answer must hold only Name and Rights in this order, and
            // no password field.
            Assert.Equal("{\"Name\":\"reader\",\"Rights\":[\"Read\"]}", response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void LoginToServer_RefusesWrongOrEmptyPassword()
        {
            var wrong = Post(Client(null), "InDesignAuthenticate/LoginToServer", new AuthenticationInfo { UserName = "editor", Password = "reader-pw" });
            Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
            Assert.Equal("Invalid username or password on site news", (string)Read(wrong)["Message"]);
            var empty = Post(Client(null), "InDesignAuthenticate/LoginToServer", new AuthenticationInfo { UserName = "editor", Password = "" });
            Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
            Assert.Equal("Username/Password is empty", (string)Read(empty)["Message"]);
        }
    }
}
