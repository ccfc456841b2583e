namespace Notifications;

using Microsoft.Win32;

/// <summary>
/// The IDs of the notes the user excluded, kept across runs as value names of one key.
/// </summary>
public static class ExcludedNotifications
{
    private const string Key = DisableNotifications.Key + @"\Excluded";

    public static void Add(RegistredNotification note)
    {
        using var key = Registry.CurrentUser.CreateSubKey(Key);
        key.SetValue(note.ID, "");
    }

    internal static bool Contains(string id)
    {
        using var key = Registry.CurrentUser.OpenSubKey(Key);
        return key?.GetValue(id) != null;
    }
}
