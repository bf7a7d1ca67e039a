/*
 * Notification data key that names the physician user name field.
 */
namespace Velteno.Utils
{
    public static class NOTIFICATIONS_KEY
    {
        public const string PHYSICIAN = "PhysicianUserName";
    }
}
