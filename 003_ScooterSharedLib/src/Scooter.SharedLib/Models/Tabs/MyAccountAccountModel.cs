namespace Scooter.SharedLib.Models.Tabs
{
    public class MyAccountAccountModel
    {
        public string PhoneNumber;
        public string Pin;
        public bool PhoneNumberIsVerificated;
        public string FirstName;
        public string LastName;
        public string PostCode;
        public string City;
        public string StreetName;
        public string HouseNumber;
        public string FlatNumber;
        public string Pesel;
        public bool AccountIsConfirmed;
    }
}
