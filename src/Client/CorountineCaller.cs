using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the hot code's coroutines, which cannot start them themselves.
/// </summary>
public class CorountineCaller : SingletonMono<CorountineCaller>
{
    public Coroutine Call(IEnumerator routine)
    {
        return StartCoroutine(routine);
    }

    public void Stop(Coroutine coroutine)
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }
}
