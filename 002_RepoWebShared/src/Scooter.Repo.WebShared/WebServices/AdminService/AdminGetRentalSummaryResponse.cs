/*
 * Reply carrying a per-minute price plus package and tour lists alongside ErrorInfo, which stays
 * null until set.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    [DataContract]
    public class AdminGetRentalSummaryResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        /// <summary>
        /// A non-nullable decimal, so an unset price arrives as 0 and cannot be told apart from a
        /// real zero.
        /// </summary>
        [DataMember]
        public decimal PricePerMinute { get; set; }

        [DataMember]
        public List<PackageDto> PackageList { get; set; }

        [DataMember]
        public List<TourDto> TourList { get; set; }
    }
}
