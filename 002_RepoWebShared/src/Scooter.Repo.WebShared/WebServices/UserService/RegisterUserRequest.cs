/*
 * Registration request carrying a SecretHash, phone, email, DeviceStruct and the accepted
 * regulations as integer ids, in the same form as SaveConsentsRequest.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.UserService
{
    [DataContract]
    public class RegisterUserRequest
    {
        [DataMember]
        public string SecretHash { get; set; }

        [DataMember]
        public string UserPhoneNumber { get; set; }

        [DataMember]
        public string UserEmail { get; set; }

        /// <summary>
        /// Password and ConfirmPassword travel as two separate strings; nothing in this type
        /// compares them, so that is left to the receiver.
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string ConfirmPassword { get; set; }

        [DataMember]
        public DeviceStruct DeviceStruct { get; set; }

        [DataMember]
        public List<int> RegulationList { get; set; }
    }
}
