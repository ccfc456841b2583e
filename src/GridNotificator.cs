/*
 * Adds each note as a row of the form's grid through GridExtender.Insert; config notes are
 * skipped.
 */
namespace WinNotifications;

using System.Windows.Forms;
using Notifications;

internal class GridNotificator : INotificator
{
    private DataGridView _grid;

    public GridNotificator(ref DataGridView grid)
    {
        _grid = grid;
    }

    public void Display(Notification note)
    {
        if (note is ConfigNotification)
            return;
        _grid.Insert(note);
    }
}
