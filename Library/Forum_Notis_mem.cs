namespace Notifications;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// The stored notes: read once from Notifications.xml beside the program and kept in memory.
/// </summary>
public static class Forum_Notis_mem
{
    private static List<Notification>? _notes;

    public static List<Notification> Get()
    {
        return _notes ??= XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Notifications.xml"))
            .Root.Elements("note").Select(Create).ToList();
    }

    private static Notification Create(XElement element)
    {
        return (string?)element.Attribute("kind") switch
        {
            "config" => new ConfigNotification(element),
            "license" => new ActiveLic_Noti(element),
            _ => new Notification(element),
        };
    }
}
