namespace Notifications;

using System.Linq;

/// <summary>
/// The stored notes less those the user excluded, and none while notifications are disabled.
/// </summary>
public class NotificationsToDisplay : Notis
{
    public NotificationsToDisplay()
        : base(DisableNotifications.State == DisableNotifications.States.Disabled
            ? Enumerable.Empty<Notification>()
            : Forum_Notis_mem.Get().Where(note => !ExcludedNotifications.Contains(note.ID())))
    {
    }
}
