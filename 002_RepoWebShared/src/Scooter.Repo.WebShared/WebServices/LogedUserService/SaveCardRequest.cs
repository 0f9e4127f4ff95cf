/*
 * Request contract submitting card details for the logged-in user: number and CVV code as strings,
 * expiry month and year as two separate integers.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class SaveCardRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string CardNumber { get; set; }

        [DataMember]
        public int CardExpireMonth { get; set; }

        [DataMember]
        public int CardExpireYear { get; set; }

        [DataMember]
        public string CardCVVCode { get; set; }
    }
}
