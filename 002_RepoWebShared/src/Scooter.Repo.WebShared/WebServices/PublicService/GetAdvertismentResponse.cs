/*
 * Response contract wrapping an AdvertismentResponse object together with ErrorInfo.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.PublicService
{
    [DataContract]
    public class GetAdvertismentResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public AdvertismentResponse AdvertismentResponse { get; set; }
    }
}
