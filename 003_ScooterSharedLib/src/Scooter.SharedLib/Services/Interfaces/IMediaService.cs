/*
 * Resizes an image held as a byte array to a given float width and height.
 */
namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IMediaService
    {
        byte[] ResizeImage(byte[] imageData, float width, float height);
    }
}
