/*
 * Lets the map page receive a new current position as a Xamarin.Essentials Location.
 */
using Xamarin.Essentials;

namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IMapPage
    {
         void NewCurrentPosition(Location Position);
    }
}
