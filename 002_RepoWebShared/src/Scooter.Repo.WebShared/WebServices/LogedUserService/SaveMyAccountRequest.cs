/*
 * Request contract sending a MyAccountData object, the same type GetMyAccountResponse returns, for
 * the logged-in user.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class SaveMyAccountRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public MyAccountData AccountData { get; set; }
    }
}
