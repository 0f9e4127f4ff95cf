using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice
{
    /// <summary>
    /// The flags and the dirt scale are not validated here, and VehicleIsDirty accepts any int.
    /// </summary>
    [DataContract]
    public class LockDeviceRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }
        /// <summary>
        /// Non-nullable, so an omitted id arrives as 0.
        /// </summary>
        [DataMember]
        public int DeviceId { get; set; }

        /// <summary>
        /// Czy odkładasz hełm w zestawie ?
        /// </summary>
        [DataMember]
        public bool PutDownHelmet { get; set; }

        /// <summary>
        /// Czy pojazds ziemi jest uszkodzony ?
        /// </summary>
        [DataMember]
        public bool VehicleIsDamaged { get; set; }

        /// <summary>
        /// Czystość pojazdu 0-nie 10-kompletnie brudny
        /// </summary>
        [DataMember]
        public int VehicleIsDirty { get; set; }
    }
}
