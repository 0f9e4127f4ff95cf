/*
 * Response contract returning the user's invoice details: NIP, company name and an address split
 * into city, street, house and flat number, all strings; the members match SaveInvoiceDataRequest
 * one for one.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class GetInvoiceDataResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public string NIP { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string HouseNumber { get; set; }

        [DataMember]
        public string FlatNumber { get; set; }
    }
}
