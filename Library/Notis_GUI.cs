/*
 * Takes the notes and the notificators, then displays one note or all.
 */
namespace Notifications;

public interface Notis_GUI
{
    void SetNotifications(Notis notis);

    void AddNotificator(INotificator n);

    void Display(Notification note);

    void Display();
}
