/*
 * Wraps Unity's Debug logging: plain Log calls are forwarded only while the static level equals
 * LogLevel.PRODUCT, whereas errors and warnings are always forwarded whatever the level.
 */
using UnityEngine;

public class CommonDebugLog
{
    /// <summary>
    /// Nothing in this class changes it, so Log output is currently always passed through.
    /// </summary>
    private static LogLevel logLevel = LogLevel.PRODUCT;

    public static void Log(object message)
    {
        if (LogLevel.PRODUCT == logLevel)
        {
            Debug.Log(message);
        }
    }

    public static void Log(object message, Object context)
    {
        if (LogLevel.PRODUCT == logLevel)
        {
            Debug.Log(message, context);
        }
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogError(object message, Object context)
    {
        Debug.LogError(message, context);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarning(object message, Object context)
    {
        Debug.LogWarning(message, context);
    }
}
