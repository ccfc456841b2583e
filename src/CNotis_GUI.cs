/*
 * Passes notifications on to a list of notificators. Display(note) hands one note to each
 * notificator in the order they were added. Display() walks the notes given to SetNotifications
 * and forwards only those matching the current culture's two-letter language, so SetNotifications
 * must come first.
 */
namespace WinNotifications;

using System.Collections.Generic;
using System.Globalization;
using Notifications;

public class CNotis_GUI : Notis_GUI
{
    private Notis? _notis;
    private readonly List<INotificator> _notificators = new();

    public void SetNotifications(Notis notis)
    {
        _notis = notis;
    }

    public void AddNotificator(INotificator n)
    {
        _notificators.Add(n);
    }

    public void Display(Notification note)
    {
        // License notes reach no notificator.
        if (note is ActiveLic_Noti)
            return;

        foreach (var notificator in _notificators)
            notificator.Display(note);
    }

    public void Display()
    {
        foreach (Notification note in _notis)
        {
            if (note.IsLanguage(CultureInfo.CurrentCulture.TwoLetterISOLanguageName))
                Display(note);
        }
    }
}
