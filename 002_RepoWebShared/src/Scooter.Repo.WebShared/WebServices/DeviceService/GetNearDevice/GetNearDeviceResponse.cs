/*
 * Reply listing nearby devices as DeviceUsingDto items.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetNearDevice
{
    [DataContract]
    public class GetNearDeviceResponse
    {
        /// <summary>
        /// Presets ErrorInfo so handlers can set its flags without a null check; the device list
        /// still starts null.
        /// </summary>
        public GetNearDeviceResponse()
        {
            ErrorInfo = new ErrorInfo();
        }
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<DeviceUsingDto> DevicesUsingDto { get; set; }
    }
}
