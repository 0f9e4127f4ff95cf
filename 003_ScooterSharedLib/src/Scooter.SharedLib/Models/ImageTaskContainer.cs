/*
 * Pairs a stream with a file path for one image.
 */
using System.IO;

namespace Scooter.SharedLib.Models
{
    public class ImageTaskContainer
    {
        public Stream Stream { get; set; }
        public string FilePath { get; set; }
    }
}
