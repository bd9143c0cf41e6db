using System;
using System.Collections.Generic;

/// <summary>
/// Queues client events and hands each one, on the next OnUpdate, to the functions registered for
/// its id. Handlers may register, remove and raise events while an update is dispatching.
/// </summary>
public class ClientEventManager : Singleton<ClientEventManager>
{
    private Dictionary<GameEventID, List<Action<ClientEvent>>> processMap = new Dictionary<GameEventID, List<Action<ClientEvent>>>();
    private List<ClientEvent> eventQueue = new List<ClientEvent>();

    /// <summary>
    /// The caller adds the parameters after this returns, so every event waits in the queue until
    /// the next OnUpdate, whatever isImmediately says.
    /// </summary>
    public ClientEvent AddEvent(GameEventID id, bool isImmediately = false)
    {
        ClientEvent e = new ClientEvent(id);
        eventQueue.Add(e);
        return e;
    }

    public void AddProcessFunction(GameEventID id, Action<ClientEvent> func)
    {
        if (!processMap.ContainsKey(id))
        {
            processMap[id] = new List<Action<ClientEvent>>();
        }
        processMap[id].Add(func);
    }

    /// <summary>
    /// Removes one registration of func; delegates made from the same method on the same object
    /// count as equal.
    /// </summary>
    public void RemoveProcessFunction(GameEventID id, Action<ClientEvent> func)
    {
        if (processMap.ContainsKey(id))
        {
            processMap[id].Remove(func);
        }
    }

    /// <summary>
    /// Sends the events queued before this call, in order. Events raised by the handlers wait for
    /// the next call. A handler removed by an earlier handler of the same event is not called.
    /// </summary>
    public void OnUpdate()
    {
        if (eventQueue.Count == 0)
        {
            return;
        }
        List<ClientEvent> events = eventQueue;
        eventQueue = new List<ClientEvent>();
        foreach (ClientEvent e in events)
        {
            if (!processMap.ContainsKey(e.EventId))
            {
                continue;
            }
            List<Action<ClientEvent>> funcs = processMap[e.EventId];
            foreach (Action<ClientEvent> func in funcs.ToArray())
            {
                if (funcs.Contains(func))
                {
                    func(e);
                }
            }
        }
    }
}
