/*
 * Login request by Google, carrying a SecretHash, a Google token and a DeviceStruct, with no
 * separate Google id.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.UserService
{
    [DataContract]
    public class LoginByGoogleRequest
    {
        [DataMember]
        public string SecretHash { get; set; }

        [DataMember]
        public string UserGoogleToken { get; set; }

        [DataMember]
        public Common.DeviceStruct DeviceStruct { get; set; }
    }
}
