/*
 * Request contract linking the logged-in user to Facebook by passing an AccessToken string.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class ConnectToFacebookRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string AccessToken { get; set; }
    }
}
