/*
 * Gets and sets the culture as a CultureInfo, and opens the platform's settings.
 */
using System.Globalization;

namespace Scooter.SharedLib.Services.Interfaces
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);

        void OpenSettings();
    }
}
