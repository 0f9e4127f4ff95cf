// Stand-in for Xamarin.Essentials (not served here): the launcher, which hands a URI or a file to another app.
// Here no other app exists: each request is recorded in Opened, which the host (a test) reads.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static List<object> Opened { get; } = new List<object>();

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri) => Record(uri);

        public static Task OpenAsync(OpenFileRequest request)
        {
            ExperimentalFeatures.VerifyEnabled(ExperimentalFeatures.OpenFileRequest);
            return Record(request);
        }

        private static Task Record(object request)
        {
            lock (Opened) Opened.Add(request);
            return Task.CompletedTask;
        }
    }

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public static class ExperimentalFeatures
    {
        public const string OpenFileRequest = "OpenFileRequest_Experimental";

        private static readonly HashSet<string> Enabled = new HashSet<string>();

        public static void Enable(params string[] featureNames)
        {
            lock (Enabled) Enabled.UnionWith(featureNames);
        }

        internal static void VerifyEnabled(string featureName)
        {
            lock (Enabled)
                if (!Enabled.Contains(featureName))
                    throw new FeatureNotEnabledException($"{featureName} is experimental: call ExperimentalFeatures.Enable(\"{featureName}\") first.");
        }
    }

    public static class FileSystem
    {
        // The app's cache folder: one under the temporary folder, created when asked for.
        public static string CacheDirectory => System.IO.Directory.CreateDirectory(
            System.IO.Path.Combine(System.IO.Path.GetTempPath(), "XamarinEssentials.Cache")).FullName;
    }

    public class FeatureNotSupportedException : NotSupportedException { }

    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException(string message) : base(message) { }
    }

    public class PermissionException : UnauthorizedAccessException { }

    public enum PermissionStatus { Unknown, Denied, Granted }
}
