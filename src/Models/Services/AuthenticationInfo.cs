/*
 * Login request body: a user name and password to check.
 */
namespace PELSALIA.Framework.Models.Services
{
    public class AuthenticationInfo
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
