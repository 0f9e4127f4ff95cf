/*
 * Reports the device's operating system version as a string.
 */
namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IOperatingSystemVersionProvider
    {
        string GetOperatingSystemVersionString();
    }
}
