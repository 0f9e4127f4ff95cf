/*
 * Groups the login string transforms: a password method named GetMd5, and Crypt and Decrypt.
 */
namespace Scooter.SharedLib.Services.Interfaces
{
    public interface ILogin
    {
        string GetMd5(string password);
        string Crypt(string text);
        string Decrypt(string text);
    }
}
