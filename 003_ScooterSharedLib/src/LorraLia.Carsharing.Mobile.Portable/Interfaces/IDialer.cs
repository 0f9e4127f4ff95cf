/*
 * Abstracts phone dialing: Dial takes the number as a string and returns a bool result.
 */
namespace LorraLia.Carsharing.Mobile.Portable.Interfaces
{
    public interface IDialer
    {
        bool Dial(string number);
    }
}
