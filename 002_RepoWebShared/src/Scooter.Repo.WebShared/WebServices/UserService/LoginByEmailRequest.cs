/*
 * Login request by email, carrying a SecretHash, the email, a password hash and a DeviceStruct.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.UserService
{
    [DataContract]
    public class LoginByEmailRequest
    { 
        [DataMember]
        public string SecretHash { get; set; }

        [DataMember]
        public string UserEmail { get; set; }

        [DataMember]
        public string UserPassHash { get; set; }

        [DataMember]
        public Common.DeviceStruct DeviceStruct { get; set; }
    }
}
