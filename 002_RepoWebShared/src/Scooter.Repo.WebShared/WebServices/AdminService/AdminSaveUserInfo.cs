/*
 * Request and response shapes for an admin saving a user's details. The request carries the admin
 * identity, the target UserId, name, phone, Pesel and document fields, two category flags and a
 * list of image strings. The response returns an ErrorInfo and a UserId.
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
    public class AdminSaveUserInfoRequest
    {
        [DataMember]
        public LogedUser Identity { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public String TelephoneNumber { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String LastName { get; set; }

        [DataMember]
        public String Pesel { get; set; }

        [DataMember]
        public String DocumentNumber { get; set; }

        [DataMember]
        public bool CategoryA { get; set; }

        [DataMember]
        public bool CategoryB { get; set; }

        /// <summary>
        /// A list of strings with no default value, so it is null unless assigned.
        /// </summary>
        [DataMember]
        public List<String> Images { get; set; }
    }

    [DataContract]
    public class AdminSaveUserInfoResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public int UserId { get; set; }
    }

    #endregion
}
