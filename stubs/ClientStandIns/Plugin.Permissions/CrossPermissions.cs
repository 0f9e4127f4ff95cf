// Stand-in for Plugin.Permissions (not served here): the device's permission dialogs. Every permission reports,
// and a request answers, the Status the host set: granted unless the host (a test) says otherwise; a request takes the
// user's Answer to the dialog instead when the host set one.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();
    }

    public class PermissionsImplementation
    {
        public PermissionStatus Status { get; set; } = PermissionStatus.Granted;

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) => Task.FromResult(Status);

        // Host side: what the user answers in the next permission dialog; the answer becomes the Status.
        public PermissionStatus? Answer { get; set; }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            (Status, Answer) = (Answer ?? Status, null);
            return Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => Status));
        }
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Unknown, Camera }

    public enum PermissionStatus { Unknown, Denied, Granted }
}
