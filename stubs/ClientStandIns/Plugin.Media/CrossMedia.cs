// Stand-in for Plugin.Media (not served here): the camera and the photo gallery, devices. They give the photo file
// the host set (CameraPhoto, GalleryPhoto: a path), or none (null) as when the user cancels.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation
    {
        public string CameraPhoto { get; set; }
        public string GalleryPhoto { get; set; }

        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(Give(CameraPhoto));

        public Task<MediaFile> PickPhotoAsync() => Task.FromResult(Give(GalleryPhoto));

        private static MediaFile Give(string path) => path == null ? null : new MediaFile(path);
    }
}

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions { }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);
    }
}
