/*
 * Declares an interface that adds a parameterless Reset method to IDisposable.
 */
using System;

public interface IPooledObjSupporter : IDisposable
{
    void Reset();
} //end IPooledObjSupporter
