namespace Notifications;

using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The notes the GUI holds. The enumerator is an IEnumerator&lt;Notification&gt;.
/// </summary>
public class Notis : IEnumerable
{
    private readonly List<Notification> _notes;

    public Notis(IEnumerable<Notification> notes)
    {
        _notes = notes.ToList();
    }

    public IEnumerator GetEnumerator() => _notes.GetEnumerator();

    public Notification? GetByID(string id) => _notes.Find(note => note.ID() == id);
}
