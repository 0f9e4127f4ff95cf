/*
 * Caller identity sent inside requests: a numeric UserId, a token, a hash string and a language
 * key, all serialized as plain members.
 */
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class LogedUser
    {

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string UserToken { get; set; }

        [DataMember]
        public string SecretHash { get; set; }

        [DataMember]
        public string LanguageKey { get; set; }
    }
}
