using System.Collections.Generic;

/// <summary>
/// One queued client event: its id and the parameters the sender added, read back by index in the
/// order they were added.
/// </summary>
public class ClientEvent
{
    private GameEventID eventId;
    private List<object> parameters = new List<object>();

    public ClientEvent(GameEventID id)
    {
        eventId = id;
    }

    public GameEventID EventId
    {
        get { return eventId; }
    }

    /// <summary>
    /// Appends one parameter. An array is stored as a single parameter, not spread out.
    /// </summary>
    public void AddParameter<T>(T p)
    {
        parameters.Add(p);
    }

    /// <summary>
    /// Stores all the values together as one object[] parameter, the same as passing
    /// new object[] { first, second, ... } to the single form.
    /// </summary>
    public void AddParameter(object first, object second, params object[] others)
    {
        object[] all = new object[others.Length + 2];
        all[0] = first;
        all[1] = second;
        others.CopyTo(all, 2);
        parameters.Add(all);
    }

    /// <summary>
    /// The value is cast straight to T, so a boxed int must be read as int, not long. A single
    /// value read as object[] comes back as a one-element array: panels add one id as the
    /// optional hot-tip parameter, and the checks read it as ((object[])info[1])[0].
    /// </summary>
    public T GetParameter<T>(int index)
    {
        object p = parameters[index];
        if (typeof(T) == typeof(object[]) && !(p is object[]))
        {
            return (T)(object)new object[] { p };
        }
        return (T)p;
    }

    public int GetParametersCout()
    {
        return parameters.Count;
    }
}
