/*
 * Describes the calling client device: name, IP, OS, info text and app version, for serialization.
 */
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class DeviceStruct
    {
        /// <summary>
        /// Sets only OS and info; the other three strings stay null until assigned.
        /// </summary>
        public DeviceStruct(string deviceOs, string deviceInfo)
        {
            DeviceOs = deviceOs;
            DeviceInfo = deviceInfo;
        }

        [DataMember]
        public string DeviceName { get; set; }

        [DataMember]
        public string DeviceIp { get; set; }

        [DataMember]
        public string DeviceOs { get; set; }

        [DataMember]
        public string DeviceInfo { get; set; }

        [DataMember]
        public string AppVersion { get; set; }
    }
}
