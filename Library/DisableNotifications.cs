namespace Notifications;

using Microsoft.Win32;

/// <summary>
/// Whether notifications are shown, kept across runs. Enabled when nothing is stored.
/// </summary>
public static class DisableNotifications
{
    internal const string Key = @"Software\WinNotifications";

    public enum States
    {
        Enabled,
        Disabled,
    }

    public static States State
    {
        get
        {
            using var key = Registry.CurrentUser.OpenSubKey(Key);
            return key?.GetValue("State") as string == nameof(States.Disabled) ? States.Disabled : States.Enabled;
        }
        set
        {
            using var key = Registry.CurrentUser.CreateSubKey(Key);
            key.SetValue("State", value.ToString());
        }
    }
}
