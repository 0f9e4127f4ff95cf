/*
 * Request contract linking the logged-in user to a Google account through a UserGoogleId string.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class ConnectToGoogleRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string UserGoogleId { get; set; }
    }
}
