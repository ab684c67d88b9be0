/*
 * Tests the Log and Profile diagnostics helpers. The log test reaches Log's private static trace
 * source by reflection and adds a listener that records each event as type, id and message. It
 * raises the switch level for the test and restores both the level and the listener list in
 * finally. The profile test checks that Enter and Leave pair up per thread and per method, and
 * that an unmatched Leave throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Galmevan.Utilities.Diagnostics;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>Log and Profile (JOBS.md L1).</summary>
    public class DiagnosticsTests
    {
        /// <summary>
        /// Records each event as type|id|message, or throws while Fail is set, so the test can
        /// check that a failing listener does not escape from Log.
        /// </summary>
        private sealed class RecordingListener : TraceListener
        {
            public readonly List<string> Events = new List<string>();
            public bool Fail;

            public override void TraceEvent(TraceEventCache cache, string source, TraceEventType type, int id, string message)
            {
                if (Fail) throw new InvalidOperationException("listener broken");
                Events.Add(type + "|" + id + "|" + message);
            }

            public override void TraceEvent(TraceEventCache cache, string source, TraceEventType type, int id, string format, params object[] args)
            {
                // The format overload formats the text first and forwards it, so both overloads
                // record in the same shape.
                TraceEvent(cache, source, type, id, string.Format(format, args));
            }

            /// <summary>
            /// Write and WriteLine are abstract in TraceListener and must be overridden. Only
            /// events are recorded here.
            /// </summary>
            public override void Write(string message) { }
            public override void WriteLine(string message) { }
        }

        private static TraceSource LogSource
        {
            // Reads the private static field _traceSource by name, so renaming that field breaks
            // this test at run time, not at compile time.
            get { return (TraceSource)typeof(Log).GetField("_traceSource", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        [Fact]
        public void LogTracesEveryLevelWithIdOrFormatAndSurvivesABrokenListener()
        {
            RecordingListener listener = new RecordingListener();
            LogSource.Listeners.Add(listener);
            SourceLevels old = Log.Switch.Level;
            Log.Switch.Level = SourceLevels.All;
            try
            {
                Log.Critical(7, "c");
                Log.Error("e {0}", 1);
                Log.Warning("w");
                Log.Information(8, "i");
                Log.Verbose("v {0}", "x");

                // Calls made without an id are recorded with -1.
                Assert.Equal(new[] { "Critical|7|c", "Error|-1|e 1", "Warning|-1|w", "Information|8|i", "Verbose|-1|v x" }, listener.Events);

                listener.Fail = true;
                Log.Error(3, "lost");   // falls back to the event log and does not throw

                Log.Switch.Level = SourceLevels.Error;
                listener.Fail = false;
                // Once the level is lowered to Error, the warning is filtered before it reaches
                // any listener. The count stays at the first five, since the "lost" error was
                // never recorded because the listener threw.
                Log.Warning("filtered");
                Assert.Equal(5, listener.Events.Count);
            }
            finally
            {
                Log.Switch.Level = old;
                LogSource.Listeners.Remove(listener);
            }
        }

        [Fact]
        public void ProfilePairsEnterAndLeaveAndRejectsUnbalancedCalls()
        {
            // The test compares against the depth it started with, not against zero.
            int depth = Profile.StackCount;
            Outer();
            Assert.Equal(depth, Profile.StackCount);

            // Each thread pairs its own calls: an Enter on another thread in between changes nothing here.
            Profile.Enter();
            Thread other = new Thread(EnterOnly);
            other.Start();
            other.Join();
            Profile.Leave();

            // A Leave without a matching Enter throws.
            Assert.Throws<InvalidOperationException>(() => LeaveOnly());

            EnterOnly();
            // An Enter made in EnterOnly is not matched by a Leave from LeaveOnly, so Leave still
            // throws when it is called from a different method.
            Assert.Throws<InvalidOperationException>(() => LeaveOnly());
        }

        /// <summary>
        /// NoInlining keeps each helper as its own frame on the stack, so each Enter and Leave
        /// comes from a distinct method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Outer()
        {
            Profile.Enter();
            Inner();
            Profile.Leave();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Inner()
        {
            Profile.Enter();
            Profile.Leave();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EnterOnly()
        {
            Profile.Enter();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LeaveOnly()
        {
            Profile.Leave();
        }
    }
}
