/*
 * Groups a user id, token and system name for an admin identity.
 */
namespace Scooter.SharedLib.Models
{
    public class AdminIdentityToStore
    {
        public int UserId { get; set; }
        public string UserToken { get; set; }
        public string System { get; set; }
    }
}
