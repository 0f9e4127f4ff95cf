/*
 * Serializable view of one device: identity numbers, use mode, three nullable prices, position,
 * Range, reservation end and start-of-use times, type id and engine state.
 */
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class DeviceUsingDto
    {
        /// <summary>
        /// Every property keeps its default, so strings, prices and timestamps start null and Range
        /// starts at 0.
        /// </summary>
        public DeviceUsingDto()
        {
        }


        [DataMember]
        public string UsingMode { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string RegisterNumber { get; set; }

        [DataMember]
        public string DeviceNumber { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public decimal? PricePerMinuteRide { get; set; }
        [DataMember]
        public decimal? PricePerMinuteParking { get; set; }

        [DataMember]
        public decimal? PricePerMinuteMaxPerDay { get; set; }

        [DataMember]
        public PositionDto Position { get; set; }

        [DataMember]
        public decimal Range { get; set; }

        /// <summary>
        /// Plain DateTime here, while DeviceDto uses DateTimeOffset for its ReservationTo, so
        /// values copied across need converting.
        /// </summary>
        [DataMember]
        public DateTime? ReservationTo { get; set; }

        [DataMember]
        public DateTime? StartUsingStamp { get; set; }

        [DataMember]
        public int? DeviceTypeId { get; set; }

        [DataMember]
        public bool EngineIsOn { get; set; }
    }
}
