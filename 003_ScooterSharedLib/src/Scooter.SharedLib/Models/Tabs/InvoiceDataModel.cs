namespace Scooter.SharedLib.Models.Tabs
{
    public class InvoiceDataModel
    {
        public string NIP { get; set; }
        public string CompanyName { get; set; }
        public string City { get; set; }
        public string StreetName { get; set; }
        public string HouseNumber { get; set; }
        public string FlatNumber { get; set; }
    }
}
