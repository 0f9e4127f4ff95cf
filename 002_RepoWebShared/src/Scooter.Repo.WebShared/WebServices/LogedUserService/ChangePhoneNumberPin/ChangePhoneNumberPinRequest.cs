/*
 * Request contract carrying the logged-in user and a Pin string for changing the phone number.
 */
using System.Runtime.Serialization;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService.ChangePhoneNumberPin
{
    public class ChangePhoneNumberPinRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string Pin { get; set; }
    }
}
