namespace Scooter.SharedLib.Services.Interfaces
{
    public interface ILogin
    {
        string GetMd5(string passord);
        string Crypt(string text);
        string Decrypt(string text);
    }
}
