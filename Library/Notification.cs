namespace Notifications;

using System.Xml.Linq;

/// <summary>
/// One stored note, read from an element of the stored notes file.
/// </summary>
public class Notification
{
    private readonly XElement _element;

    public Notification(XElement element)
    {
        _element = element;
    }

    public string ID() => Get("id");

    public string Header() => Get("header");

    public string Content() => Get("content");

    public string Link() => Get("link");

    public string LinkLabel() => Get("linkLabel");

    public bool IsLanguage(string twoLetterCode) => Get("lang") == twoLetterCode;

    protected string Get(string name) => (string?)_element.Attribute(name) ?? "";
}
