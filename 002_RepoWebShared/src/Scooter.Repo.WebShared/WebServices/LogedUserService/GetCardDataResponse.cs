/*
 * Response contract describing the user's card: its number as a string and two flags telling
 * whether the card is in use and whether it is in verification.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class GetCardDataResponse
    {
        [DataMember]
        public string CardNumber { get; set; }

        [DataMember]
        public bool CardInUse { get; set; }

        [DataMember]
        public bool CardInVerification { get; set; }

        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }
    }
}
