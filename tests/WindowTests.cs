/*
 * Tests the notes window: which notes the grid lists, the column widths after a resize, and the
 * settings dialog that stores the enabled state.
 */
namespace WinNotifications.Tests;

using System.Globalization;
using System.Windows.Forms;
using Notifications;
using Xunit;

public class WindowTests : GuiTest
{
    [Fact]
    public void OnLoad_ListsTheCultureLanguageNotesLessConfigLicenseAndExcluded()
    {
        var grid = Get<DataGridView>(Open(new GUI()), "_grid");
        Assert.Equal(new[] { "Welcome", "New version" }, Rows(grid));
        Assert.Equal("A new version of the program is available.", grid.Rows[1].Cells[1].Value);
        // The link column shows the label and keeps the link itself in the cell's Tag.
        Assert.Equal(("Download", "https://example.com/download"), (grid.Rows[1].Cells[2].Value, grid.Rows[1].Cells[2].Tag));

        CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
        ExcludedNotifications.Add(new RegistredNotification("3"));
        // With the Polish culture and note 3 excluded, one note remains.
        Assert.Equal(new[] { "Nowa wersja" }, Rows(Get<DataGridView>(Open(new GUI()), "_grid")));
    }

    [Fact]
    public void ShowMore_ShowsTheWindowAndAResizeKeepsTheContentFillingTheWidth()
    {
        var gui = Open(new GUI());

        Get<ToolStripMenuItem>(gui, "iShowMore").PerformClick();
        var grid = Get<DataGridView>(gui, "_grid");
        grid.Width = 500;

        Assert.Equal((1d, true), (gui.Opacity, gui.ShowInTaskbar));
        // For a 500-pixel grid the content column is expected to be 197 wide.
        Assert.Equal(500 - 100 - 200 - 3, grid.Columns["CONTENT"].Width);
    }

    [Fact]
    public void SettingsCheckBox_ShowsAndStoresTheStateAtOnceAndCloseClosesTheDialog()
    {
        DisableNotifications.State = DisableNotifications.States.Disabled;
        var dialog = Open(new Settings_dlg());
        var check = Get<CheckBox>(dialog, "_IsEnabled_check");
        // The check box is ticked only while notifications are enabled.
        Assert.False(check.Checked);

        // Each change is stored at once, without closing the dialog.
        check.Checked = true;
        Assert.Equal(DisableNotifications.States.Enabled, DisableNotifications.State);
        check.Checked = false;
        Assert.Equal(DisableNotifications.States.Disabled, DisableNotifications.State);

        Get<Button>(dialog, "_close_btn").PerformClick();
        Assert.True(dialog.IsDisposed);
    }
}
