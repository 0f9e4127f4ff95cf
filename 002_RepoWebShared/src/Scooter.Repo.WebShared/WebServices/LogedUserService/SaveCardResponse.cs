/*
 * Response contract after saving a card, returning ErrorInfo, the card number string and a Link
 * string.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class SaveCardResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public string CardNumber { get; set; }

        [DataMember]
        public string Link { get; set; }
    }
}
