using System;
using System.Collections.Generic;

/// <summary>
/// Runs callbacks on the next Update, out of whatever callback queued them.
/// </summary>
public class ActionBridge : SingletonMono<ActionBridge>
{
    private List<Action> actions = new List<Action>();

    public void AddAction(Action action)
    {
        actions.Add(action);
    }

    void Update()
    {
        // Actions queued while these run wait for the next Update.
        List<Action> running = actions;
        actions = new List<Action>();
        foreach (Action action in running)
        {
            action();
        }
    }
}
