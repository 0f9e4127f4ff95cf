/*
 * Response contract summarizing the user's account: login and phone, balance and minimum payment,
 * the reserved and in-use devices, a default map position, account data and flags on which vehicle
 * types may be rented.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class GetMyAccountResponse
    {
        /// <summary>
        /// The empty constructor leaves every reference member, ErrorInfo included, null.
        /// </summary>
        public GetMyAccountResponse()
        {
        }

        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Nullable, so a balance can be left out instead of sent as zero.
        /// </summary>
        [DataMember]
        public decimal? Ballance { get; set; }

        [DataMember]
        public decimal? MinimumPayment { get; set; }

        [DataMember]
        public DeviceDto ReservationDevice { get; set; }

        [DataMember]
        public DeviceDto UsingDevice { get; set; }

        /// <summary>
        /// Latitude and longitude are separate nullable doubles, so either may be absent.
        /// </summary>
        [DataMember]
        public double? LatDefaultPosition { get; set; }

        [DataMember]
        public double? LonDefaultPosition { get; set; }

        [DataMember]
        public bool UseGoogleMap { get; set; }

        [DataMember]
        public MyAccountData AccountData { get; set; }

        [DataMember]
        public bool PhoneNumberIsConfirmed { get; set; }

        [DataMember]
        public bool CanRentBikeAndKickScooter { get; set; }

        [DataMember]
        public string CantRentBikeAndKickScooterDesc { get; set; }

        [DataMember]
        public bool CanRentCarAndScooter { get; set; }
    }
}
