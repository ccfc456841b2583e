namespace Notifications;

using System.Resources;

/// <summary>
/// The UI texts, by their IDS_ keys, from Txt.resx.
/// </summary>
public static class Txt
{
    private static readonly ResourceManager Texts = new("Notifications.Txt", typeof(Txt).Assembly);

    public static string Get(string id) => Texts.GetString(id);
}
