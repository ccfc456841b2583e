/*
 * Shows one note at a time through a tray NotifyIcon. Display makes the icon visible, tags the
 * icon and its context menu with the note's ID, fills the balloon and tooltip, and pops the
 * balloon. Hide removes the icon from the tray until the next Display.
 */
namespace WinNotifications;

using System.Windows.Forms;
using Notifications;

public class IcoNotificator : INotificator
{
    private static int BALOONTIMEOUT = 1000;

    private NotifyIcon? _ico = null;
    private ContextMenuStrip? _menu = null;
    private string Link = "";

    public IcoNotificator(ref NotifyIcon? ico, ref ContextMenuStrip? menu)
    {
        _ico = ico;
        _menu = menu;
    }

    public void Display(Notification note)
    {
        if (note is ConfigNotification)
            return;

        _ico.Visible = true;
        _ico.Tag = note.ID();
        _ico.BalloonTipTitle = note.Header();
        _ico.BalloonTipText = note.Content() + "\n";

        // The tooltip adds the new header to the icon's current Text instead of replacing it, so
        // headers build up across notes.
        setHeader(note, ref _ico);

        Link = note.Link();
        // The menu's Tag tells the disable-this item which note was shown last.
        _menu.Tag = note.ID();
        _ico.ShowBalloonTip(BALOONTIMEOUT);
    }

    private void setHeader(Notification note, ref NotifyIcon ico)
    {
        var header = ico.Text;
        if (string.IsNullOrEmpty(header))
        {
            header = note.Header();
        }
        else
        {
            header = header + "\n" + note.Header();
        }

        // Text of 64 characters or more is cut to 60 and gets "...", so 70 characters become 63.
        if (header.Length >= 64)
        {
            header = header.Substring(0, 60);
            header += "...";
        }

        ico.Text = header;
    }

    internal void Hide()
    {
        if (_ico == null)
            return;
        _ico.Visible = false;
    }
}
