using AdminDormeLio.Linux;
using Scooter.SharedLib.Services.Interfaces;
using SkiaSharp;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xamarin.Forms;

[assembly: Dependency(typeof(Login))]
[assembly: Dependency(typeof(InternalStorage))]
[assembly: Dependency(typeof(Localize))]
[assembly: Dependency(typeof(MediaService))]
[assembly: Dependency(typeof(OperatingSystemVersionProvider))]

namespace AdminDormeLio.Linux
{
    public class Login : ILogin
    {
        // The key of the remembered login: made at random on first use and kept in the app's data folder, readable by its
        // user only, as the phone keeps it in the app's private storage; no key in the app's code reads what it stores.
        private static string KeyPath => Path.Combine(InternalStorage.Folder, "login.key");

        private static byte[] Key
        {
            get
            {
                if (!File.Exists(KeyPath))
                {
                    Directory.CreateDirectory(InternalStorage.Folder);
                    using var file = new FileStream(KeyPath, new FileStreamOptions { Mode = FileMode.CreateNew, Access = FileAccess.Write, UnixCreateMode = UnixFileMode.UserRead | UnixFileMode.UserWrite });
                    file.Write(RandomNumberGenerator.GetBytes(32));
                }
                return File.ReadAllBytes(KeyPath);
            }
        }

        // A login remembered before the install had its key was stored under this former key: it is still read with it,
        // and stored anew under the install's key at the next login that remembers it.
        private static readonly byte[] FormerKey = SHA256.HashData(Encoding.UTF8.GetBytes("AdminDormeLio.RememberedLogin"));

        public string GetMd5(string password)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(password ?? string.Empty))).ToLowerInvariant();
        }

        public string Crypt(string text)
        {
            using var aes = Aes.Create();
            aes.Key = Key;
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text ?? string.Empty), aes.IV);
            var result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return Convert.ToBase64String(result);
        }

        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var data = Convert.FromBase64String(text);
            using var aes = Aes.Create();
            aes.Key = File.Exists(KeyPath) ? Key : FormerKey;
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
        }
    }

    public class InternalStorage : IInternalStorage
    {
        internal static string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "AdminDormeLio");

        public void WriteFile(string fileName, string stringToWrite, bool append = false)
        {
            Directory.CreateDirectory(Folder);
            if (append)
                File.AppendAllText(Path.Combine(Folder, fileName), stringToWrite);
            else
                File.WriteAllText(Path.Combine(Folder, fileName), stringToWrite);
        }

        public string ReadFile(string fileName)
        {
            var path = Path.Combine(Folder, fileName);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }

    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return CultureInfo.CurrentUICulture;
        }

        public void SetLocale(CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        public void OpenSettings()
        {
        }
    }

    public class MediaService : IMediaService
    {
        public byte[] ResizeImage(byte[] imageData, float width, float height)
        {
            using var original = SKBitmap.Decode(imageData);
            var scale = Math.Min(width / original.Width, height / original.Height);
            var info = new SKImageInfo(Math.Max(1, (int)(original.Width * scale)), Math.Max(1, (int)(original.Height * scale)));
            using var resized = original.Resize(info, new SKSamplingOptions(SKFilterMode.Linear));
            using var image = SKImage.FromBitmap(resized);
            return image.Encode(SKEncodedImageFormat.Jpeg, 90).ToArray();
        }
    }

    public class OperatingSystemVersionProvider : IOperatingSystemVersionProvider
    {
        public string GetOperatingSystemVersionString()
        {
            return RuntimeInformation.OSDescription;
        }
    }
}
