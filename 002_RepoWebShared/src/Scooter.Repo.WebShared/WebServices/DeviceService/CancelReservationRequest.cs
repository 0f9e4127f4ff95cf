/*
 * Request contract naming the logged-in user and the integer id of the device whose reservation is
 * to be cancelled.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService
{
    [DataContract]
    public class CancelReservationRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int DeviceId { get; set; }
    }
}
