/*
 * Shows one note; Notis_GUI.AddNotificator takes implementations of this.
 */
namespace Notifications;

public interface INotificator
{
    void Display(Notification note);
}
