// Stands in for the Plugin.Permissions package (CrossPermissions.Current, permission types and statuses).
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown,
        Calendar,
        Camera,
        Location,
        LocationAlways,
        LocationWhenInUse,
        Microphone,
        Storage
    }

    public enum PermissionStatus
    {
        Denied,
        Disabled,
        Granted,
        Restricted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new();
        Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new();
        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);
    }
}

namespace Plugin.Permissions
{
    public abstract class BasePermission
    {
        protected BasePermission(Permission permission) => Permission = permission;

        public Permission Permission { get; }
    }

    public class CalendarPermission : BasePermission { public CalendarPermission() : base(Permission.Calendar) { } }
    public class CameraPermission : BasePermission { public CameraPermission() : base(Permission.Camera) { } }
    public class LocationPermission : BasePermission { public LocationPermission() : base(Permission.Location) { } }
    public class LocationAlwaysPermission : BasePermission { public LocationAlwaysPermission() : base(Permission.LocationAlways) { } }
    public class LocationWhenInUsePermission : BasePermission { public LocationWhenInUsePermission() : base(Permission.LocationWhenInUse) { } }
    public class MicrophonePermission : BasePermission { public MicrophonePermission() : base(Permission.Microphone) { } }
    public class StoragePermission : BasePermission { public StoragePermission() : base(Permission.Storage) { } }

    public static class CrossPermissions
    {
        public static IPermissions Current { get; set; } = new PermissionsImplementation();
    }

    /// <summary>
    /// A status table per permission; a permission not in the table is one the user has granted.
    /// </summary>
    public class PermissionsImplementation : IPermissions
    {
        public Dictionary<Permission, PermissionStatus> Statuses { get; } = new Dictionary<Permission, PermissionStatus>();

        PermissionStatus StatusOf(Permission permission)
        {
            lock (Statuses)
                return Statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Granted;
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new() => Task.FromResult(StatusOf(new T().Permission));

        /// <summary>
        /// Shows no dialog and changes nothing. The status from the table comes back as it is, so a
        /// Denied permission stays Denied and a permission not in the table is Granted without
        /// asking.
        /// </summary>
        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new() => CheckPermissionStatusAsync<T>();

        /// <summary>
        /// True only when the table says Denied, whereas the package asks the platform.
        /// </summary>
        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) => Task.FromResult(StatusOf(permission) == PermissionStatus.Denied);
    }
}
