/*
 * Supplies marker images as byte arrays. Each of the four vehicle kinds (scooter, kick scooter,
 * tuktuk and other) has a normal method and a Select method. Reservation, drive and parking each
 * have a single marker.
 */
namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IImagesResource
    {
        byte[] GetCircleImage();
        byte[] GetMapScooterImage();
        byte[] GetMapKickScooterImage();
        byte[] GetMapTuktukImage();
        byte[] GetMapOtherImage();
        byte[] GetMapScooterImageSelect();
        byte[] GetMapKickScooterImageSelect();
        byte[] GetMapTuktukImageSelect();
        byte[] GetMapOtherImageSelect();
        byte[] GetMapReservationImage();
        byte[] GetMapDriveImage();
        byte[] GetMapParkingImage();
    }
}
