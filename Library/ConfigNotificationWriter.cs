/*
 * Writes one config note's name and value as a string value under the Config subkey of the
 * program's user registry key.
 */
namespace Notifications;

using Microsoft.Win32;

public class ConfigNotificationWriter
{
    private readonly ConfigNotification _note;

    public ConfigNotificationWriter(ConfigNotification note)
    {
        _note = note;
    }

    public void Save()
    {
        using var key = Registry.CurrentUser.CreateSubKey(DisableNotifications.Key + @"\Config");
        key.SetValue(_note.Name(), _note.Value());
    }
}
