using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.PublicService
{
    [DataContract]
    public class AdvertismentResponse
    {
        /// <summary>
        /// Obraz reklamy w base64
        /// </summary>
        [DataMember]
        public string Image { get; set; }
    }
}
