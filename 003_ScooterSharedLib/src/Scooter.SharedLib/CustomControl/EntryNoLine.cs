using Xamarin.Forms;

namespace Scooter.SharedLib.CustomControl
{
    // An Entry that the platform renderer draws without its underline.
    public class EntryNoLine : Entry
    {
    }
}
