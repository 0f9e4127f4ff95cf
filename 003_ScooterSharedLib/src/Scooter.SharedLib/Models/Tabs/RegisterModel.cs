namespace Scooter.SharedLib.Models.Tabs
{
    public class RegisterModel
    {
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
    }
}
