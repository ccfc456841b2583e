namespace Notifications;

using System.Xml.Linq;

/// <summary>
/// A note that carries one setting, applied by ConfigNotificationWriter instead of being shown.
/// </summary>
public class ConfigNotification : Notification
{
    public ConfigNotification(XElement element) : base(element)
    {
    }

    public string Name() => Get("name");

    public string Value() => Get("value");
}
