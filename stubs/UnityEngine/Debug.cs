// Stand-in for the Unity engine's UnityEngine.Debug, writing to the console instead of the Unity log.
// It holds only the members that src/Log.cs calls.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Console stand-in for the engine's Debug class
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// True when this stand-in is built in the Debug configuration, false in Release; a test may set it
        /// </summary>
#if DEBUG
        public static bool isDebugBuild { get; set; } = true;
#else
        public static bool isDebugBuild { get; set; } = false;
#endif

        /// <summary>
        /// Writes the message to standard output
        /// </summary>
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        /// <summary>
        /// Formats the message, then writes it as Log does
        /// </summary>
        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        /// <summary>
        /// Writes the message to standard output behind "Warning: "
        /// </summary>
        public static void LogWarning(object message)
        {
            Console.Out.WriteLine("Warning: " + message);
        }

        /// <summary>
        /// Formats the message, then writes it as LogWarning does
        /// </summary>
        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        /// <summary>
        /// Writes the message to standard error behind "Error: "
        /// </summary>
        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        /// <summary>
        /// Formats the message, then writes it as LogError does
        /// </summary>
        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }
    }
}
