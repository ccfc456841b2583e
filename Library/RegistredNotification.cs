namespace Notifications;

/// <summary>
/// A note known by its ID alone.
/// </summary>
public class RegistredNotification
{
    public RegistredNotification(string id)
    {
        ID = id;
    }

    public string ID { get; }
}
