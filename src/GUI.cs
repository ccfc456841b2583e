/*
 * Hosts the tray form. The constructor wires a CNotis_GUI that feeds only the grid notificator,
 * saves config notes once, and gives the notification icon its agent menu. On the first Load every
 * matching note from NotificationsToDisplay goes into the grid at once, an enumerator over the
 * same notes is kept, and the form is hidden. After that the form's 3000 ms timer advances that
 * enumerator and shows at most one note per tick as a balloon. The main tray icon's menu shows the
 * window, disables all notifications or exits.
 */
namespace WinNotifications;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Notifications;

public partial class GUI : Form
{
    private CNotis_GUI? _ngui;
    private IcoNotificator? _nIco;
    private GridNotificator? _nGrid;
    private ConfigNotificator? _nCFG;
    private Notis? _notifications;
    private IEnumerator<Notification>? _iterator;

    public GUI()
    {
        InitializeComponent();
        _ngui = new CNotis_GUI();
        // Only the grid notificator joins the fan-out; the icon notificator is driven by the timer
        // instead.
        _nGrid = new GridNotificator(ref _grid);
        _ngui.AddNotificator(_nGrid);
        // The columns must exist before Insert or OnResize look them up by name.
        _grid.InitColumns();

        _nCFG = new ConfigNotificator();
        // Config notes are saved here, during construction, before Load decides which notes to
        // show.
        _nCFG.Run();
        _nIco = new IcoNotificator(ref _ico, ref _menu);
        // Gives the notification icon's menu its disable-this, disable-all and pin items.
        _menu.InitAgentItems();
        // Mono's ContextMenuStrip(IContainer) and NotifyIcon(IContainer) leave them out of the
        // container: the pin item looks for the timer there, and closing disposes the icons through
        // it. On .NET this adds nothing.
        components.Add(_menu);
        components.Add(_ico);
        components.Add(mainIco);
        initLabels();
    }

    private void initLabels()
    {
        OK.Text = Txt.Get("IDS_Close");
        Text = Txt.Get("IDS_DialogLabel");
        _settings_btn.Text = Txt.Get("IDS_Settings");

        // These items are found by their designer Name, so the keys must match the names set in
        // InitializeComponent.
        _mainMenu.Items["iShowMore"].Text = Txt.Get("IDS_DisplayNotificationWindow");
        _mainMenu.Items["iDisable"].Text = Txt.Get("IDS_DisableAllNotifications");
        _mainMenu.Items["iClose"].Text = Txt.Get("IDS_Close");
    }
    public void SetNotifications(Notis notis)
    {
        _ngui?.SetNotifications(notis);
    }

    private void OK_Click(object? sender, EventArgs? e)
    {
        Application.Exit();
    }

    private void OnLoad(object? sender, EventArgs? e)
    {
        // Mono raises Load again when ShowWindow's ShowInTaskbar recreates the handle; the notes
        // are loaded once.
        if (_notifications != null)
            return;

        // Every matching note goes into the grid at once; the timer then replays the notes one by
        // one in the tray.
        _notifications = new NotificationsToDisplay();
        _ngui?.SetNotifications(_notifications);
        _ngui?.Display();

        // A separate enumerator lets each tick continue where the last one stopped. Once it is
        // exhausted, ticks only hide the icon.
        _iterator = (IEnumerator<Notification>)_notifications.GetEnumerator();
        // The form starts minimized, fully transparent and out of the taskbar, so only the tray
        // icons are visible.
        HideWindow();
    }

    private void MainMenuOnClickShow(object? sender, EventArgs? e)
    {
        ShowWindow();
    }

    private void HideWindow()
    {
        WindowState = FormWindowState.Minimized;
        Opacity = 0;
        ShowInTaskbar = false;
    }

    private void ShowWindow()
    {
        WindowState = FormWindowState.Normal;
        Opacity = 1;
        ShowInTaskbar = true;
    }

    private void MainMenuOnClickClose(object? sender, EventArgs? e)
    {
        Application.Exit();
    }

    private void onGridResize(object? sender, EventArgs? e)
    {
        var grid = sender as DataGridView;
        if (grid == null)
            return;

        grid.OnResize();
    }

    private void onCellContentClick(object? sender, DataGridViewCellEventArgs? e)
    {
        var grid = sender as DataGridView;
        if (sender == null || e == null || grid == null)
            return;

        // Column 2 is the link column, the third one InitColumns adds. Its cell Value holds the
        // label and its Tag holds the raw link.
        if (e.ColumnIndex == 2)
        {
            var row = grid.Rows[e.RowIndex];
            var cell = row.Cells[e.ColumnIndex];
            var link = cell.Tag?.ToString();
            // Only absolute URIs are opened; blank or relative values are ignored.
            if (string.IsNullOrWhiteSpace(link) || !Uri.TryCreate(link, UriKind.Absolute, out _))
                return;
            var info = new ProcessStartInfo(UserPC.DefaultBrowser.Path);
            // The link goes to the browser as one quoted argument, and embedded quotes are
            // percent-encoded so they cannot end the quoting.
            info.Arguments = "\"" + link.Replace("\"", "%22") + "\"";
            Process.Start(info);
        }
    }

    private void timerOnTick(object? sender, EventArgs? e)
    {
        if (_iterator == null)
            return;

        // The previous note's icon is hidden at the start of every tick, so each note stays in the
        // tray for about one timer interval.
        _nIco?.Hide();
        try
        {
            if (!_iterator.MoveNext())
                return;

            var note = _iterator.Current;
            // Matches the filters of CNotis_GUI.Display: the current culture's language, no license
            // notes. A skipped note still leaves the icon hidden for this tick.
            if (note is ActiveLic_Noti || !note.IsLanguage(CultureInfo.CurrentCulture.TwoLetterISOLanguageName))
                return;

            _nIco?.Display(note);
        }
        catch (Exception ex)
        {
            // Errors from the enumerator or the icon are logged and swallowed, so the timer keeps
            // running.
            Debug.WriteLine("Error in GUI.timerOnTick: " + ex.Message);
        }
    }

    private void onBaloonTipClicked(object? sender, EventArgs e)
    {
        if (sender == null)
            return;

        // The icon's Tag holds the ID of the note IcoNotificator.Display showed last; the note is
        // looked up by that ID to get its link.
        var ico = (NotifyIcon)sender;
        ico.GoToLink( _notifications.GetByID(ico.Tag.ToString()));
    }

    private void MainMenuOnClickDisable(object? sender, EventArgs? e)
    {
        SetDisabled();
    }

    internal static void SetDisabled()
    {
        // The disabled state is stored before the exit. The notification icon's disable-all item
        // uses this same method.
        DisableNotifications.State = DisableNotifications.States.Disabled;
        Application.Exit();
    }

    private void _settings_btn_Click(object sender, EventArgs e)
    {
        // The dialog is modal and is disposed once it closes.
        using var dlg = new Settings_dlg();
        dlg.ShowDialog();
    }
}

public static class IcoExtender
{
    public static void GoToLink(this NotifyIcon ico, Notification note)
    {
        var link = note.Link();

        if (string.IsNullOrWhiteSpace(link) || !Uri.TryCreate(link, UriKind.Absolute, out _))
            return;
        try
        {
            link = "\"" + link.Replace("\"", "%22") + "\"";
            var info = new ProcessStartInfo(UserPC.DefaultBrowser.Path);
            info.Arguments = link;
            Process.Start(info);
        }
        catch (SystemException e)
        {
            Debug.WriteLine("Error in IcoExtender.GoToLink: " + e.Message);
        }
    }
}
