/*
 * Compact device-list row; Range is a string here, unlike the decimal in DeviceDto, so it must be
 * formatted before assignment.
 */
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class DeviceListItemInfoDto
    {
        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string Range { get; set; }

        [DataMember]
        public bool IsRented { get; set; }

        [DataMember]
        public DateTime? IsRentedTo { get; set; }

        [DataMember]
        public int? TypeId { get; set; }
    }
}
