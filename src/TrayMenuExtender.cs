/*
 * Adds three items to the notification icon's context menu and handles their clicks. Disable-this
 * excludes the note whose ID is in the menu's Tag. Disable-all stores the disabled state and exits
 * through GUI.SetDisabled. Pin stops the timers in the menu's container.
 */
namespace WinNotifications;

using System;
using System.Linq;
using System.Windows.Forms;
using Notifications;

public static class TrayMenuExtender
{
    /// <summary>
    /// The items appear in the order added: disable this, disable all, pin.
    /// </summary>
    public static void InitAgentItems(this ContextMenuStrip menu) {
        menu.AddDisableThis();
        menu.AddDisableAll();
        menu.AddPinThis();
    }

    private static void AddDisableThis(this ContextMenuStrip menu) {
        var item = new ToolStripMenuItem();
        item.Text = Txt.Get("IDS_DisableNotification");
        item.Click += onClickDisable;

        menu.Items.Add(item);
    }

    private static void AddDisableAll(this ContextMenuStrip menu) {
        var item = new ToolStripMenuItem();
        item.Text = Txt.Get("IDS_DisableAllNotifications");
        item.Click += onClickDisableAll;

        menu.Items.Add(item);
    }

    private static void AddPinThis(this ContextMenuStrip menu) {
        var item = new ToolStripMenuItem();
        item.Text = Txt.Get("IDS_PinNotification");
        item.Click += onClickPin;

        menu.Items.Add(item);
    }

    private static void onClickDisable(object? sender, EventArgs e) {
        var item = sender as ToolStripMenuItem;
        // The owner is the menu itself, whose Tag holds the ID of the note shown last.
        var menu = item.Owner;

        // IcoNotificator.Display sets this Tag to the shown note's ID, and that ID is registered
        // as excluded.
        ExcludedNotifications.Add(new RegistredNotification(menu.Tag.ToString()));
    }

    private static void onClickDisableAll(object? sender, EventArgs e) {
        GUI.SetDisabled();
    }

    private static void onClickPin(object? sender, EventArgs e) {
        var item = sender as ToolStripMenuItem;
        // The menu and the form's timer share the form's components container. With the timer
        // stopped, the shown note keeps its icon, tooltip and menu in the tray.
        foreach (var timer in item.Owner.Container.Components.OfType<Timer>())
            timer.Stop();
    }
}
