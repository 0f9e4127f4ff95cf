namespace Scooter.SharedLib.Models
{
    public class UserIdentityToStore
    {
        public int UserId { get; set; }
        public string UserToken { get; set; }
    }
}
