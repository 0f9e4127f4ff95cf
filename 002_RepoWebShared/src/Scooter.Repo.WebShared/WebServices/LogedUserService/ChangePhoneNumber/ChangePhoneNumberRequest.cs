/*
 * Request contract carrying the logged-in user and the new phone number as a string.
 */
using System.Runtime.Serialization;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService.ChangePhoneNumber
{
    public class ChangePhoneNumberRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string NewPhoneNumber { get; set; }
    }
}
