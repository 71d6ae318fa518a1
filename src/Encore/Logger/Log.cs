using System;
using System.Diagnostics;

namespace Encore.Logger
{
    /// <summary>
    /// Writes log entries to the trace listeners, each prefixed with the type that logged it.
    /// </summary>
    public static class Log
    {
        public static void LogError(string message, Type source)
        {
            Trace.TraceError("{0}: {1}", source, message);
        }

        public static void LogInfo(string message, Type source)
        {
            Trace.TraceInformation("{0}: {1}", source, message);
        }
    }
}
