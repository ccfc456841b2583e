/*
 * Saves config notes: Display skips every other note type, and Run feeds it each note from
 * Forum_Notis_mem.
 */
namespace WinNotifications;

using System;
using System.Diagnostics;
using Notifications;

public class ConfigNotificator : INotificator
{
    public void Display(Notification note)
    {
        if (note is not ConfigNotification config)
            return;

        try
        {
            new ConfigNotificationWriter(config).Save();
        }
        catch (SystemException e)
        {
            Debug.WriteLine("Error in ConfigNotificator.Display: " + e.Message);
        }
    }

    internal void Run()
    {
        foreach (var note in Forum_Notis_mem.Get())
            Display(note);
    }
}
