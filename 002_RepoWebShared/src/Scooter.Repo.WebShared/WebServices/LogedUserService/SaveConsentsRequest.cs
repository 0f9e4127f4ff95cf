/*
 * Request contract saving consents, sending the accepted regulations as a list of integer ids for
 * the logged-in user.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class SaveConsentsRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public List<int> RegulationList { get; set; }
    }
}
