/*
 * Tests the tray balloon: the 3-second timer steps through the notes in the current culture's
 * language, the tooltip is shortened, and the note's menu excludes, disables or pins.
 */
namespace WinNotifications.Tests;

using System.Windows.Forms;
using System.Xml.Linq;
using Notifications;
using Xunit;

public class TrayTests : GuiTest
{
    [Fact]
    public void Timer_ShowsTheCultureLanguageNotesInTurnSkipsConfigAndLicenseAndHidesAfterTheLast()
    {
        var gui = Open(new GUI());
        var ico = Get<NotifyIcon>(gui, "_ico");

        Tick(gui);
        // The first tick shows note 1, with its header as the title and its content as the text.
        Assert.Equal((true, "1", "Welcome", "Notifications appear here one by one.\n"),
            (ico.Visible, ico.Tag, ico.BalloonTipTitle, ico.BalloonTipText));
        Tick(gui);
        // After the second tick the tooltip lists both English headers, one per line.
        Assert.Equal(("2", "Welcome\nNew version"), (ico.Tag, ico.Text));

        // The two Polish notes, the config and the license note, then the end.
        for (var i = 0; i < 5; i++)
        {
            Tick(gui);
            // Each remaining tick finds nothing to show, so the icon hides and keeps the last
            // shown ID in Tag.
            Assert.Equal((false, "2"), (ico.Visible, ico.Tag));
        }
    }

    [Fact]
    public void Tooltip_IsCutTo63Characters()
    {
        NotifyIcon? ico = new();
        ContextMenuStrip? menu = new();
        var header = new string('h', 70);

        new IcoNotificator(ref ico, ref menu).Display(new Notification(new XElement("note", new XAttribute("header", header))));

        // A 70-character header becomes its first 60 characters plus "...", 63 in all.
        Assert.Equal(header.Substring(0, 60) + "...", ico!.Text);
        ico.Dispose();
    }

    [Fact]
    public void NoteMenu_DisableThisExcludesTheShownNoteFromLaterRuns()
    {
        var gui = Open(new GUI());
        Tick(gui);

        var item = Get<NotifyIcon>(gui, "_ico").ContextMenuStrip.Items[0];
        Assert.Equal("Disable this notification", item.Text);
        item.PerformClick();

        // Excluding note 1 takes it out of NotificationsToDisplay while note 2 stays.
        Assert.DoesNotContain("1", IdsToDisplay());
        Assert.Contains("2", IdsToDisplay());
    }

    [Fact]
    public void NoteMenu_DisableAllStoresTheDisabledState()
    {
        var gui = Open(new GUI());

        Get<NotifyIcon>(gui, "_ico").ContextMenuStrip.Items[1].PerformClick();

        Assert.Equal(DisableNotifications.States.Disabled, DisableNotifications.State);
        Assert.Empty(IdsToDisplay());
    }

    [Fact]
    public void NoteMenu_PinKeepsTheShownNoteInTheTray()
    {
        var gui = Open(new GUI());
        var ico = Get<NotifyIcon>(gui, "_ico");
        Tick(gui);

        ico.ContextMenuStrip.Items[2].PerformClick();

        // Pinning stops the timer, so no later tick can move past or hide note 1.
        Assert.False(Get<Timer>(gui, "_timer").Enabled);
        Assert.Equal((true, "1"), (ico.Visible, ico.Tag));
    }
}
