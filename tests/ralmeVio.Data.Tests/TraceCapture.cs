/*
 * Adds itself to Trace.Listeners when constructed and removes itself on dispose, so it should be
 * used in a using block. Only WriteLine messages are kept in Lines; Write without a newline is
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ralmeVio.Data.Tests
{
    /// <summary>Collects the lines written to System.Diagnostics.Trace while it lives.</summary>
    public sealed class TraceCapture : TraceListener
    {
        public readonly List<string> Lines = new List<string>();

        public TraceCapture()
        {
            Trace.Listeners.Add(this);
        }

        public override void Write(string message) { }

        public override void WriteLine(string message)
        {
            Lines.Add(message);
        }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }
}
