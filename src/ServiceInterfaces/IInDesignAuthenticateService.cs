/*
 * Declares the login contract: an implementation takes the user's AuthenticationInfo and returns
 * the raw HttpResponseMessage, and the caller checks its status and body.
 */
using System.Net.Http;
using PELSALIA.Framework.Models.Services;

namespace PELSALIA.Framework.ServiceInterfaces
{
    public interface IInDesignAuthenticateService
    {
        /// <summary>
        /// Login to i-Publish server
        /// </summary>
        /// <param name="userInfo">The user info</param>
        /// <returns>Login result</returns>
        HttpResponseMessage LoginToServer(AuthenticationInfo userInfo);
    }
}
