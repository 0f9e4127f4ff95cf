/*
 * Request contract adding a note about a device: the user, a text description, a picture sent as a
 * string, and the device number as a string rather than an int id.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class AddDeviceNoteRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Picture { get; set; }

        [DataMember]
        public string DeviceNumber { get; set; }
    }
}
