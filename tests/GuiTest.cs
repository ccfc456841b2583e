// The tests share the registry and the display, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WinNotifications.Tests;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// Each test starts in English, with no WinNotifications settings and no default browser in the
/// registry; Dispose closes the forms it opened and puts the culture and the registry back.
/// </summary>
public abstract class GuiTest : IDisposable
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;

    private static readonly (RegistryKey Root, string Path)[] Trees =
        { (Registry.CurrentUser, @"Software\WinNotifications"), (Registry.ClassesRoot, "http") };

    private readonly List<(RegistryKey Root, string Path, Dictionary<string, object> Values)> _saved = new();
    private readonly List<Form> _forms = new();
    private readonly CultureInfo _culture = CultureInfo.CurrentCulture;

    protected GuiTest()
    {
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        foreach (var (root, path) in Trees)
        {
            Save(root, path);
            root.DeleteSubKeyTree(path, false);
        }
    }

    public void Dispose()
    {
        _forms.ForEach(form => form.Dispose());
        CultureInfo.CurrentCulture = _culture;
        foreach (var (root, path) in Trees)
            root.DeleteSubKeyTree(path, false);
        foreach (var (root, path, values) in _saved)
        {
            using var key = root.CreateSubKey(path);
            foreach (var value in values)
                key.SetValue(value.Key, value.Value);
        }
    }

    /// <summary>
    /// The form, shown so that its Load handler has run; Dispose closes it.
    /// </summary>
    protected T Open<T>(T form) where T : Form
    {
        _forms.Add(form);
        form.Show();
        return form;
    }

    protected static T Get<T>(object owner, string field) => (T)owner.GetType().GetField(field, Members).GetValue(owner);

    protected static void Call(object owner, string method, params object[] args) =>
        owner.GetType().GetMethod(method, Members).Invoke(owner, args);

    /// <summary>
    /// One tick of the form's 3-second timer.
    /// </summary>
    protected static void Tick(GUI gui) => Call(Get<System.Windows.Forms.Timer>(gui, "_timer"), "OnTick", EventArgs.Empty);

    protected static string[] Rows(DataGridView grid) =>
        grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value).ToArray();

    protected static string[] IdsToDisplay() =>
        new Notifications.NotificationsToDisplay().Cast<Notifications.Notification>().Select(note => note.ID()).ToArray();

    /// <summary>
    /// Registers a script as the default browser; it appends each link it is started with to the
    /// returned file.
    /// </summary>
    protected static string RegisterBrowser()
    {
        var script = Path.Combine(Path.GetTempPath(), "browser-" + Guid.NewGuid() + ".sh");
        File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> \"$0.log\"\n");
        System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
        using var key = Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command");
        key.SetValue("", "\"" + script + "\" \"%1\"");
        return script + ".log";
    }

    /// <summary>
    /// The links the browser was started with, once there are as many as expected.
    /// </summary>
    protected static string[] Opened(string log, int count)
    {
        for (var i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++)
            Thread.Sleep(100);
        return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
    }

    private void Save(RegistryKey root, string path)
    {
        using var key = root.OpenSubKey(path);
        if (key == null)
            return;
        _saved.Add((root, path, key.GetValueNames().ToDictionary(name => name, name => key.GetValue(name))));
        foreach (var sub in key.GetSubKeyNames())
            Save(root, path + @"\" + sub);
    }
}
