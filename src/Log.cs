using UnityEngine;

/// <summary>
/// Debug logging for packages
/// </summary>
public static class Log
{
    /// <summary>
    /// When building for Debug mode, are messages kept out of the Unity log
    /// </summary>
    public static bool SilentInDebugMode = false;

    /// <summary>
    /// When building for Release mode, are messages kept out of the Unity log
    /// </summary>
    public static bool SilentInReleaseMode = true;

    /// <summary>
    /// Subscribers get every message whatever the silent switches say, so a callback can still
    /// collect logs in a release build where the console stays quiet.
    /// </summary>
    public delegate void LogCallback(string message);
    public static LogCallback OnDebug;
    public static LogCallback OnWarning;
    public static LogCallback OnError;

    /// <summary>
    /// General debug log that can be turned on or off via the silentMode settings
    /// </summary>
    public static void Debug(string message)
    {
        // isDebugBuild picks which switch applies. With the defaults, messages reach the console
        // only in development builds and the editor.
        if (UnityEngine.Debug.isDebugBuild)
        {
            if (!SilentInDebugMode)
            {
                UnityEngine.Debug.Log(message);
            }
        }
        else if (!SilentInReleaseMode)
        {
            UnityEngine.Debug.Log(message);
        }

        // The callback runs after the console write. The null check keeps the call from throwing
        // when nobody has subscribed.
        if (OnDebug != null)
        {
            OnDebug(message);
        }
    }

    /// <summary>
    /// General debug log that can be turned on or off via the silentMode settings
    /// </summary>
    public static void DebugFormat(string message, params object[] args)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            if (!SilentInDebugMode)
            {
                UnityEngine.Debug.LogFormat(message, args);
            }
        }
        else if (!SilentInReleaseMode)
        {
            UnityEngine.Debug.LogFormat(message, args);
        }

        // The string is formatted a second time for subscribers. A format string that doesn't
        // match args throws FormatException here, after the console write has already happened.
        if (OnDebug != null)
        {
            // Subscribers receive the finished text. For example, "Hp {0}" with 5 becomes "Hp 5",
            // not the template plus args.
            OnDebug(string.Format(message, args));
        }
    }

    /// <summary>
    /// General debug log that can be turned on or off via the silentMode settings
    /// </summary>
    public static void Warning(string message)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            if (!SilentInDebugMode)
            {
                UnityEngine.Debug.LogWarning(message);
            }
        }
        else if (!SilentInReleaseMode)
        {
            UnityEngine.Debug.LogWarning(message);
        }

        // A warning goes only to OnWarning subscribers, never to OnDebug, so a listener that wants
        // every message must subscribe to all three callbacks.
        if (OnWarning != null)
        {
            OnWarning(message);
        }
    }

    /// <summary>
    /// General debug log that can be turned on or off via the silentMode settings
    /// </summary>
    public static void WarningFormat(string message, params object[] args)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            if (!SilentInDebugMode)
            {
                UnityEngine.Debug.LogWarningFormat(message, args);
            }
        }
        else if (!SilentInReleaseMode)
        {
            UnityEngine.Debug.LogWarningFormat(message, args);
        }

        if (OnWarning != null)
        {
            OnWarning(string.Format(message, args));
        }
    }

    /// <summary>
    /// General debug log that can be turned on or off via the silentMode settings
    /// </summary>
    public static void Error(string message)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            if (!SilentInDebugMode)
            {
                UnityEngine.Debug.LogError(message);
            }
        }
        else if (!SilentInReleaseMode)
        {
            UnityEngine.Debug.LogError(message);
        }

        // If a subscriber throws, the exception reaches the caller of Error. The console write has
        // already happened by then.
        if (OnError != null)
        {
            OnError(message);
        }
    }

    /// <summary>
    /// General debug log that can be turned on or off via the silentMode settings
    /// </summary>
    public static void ErrorFormat(string message, params object[] args)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            if (!SilentInDebugMode)
            {
                UnityEngine.Debug.LogErrorFormat(message, args);
            }
        }
        else if (!SilentInReleaseMode)
        {
            UnityEngine.Debug.LogErrorFormat(message, args);
        }

        if (OnError != null)
        {
            OnError(string.Format(message, args));
        }
    }
}
