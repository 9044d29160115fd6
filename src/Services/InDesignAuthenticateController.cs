/*
 * Checks a user name and password against the site's users and answers with that user's name and
 * rights. It issues no token, so later calls still send Basic credentials.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using PELSALIA.Framework.Common;
using PELSALIA.Framework.Models.Services;
using PELSALIA.Framework.ServiceInterfaces;

namespace PELSALIA.Framework.Services
{
    /// <summary>
    /// The credentials filter skips controllers carrying this attribute, so login needs no
    /// Authorization header.
    /// </summary>
    [AllowAnonymous]
    public class InDesignAuthenticateController : InDesignApiController, IInDesignAuthenticateService
    {
        public HttpResponseMessage LoginToServer(AuthenticationInfo userInfo)
        {
            Check(userInfo != null && !string.IsNullOrEmpty(userInfo.UserName) && !string.IsNullOrEmpty(userInfo.Password), HttpStatusCode.BadRequest, MessageContants.USERNAME_PASSWORD_EMPTY_MSG);
            var user = BasicCredentialsFilter.FindUser(Site, userInfo.UserName, userInfo.Password);
            Check(user != null, HttpStatusCode.Unauthorized, MessageContants.INVALID_USERNAME_PASSWORD_SITE_MSG, Site.Id);
            return Request.CreateResponse(HttpStatusCode.OK, new { user.Name, user.Rights });
        }
    }
}
