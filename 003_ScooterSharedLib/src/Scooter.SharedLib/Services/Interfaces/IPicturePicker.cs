/*
 * Returns a picked image as a stream through an awaitable task, and raises an event that carries
 * an ImageTaskContainer through CallEvent.
 */
using Scooter.SharedLib.Models;
using System.IO;
using System.Threading.Tasks;

namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IPicturePicker
    {
        Task<Stream> GetImageStreamAsync();

        void CallEvent(ImageTaskContainer container);
    }
}
