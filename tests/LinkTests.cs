/*
 * Checks that link clicks in the grid and on the balloon start the default browser, which GuiTest
 * replaces with a script that logs each argument it gets.
 */
namespace WinNotifications.Tests;

using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class LinkTests : GuiTest
{
    /// <summary>
    /// Simulates a content click on column 2 of row 0, the link cell of the first note.
    /// </summary>
    private static void ClickLink(DataGridView grid) => Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(2, 0));

    [Fact]
    public void GridAndBalloonClicks_OpenTheNoteLinkInTheDefaultBrowser()
    {
        var log = RegisterBrowser();
        var gui = Open(new GUI());

        ClickLink(Get<DataGridView>(gui, "_grid"));
        Assert.Equal(new[] { "https://example.com/welcome" }, Opened(log, 1));

        Tick(gui);
        Call(gui, "onBaloonTipClicked", Get<NotifyIcon>(gui, "_ico"), EventArgs.Empty);
        Assert.Equal(new[] { "https://example.com/welcome", "https://example.com/welcome" }, Opened(log, 2));
    }

    [Fact]
    public void LinkClick_KeepsTheLinkOneArgumentAndIgnoresWhatIsNotAnAbsoluteUri()
    {
        var log = RegisterBrowser();
        var grid = Get<DataGridView>(Open(new GUI()), "_grid");
        var cell = grid.Rows[0].Cells[2];

        // A link holding quotes and a space must still reach the script as one argument, its
        // quotes percent-encoded.
        cell.Tag = "https://example.com/a\" \"b";
        ClickLink(grid);
        Assert.Equal(new[] { "https://example.com/a%22 %22b" }, Opened(log, 1));

        // A browser that cannot start would throw here, had the click tried to start it.
        using (var key = Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command"))
            key.SetValue("", "/nonexistent/browser %1");
        // Neither an empty link nor one without a scheme may start the browser.
        foreach (var link in new[] { "", "example.com/page" })
        {
            cell.Tag = link;
            ClickLink(grid);
        }
    }
}
