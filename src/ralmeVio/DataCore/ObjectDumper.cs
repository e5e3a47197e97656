/*
 * The extension overload forwards with a null message, so both overloads reach one
 * Trace.TraceError call.
 */
using System;
using System.Diagnostics;

namespace ralmeVio.DataCore
{
    /// <summary>Logs an exception through Trace and swallows it.</summary>
    public static class ObjectDumper
    {
        public static void Error(this Exception exception)
        {
            Error(null, exception);
        }

        public static void Error(string message, Exception exception)
        {
            // A null message writes only the exception; otherwise "message: " precedes it, e.g.
            // "Save: " plus the exception text.
            Trace.TraceError("{0}{1}", message == null ? string.Empty : message + ": ", exception);
        }
    }
}
