// Stand-in for Xamarin.Essentials (not served here): the device's GPS. It reports the location the host set
// with SetLocation (a test, or the start), else none (null).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location() { }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public static class Geolocation
    {
        private static Location _location;

        public static void SetLocation(Location location) => _location = location;

        public static Task<Location> GetLocationAsync() => Task.FromResult(Copy());

        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Copy());

        private static Location Copy()
        {
            var location = _location;
            return location == null ? null : new Location(location.Latitude, location.Longitude);
        }
    }
}
