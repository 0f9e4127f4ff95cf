/*
 * Request contract for admin login, sending an email, a password hash, a secret hash and a
 * DeviceStruct. Unlike the other admin requests here, it has no LogedUser Identity member.
 */
using System;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    #region request / response
    [DataContract]
    public class LoginByAdminRequest
    {
        [DataMember]
        public String SecretHash { get; set; }

        [DataMember]
        public String UserEmail { get; set; }

        [DataMember]
        public String UserPassHash { get; set; }

        [DataMember]
        public DeviceStruct DeviceStruct { get; set; }
    }
    #endregion
}
