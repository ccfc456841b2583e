/*
 * Tests startup: the assembly resolver, the tray icon left after opening, the config note saved to
 * the registry, the disable item and both ways to close.
 */
namespace WinNotifications.Tests;

using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Notifications;
using Xunit;

public class ProgramTests : GuiTest
{
    [Fact]
    public void Start_ResolvesEmbeddedLibrariesAndLeavesOnlyTheTrayIcon()
    {
        var resolve = typeof(GUI).Assembly.GetType("WinNotifications.Program")
            .GetMethod("Library_AssemblyResolve", BindingFlags.Static | BindingFlags.NonPublic);
        // Invokes the private static resolver as the AssemblyResolve event would, with a null
        // sender.
        Assembly Resolve(string name) => (Assembly)resolve.Invoke(null, new object?[] { null, new ResolveEventArgs(name) });

        Assert.Equal("Library", Resolve("Library, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null").GetName().Name);
        Assert.Equal("UserPC", Resolve("UserPC").GetName().Name);
        // A satellite resource request must get null rather than an embedded library.
        Assert.Null(Resolve("WinNotifications.resources, Version=1.0.0.0, Culture=en-US, PublicKeyToken=null"));

        var gui = Open(new GUI());
        var mainIco = Get<NotifyIcon>(gui, "mainIco");
        Assert.True(mainIco.Visible);
        Assert.Equal(new[] { "Show all notifications", "Disable all notifications", "Close" },
            mainIco.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
        // The main form stays invisible and out of the taskbar, so only the tray icon shows.
        Assert.Equal((0d, false), (gui.Opacity, gui.ShowInTaskbar));
    }

    [Fact]
    public void Construction_SavesTheConfigNotes()
    {
        Open(new GUI());

        using var key = Registry.CurrentUser.OpenSubKey(@"Software\WinNotifications\Config");
        // The config note's name and value land under the Config subkey that
        // ConfigNotificationWriter writes to.
        Assert.Equal("24", key?.GetValue("CheckInterval"));
    }

    [Fact]
    public void MainMenuDisable_StoresDisabledSoLaterRunsShowNoNotes()
    {
        var gui = Open(new GUI());

        Get<ToolStripMenuItem>(gui, "iDisable").PerformClick();

        Assert.Equal(DisableNotifications.States.Disabled, DisableNotifications.State);
        // A GUI opened afterwards reads the stored Disabled state and lists no notes.
        Assert.Empty(Rows(Get<DataGridView>(Open(new GUI()), "_grid")));
    }

    [Fact]
    public void Close_ButtonAndTrayItemEndTheProgram()
    {
        foreach (var control in new[] { "OK", "iClose" })
        {
            var gui = Open(new GUI());

            Call(Get<object>(gui, control), "OnClick", EventArgs.Empty);

            // The control name doubles as the assertion message, telling which of the two failed.
            Assert.True(gui.IsDisposed, control);
        }
    }
}
