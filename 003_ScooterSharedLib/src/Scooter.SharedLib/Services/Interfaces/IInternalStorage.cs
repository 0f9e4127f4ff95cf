/*
 * Reads and writes text files by file name, and WriteFile's append flag defaults to false.
 */
namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IInternalStorage
    {
        void WriteFile(string fileName, string stringToWrite, bool append = false);
        string ReadFile(string fileName);
    }
}
