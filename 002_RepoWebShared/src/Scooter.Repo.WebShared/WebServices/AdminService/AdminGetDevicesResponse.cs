/*
 * Reply to the device-list request: ErrorInfo for the outcome and Devices as list items; neither
 * is preset, so both are null until assigned.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    [DataContract]
    public class AdminGetDevicesResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<DeviceListItemInfoDto> Devices { get; set; }
    }
}
