namespace Galmevan.Utilities.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Tracing and debugging helper methods for profiling methods.
    /// </summary>
    public static class Profile
    {
        /// <summary>
        /// Skip 3 frames 
        /// to change method name(
        ///     in this case we are calling internal method method to actually do 
        ///     the work in public one. So we skip out this internal method.
        ///     
        ///     This needs to be a constant, because the 
        ///     conditional attribute causes the rest of the method to be ignored,
        ///     so no arguments will get passed. So this must be constant as well.
        /// )
        /// </summary>
        private const int SkipFrames = 3;

        /// <summary>
        /// Profile stack, one per thread. Used for calculating execution durations.
        /// </summary>
        private static readonly ThreadLocal<Stack<EnterMethodInfo>> _stack = new ThreadLocal<Stack<EnterMethodInfo>>(() => new Stack<EnterMethodInfo>());

        /// <summary>
        /// Profile entering a method.
        /// </summary>
        [Conditional("PROFILE")]
        public static void Enter()
        {
            // Enter and Leave must each call TraceStackInformation directly, with no extra
            // wrapper. SkipFrames depends on that exact depth.
            TraceStackInformation(true);
        }

        /// <summary>
        /// Profile leaving a method.
        /// </summary>
        [Conditional("PROFILE")]
        public static void Leave()
        {
            TraceStackInformation(false);
        }

        /// <summary>
        /// Trace enter/leave stack information.
        /// </summary>
        /// <param name="entering">True when entering a method, false when leaving it.</param>
        private static void TraceStackInformation(bool entering)
        {
            // The call depth is GetStackFrame, then this method, then Enter or Leave, which is why
            // three frames are skipped to reach the profiled method.
            StackFrame frame = GetStackFrame();
            string methodFullName = BuildMethodString(frame);

            StringBuilder sb = new StringBuilder();

            if (entering)
            {
                // DateTime.Now is recorded at push time. The duration therefore includes any time
                // the profiled method spent in nested profiled calls.
                _stack.Value.Push(new EnterMethodInfo(methodFullName, DateTime.Now));

                sb.AppendFormat("Entering -> {0}  at", methodFullName);
            }
            else
            {
                // Leave without a matching Enter is reported as an exception rather than ignored,
                // so unbalanced profiling shows up immediately.
                if (_stack.Value.Count == 0)
                {
                    throw new InvalidOperationException("Leave was called without Enter.");
                }

                EnterMethodInfo enter = _stack.Value.Pop();

                // Pairs are matched by the full method string, so Enter and Leave must be called
                // from the same method, including the same overload.
                if (enter.Method != methodFullName)
                {
                    throw new InvalidOperationException(string.Format("Enter and Leave not in sync. Leaving method {0} but expected method {1}.", methodFullName, enter.Method));
                }

                // Wall-clock difference. For example, entered at 10:00:00.250 and left at
                // 10:00:01.000 gives 00:00:00.7500000.
                TimeSpan duration = DateTime.Now.Subtract(enter.Time);

                sb.AppendFormat("Leaving ({0}) -> {1}  at", duration, methodFullName);
            }

            sb.Append(Environment.NewLine);
            // The file name and line come from debug symbols. Without them the file name is empty
            // and the line is 0.
            sb.AppendFormat("{0}({1})", frame.GetFileName(), frame.GetFileLineNumber());

            Trace.WriteLine(sb.ToString());
        }

        /// <summary>
        /// Build a string out of a logging method and the method that the log was called from in format Class.Method(Type param1, ...).
        /// </summary>
        /// <param name="frame">Frame of the method that called the log.</param>
        /// <returns>String with the stack trace of the calling method.</returns>
        private static string BuildMethodString(StackFrame frame)
        {
            MethodBase method = frame.GetMethod();

            // MethodBase.ToString includes the return and parameter types. For example, Run(int)
            // on Worker becomes "Worker.Void Run(Int32)", which distinguishes overloads when
            // matching.
            return string.Format("{0}.{1}", method.DeclaringType.Name, method.ToString());
        }

        /// <summary>
        /// Gets the frame of the method that called the profiler.
        /// </summary>
        /// <returns>The frame to inspect</returns>
        private static StackFrame GetStackFrame()
        {
            // The true argument requests file and line information, which BuildMethodString does
            // not need but the trace line does.
            StackTrace trace = new StackTrace(SkipFrames, true);
            return trace.GetFrame(0);
        }

        /// <summary>
        /// Gets the current thread's stack count.
        /// </summary>
        public static int StackCount
        {
            get { return _stack.Value.Count; }
        }

        /// <summary>
        /// Information structure. Used with enter/leave to calculate execution duration.
        /// </summary>
        private sealed class EnterMethodInfo
        {
            private readonly string _method;
            private readonly DateTime _time;

            /// <summary>
            /// Create instance of EnterMethodInfo.
            /// </summary>
            /// <param name="method">The entering method.</param>
            /// <param name="enterTime">Time when method was entered.</param>
            public EnterMethodInfo(string method, DateTime enterTime)
            {
                // An empty name is rejected because Leave compares names to pair entries.
                if (string.IsNullOrEmpty(method))
                    throw new ArgumentException("Value cannot be null or empty.", "method");

                _method = method;
                _time = enterTime;
            }

            /// <summary>
            /// Method that is being profiled.
            /// </summary>
            public string Method
            {
                get { return _method; }
            }

            /// <summary>
            /// Time when method was entered.
            /// </summary>
            public DateTime Time
            {
                get { return _time; }
            }
        }

    }
}
