/*
 * Supplies image byte arrays to shared code through IImagesResource, with each method returning
 * one named entry from the generated AppResources class. That class creates its ResourceManager on
 * first use, caches it, and applies its optional Culture override to every lookup, so this service
 * keeps no state of its own.
 */
using AdminDormeLio.Resources;
using Scooter.SharedLib.Services.Interfaces;

namespace AdminDormeLio.Services
{
    public class ImagesResource : IImagesResource
    {
        public byte[] GetCircleImage()
        {
            return AppResources.clusterCircle;
        }
        public byte[] GetMapDriveImage()
        {
            return AppResources.MapDriveIcon;
        }
        public byte[] GetMapKickScooterImage()
        {
            return AppResources.MapKickScooterIcon;
        }
        public byte[] GetMapKickScooterImageSelect()
        {
            return AppResources.MapKickScooterIconSelect;
        }
        public byte[] GetMapOtherImage()
        {
            return AppResources.MapOtherIcon;
        }
        public byte[] GetMapOtherImageSelect()
        {
            return AppResources.MapOtherIconSelect;
        }
        public byte[] GetMapParkingImage()
        {
            return AppResources.MapParkingIcon;
        }
        public byte[] GetMapReservationImage()
        {
            return AppResources.MapReservationIcon;
        }
        public byte[] GetMapScooterImage()
        {
            return AppResources.MapScooterIcon;
        }
        public byte[] GetMapScooterImageSelect()
        {
            return AppResources.MapScooterIconSelect;
        }
        /// <summary>
        /// The method names spell Tuktuk while the resource keys use TukTuk; the keys must match
        /// the AppResources entries exactly.
        /// </summary>
        public byte[] GetMapTuktukImage()
        {
            return AppResources.MapTukTukIcon;
        }
        public byte[] GetMapTuktukImageSelect()
        {
            return AppResources.MapTukTukIconSelect;
        }
    }
}
