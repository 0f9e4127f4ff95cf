/*
 * Serializable account summary: login, phone, balance figures, reserved and in-use devices, an
 * optional default position, a UseGoogleMap flag and nested MyAccountData. DefaultPoint and Name
 * lack DataMember and are not serialized.
 */
using Mapsui.Geometries;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class MyAccount
    {
        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public decimal Ballance { get; set; }

        [DataMember]
        public decimal MinimumPayment { get; set; }

        [DataMember]
        public DeviceDto ReservationDevice { get; set; }

        [DataMember]
        public DeviceDto UsingDevice { get; set; }

        [DataMember]
        public double? LatDefaultPosition { get; set; }

        [DataMember]
        public double? LonDefaultPosition { get; set; }
        [DataMember]
        public bool UseGoogleMap { get; set; }

        [DataMember]
        public bool PhoneNumberIsConfirmed { get; set; }

        [DataMember]
        public MyAccountData AccountData { get; set; }


        /// <summary>
        /// Builds a Mapsui Point with latitude as the first argument and longitude as the second,
        /// only when both are set; e.g. Lat 52.2 with Lon null returns null.
        /// </summary>
        public Point DefaultPoint
        {
            get
            {
                if (LatDefaultPosition.HasValue && LonDefaultPosition.HasValue)
                {
                    return new Point(LatDefaultPosition.Value, LonDefaultPosition.Value);
                }
                else
                {
                    return null;
                }
            }
        }

        public string Name => Login;
    }
}
