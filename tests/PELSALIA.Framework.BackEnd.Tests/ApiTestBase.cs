/*
 * Gives API tests an in-process server. Each client is registered as in the real host but served
 * by an in-memory HttpServer, and it sends Basic credentials for a chosen user. Helpers send GET
 * requests, JSON posts and multipart uploads, parse JSON answers, and block on each result.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Services;

namespace PELSALIA.Framework.Tests
{
    /// <summary>
    /// Calls the back end through its registration in memory, on a fresh copy of the data file.
    /// </summary>
    public abstract class ApiTestBase
    {
        /// <summary>
        /// The arrange callback can change the site before registration. A null user sends no
        /// Authorization header, which gets the missing-credentials answer.
        /// </summary>
        protected static HttpClient Client(string user = "editor", Action<CmsSite> arrange = null)
        {
            var site = CmsSite.Load("cms-data.json");
            arrange?.Invoke(site);
            var config = new HttpConfiguration();
            WebApiConfig.Register(config, site);
            var client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/api/") };
            if (user != null)
            {
                // The password is the user name plus a fixed suffix; the two are joined by a colon
                // and Base64 encoded as Basic expects.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + user + "-pw")));
            }
            return client;
        }

        protected static JToken Read(HttpResponseMessage response)
        {
            return JToken.Parse(response.Content.ReadAsStringAsync().Result);
        }

        protected static HttpResponseMessage Get(HttpClient client, string path)
        {
            return client.GetAsync(path).Result;
        }

        protected static HttpResponseMessage Post(HttpClient client, string path, object body)
        {
            return client.PostAsJsonAsync(path, body).Result;
        }

        protected static HttpResponseMessage Upload(HttpClient client, string path, byte[] file)
        {
            var content = new MultipartFormDataContent();
            content.Add(new ByteArrayContent(file), "file", "file.bin");
            return client.PostAsync(path, content).Result;
        }
    }
}
