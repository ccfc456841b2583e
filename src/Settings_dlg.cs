/*
 * Switches notifications on or off with one checkbox. On Load the labels are localized and the box
 * is set from DisableNotifications.State. Each later change writes the state back at once, without
 * waiting for Close.
 */
namespace WinNotifications;

using System;
using System.Windows.Forms;
using Notifications;

public partial class Settings_dlg : Form
{
    private bool _isInitializing;

    public Settings_dlg() {
        InitializeComponent();
    }

    private void onDisabledChange(object sender, EventArgs e) {
        // Skips the change the dialog makes itself while loading, so only user clicks write the
        // state.
        if (_isInitializing) return;

        var check = sender as CheckBox;
        // Checked stores Enabled; unchecked stores Disabled.
        if (check.Checked)
            DisableNotifications.State = DisableNotifications.States.Enabled;
        else
            DisableNotifications.State = DisableNotifications.States.Disabled;
    }

    private void onLoad(object sender, EventArgs e) {
        // The flag is raised around initIsDisabled, because setting Checked there raises
        // CheckedChanged.
        _isInitializing = true;
        initLabels();
        initIsDisabled();
        _isInitializing = false;
    }

    private void initIsDisabled() {
        if (DisableNotifications.State == DisableNotifications.States.Enabled)
            _IsEnabled_check.Checked = true;
        else
            _IsEnabled_check.Checked = false;
    }

    private void initLabels() {
        Text = Txt.Get("IDS_Settings");
        _close_btn.Text = Txt.Get("IDS_Close");
        _IsEnabled_check.Text = Txt.Get("IDS_IsEnabled");
    }

    private void _close_btn_Click(object sender, EventArgs e) {
        Close();
    }
}
