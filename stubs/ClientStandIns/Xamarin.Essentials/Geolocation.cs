// Stand-in for Xamarin.Essentials (not served here): the device's GPS. It reports the location the host set
// with SetLocation (a test, or the start), else none (null); or fails as the host set with SetFailure (location
// turned off, permission denied).
using System;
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

        private static Exception _failure;

        public static void SetLocation(Location location) => _location = location;

        public static void SetFailure(Exception failure) => _failure = failure;

        public static Task<Location> GetLocationAsync() => _failure != null ? Task.FromException<Location>(_failure) : Task.FromResult(Copy());

        public static Task<Location> GetLastKnownLocationAsync() => _failure != null ? Task.FromException<Location>(_failure) : Task.FromResult(Copy());

        private static Location Copy()
        {
            var location = _location;
            return location == null ? null : new Location(location.Latitude, location.Longitude);
        }
    }
}
