/*
 * Login request taking one UserEmailOrPhone string in place of separate email and phone fields,
 * plus a password hash, a SecretHash and a DeviceStruct.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.UserService
{
    [DataContract]
    public class LoginByEmailOrPhoneRequest
    {
        [DataMember]
        public string UserEmailOrPhone { get; set; }

        [DataMember]
        public string SecretHash { get; set; }

        [DataMember]
        public string UserPassHash { get; set; }

        [DataMember]
        public DeviceStruct DeviceStruct { get; set; }
    }
}
