/*
 * Serializable record of one device use: device and log ids, start and optional end time,
 * distance, cost figures, package minutes, internal release and accept users with stamps, and the
 * user's contact details. The class is partial; the part in UserHistoryDtoExtend adds
 * CostPerMinute, and the DataContract here covers both parts. DistanceText is a formatted view
 * that is not serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public partial class UserHistoryDto
    {
        [DataMember]
        public int DeviceId { get; set; }

        [DataMember]
        public int DeviceUsingLogId { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// EndTime and the minute counts are nullable, so readers must handle null before computing
        /// durations.
        /// </summary>
        [DataMember]
        public DateTime? EndTime { get; set; }

        [DataMember]
        public decimal DistanceKm { get; set; }


        [DataMember]
        public string DeviceNumber { get; set; }

        [DataMember]
        public string RegisterNumber { get; set; }

        [DataMember]
        public int? DeviceType { get; set; }

        [DataMember]
        public decimal Cost { get; set; }

        [DataMember]
        public bool IsParking { get; set; }

        /// <summary>
        /// Formats DistanceKm with N0 under the current culture, rounding to no decimals and adding
        /// group separators, e.g. 1234.6 becomes "1,235 km" in en-US.
        /// </summary>
        [IgnoreDataMember]
        public string DistanceText => $"{DistanceKm.ToString("N0")} km";

        [DataMember]
        public decimal CostGross { get; set; }

        [DataMember]
        public decimal CostFromPricePackage { get; set; }

        [DataMember]
        public decimal ManualCostValue { get; set; }

        [DataMember]
        public string ReleaseInternalUser { get; set; }
        [DataMember]
        public DateTime? ReleaseInternalUserStamp { get; set; }
        [DataMember]
        public string AcceptInternalUser { get; set; }
        [DataMember]
        public DateTime? AcceptInternalUserStamp { get; set; }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public int? PackageMinutes { get; set; }

        [DataMember]
        public int? TotalMinutes { get; set; }

        [DataMember]
        public int? OverflowsMinutes { get; set; }


        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserDockNumber { get; set; }

        [DataMember]
        public string UserDockType { get; set; }

        [DataMember]
        public string UserPhoneNumber { get; set; }

        [DataMember]
        public bool IsService { get; set; }
    }
}
