namespace Scooter.SharedLib.Models.Tabs
{
    public class LoginModel
    {
        public string EmailOrPhone { get; set; }
        public string Password { get; set; }
    }
}
