/*
 * Request and response shapes for the AdminGetUserInfo call. The request sends a Pesel string and
 * the admin's LogedUser identity, and the response returns an ErrorInfo and a list of UserDto.
 * Only [DataMember] properties are serialized.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    #region request / response
    [DataContract]
    public class AdminGetUsersInfoRequest
    {
        [DataMember]
        public String Pesel { get; set; }

        [DataMember]
        public LogedUser Identity { get; set; }
    }

    [DataContract]
    public class AdminGetUserInfoResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<UserDto> Users { get; set; }
    }
    #endregion
}
