/*
 * Full serializable snapshot of one device: identity numbers, position and Range, reservation and
 * current use, user, client and partner ids, the price set, and the latest frame time and engine
 * state.
 */
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class DeviceDto
    {
        [DataMember]
        public bool IsParkingMode { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string RegisterNumber { get; set; }

        [DataMember]
        public string DeviceNumber { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public PositionDto Position { get; set; }

        [DataMember]
        public decimal Range { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the sender's UTC offset, unlike DeviceUsingDto.ReservationTo, which
        /// is a plain DateTime; code copying between the two must convert.
        /// </summary>
        [DataMember]
        public DateTimeOffset? ReservationTo { get; set; }

        [DataMember]
        public bool IsActualUsing { get; set; }

        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// These nullable ids may be null, so readers check HasValue before using them.
        /// </summary>
        [DataMember]
        public int? ReservationUserId { get; set; }

        [DataMember]
        public int? UsingUserId { get; set; }

        [DataMember]
        public int? DeviceTypeId { get; set; }

        [DataMember]
        public string DeviceRefId { get; set; }

        [DataMember]
        public int? ClientId { get; set; }

        /// <summary>
        /// The five prices are non-nullable decimals, so an unset price arrives as 0 rather than
        /// null; DeviceUsingDto uses nullable prices instead.
        /// </summary>
        [DataMember]
        public decimal PricePerMinute { get; set; }

        [DataMember]
        public decimal PricePerMinuteParking { get; set; }

        [DataMember]
        public decimal PricePerDay { get; set; }

        [DataMember]
        public decimal PriceMinimumRide { get; set; }

        [DataMember]
        public decimal PriceMinimumParking { get; set; }

        [DataMember]
        public int? PartnerId { get; set; }
        [DataMember]
        public DateTime? LastFrameStamp { get; set; }
        [DataMember]
        public bool EngineIsOn { get; set; }
    }
}
