/*
 * Serializable subscription offer: id, name, ExpireAfterDays, gross price, description,
 * free-minute and discount figures, service point and partner names, device count and weekend or
 * working-day limits. Two read-only flags derived from the minute figures lack DataMember and are
 * not serialized.
 */
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class SubscriptionTypeDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int ExpireAfterDays { get; set; }

        [DataMember]
        public decimal GrossPrice { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int FreeMinutesPerDay { get; set; }

        [DataMember]
        public int DiscountAfterFreeMinutes { get; set; }

        [DataMember]
        public string ServicePointName { get; set; }

        [DataMember]
        public string PartnerName { get; set; }

        [DataMember]
        public int DeviceCount { get; set; }

        [DataMember]
        public bool OnlyWeekend { get; set; }

        [DataMember]
        public bool OnlyWorkingDays { get; set; }

        /// <summary>
        /// True only when FreeMinutesPerDay is above zero, e.g. 30 gives true while 0 or a negative
        /// value gives false.
        /// </summary>
        public bool IsFreeMinutesPerDay
        {
            get
            {
                if (FreeMinutesPerDay > 0)
                {
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// Same test for DiscountAfterFreeMinutes: only a positive value counts.
        /// </summary>
        public bool IsDiscountAfterFreeMinutes
        {
            get
            {
                if (DiscountAfterFreeMinutes > 0)
                {
                    return true;
                }
                else return false;
            }
        }
    }
}
