namespace Notifications;

using System.Xml.Linq;

/// <summary>
/// A note about the license state. It is stored like any other note and is never displayed.
/// </summary>
public class ActiveLic_Noti : Notification
{
    public ActiveLic_Noti(XElement element) : base(element)
    {
    }
}
