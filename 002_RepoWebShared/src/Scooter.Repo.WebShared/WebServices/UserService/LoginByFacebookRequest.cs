/*
 * Login request by Facebook, carrying a SecretHash, an access token, the Facebook id and a
 * DeviceStruct.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.UserService
{
    [DataContract]
    public class LoginByFacebookRequest
    {
        [DataMember]
        public string SecretHash { get; set; }

        [DataMember]
        public string FacebookAccesToken { get; set; }

        [DataMember]
        public string FacebookId { get; set; }

        [DataMember]
        public Common.DeviceStruct DeviceStruct { get; set; }
    }
}
