/*
 * Adds nullable CostPerMinute to UserHistoryDto, serialized with its other members.
 */
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    public partial class UserHistoryDto
    {
        [DataMember]
        public decimal? CostPerMinute { get; set; }
    }
}
