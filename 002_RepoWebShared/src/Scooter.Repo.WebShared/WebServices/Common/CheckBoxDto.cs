/*
 * Serializable description of one checkbox: an Id, its Text, whether ticking it is required, and a
 * link given as Url with its UrlText.
 */
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class CheckBoxDto
    {
        [DataMember]
        public int Id{ get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public bool IsRequied { get; set; }

        [DataMember]
        public string UrlText { get; set; }
        [DataMember]
        public string Url { get; set; }
    }
}
