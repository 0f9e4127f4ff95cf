/*
 * Holds login credentials: an email-or-phone identifier and its password.
 */
namespace Scooter.SharedLib.Models
{
    public class PermissionLoginToStoreModel
    {
        public string EmailOrPhone { get; set; }
        public string Password { get; set; }
    }
}
