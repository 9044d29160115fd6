/*
 * Registration of the back end's Web API: the route, the CMS site that the controllers serve, and
 * the HTTP Basic credentials check that every call but the login passes.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Text;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Common;

namespace PELSALIA.Framework.Services
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config, CmsSite site)
        {
            config.Properties[typeof(CmsSite)] = site;
            config.Routes.MapHttpRoute("InDesignApi", "api/{controller}/{action}");
            config.Filters.Add(new BasicCredentialsFilter());
        }
    }

    /// <summary>
    /// Takes the user from the Basic credentials and makes the user's rights the roles of the request's principal.
    /// </summary>
    public class BasicCredentialsFilter : AuthorizationFilterAttribute
    {
        public static SiteUser FindUser(CmsSite site, string name, string password)
        {
            return site.Users.FirstOrDefault(user => user.Name == name && user.Password == password);
        }

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            if (actionContext.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
            {
                return;
            }
            var site = (CmsSite)actionContext.ControllerContext.Configuration.Properties[typeof(CmsSite)];
            var header = actionContext.Request.Headers.Authorization;
            if (header == null || header.Scheme != "Basic" || string.IsNullOrEmpty(header.Parameter))
            {
                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Unauthorized, string.Format(MessageContants.MISSING_CREDENTIALS_SITE_MSG, site.Id));
                return;
            }
            var credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Parameter)).Split(new[] { ':' }, 2);
            var user = FindUser(site, credentials[0], credentials.Length > 1 ? credentials[1] : null);
            if (user == null)
            {
                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Unauthorized, string.Format(MessageContants.INVALID_CREDENTIALS_SITE_MSG, site.Id));
                return;
            }
            actionContext.RequestContext.Principal = new GenericPrincipal(new GenericIdentity(user.Name, "Basic"), user.Rights);
        }
    }
}
