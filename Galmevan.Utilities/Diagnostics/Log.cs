namespace Galmevan.Utilities.Diagnostics
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Tracing and debugging helper methods.
    /// Defines conditional methods for tracing.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Id not specified used that indicates id is not known.
        /// </summary>
        private const int IdNotSpecified = -1;

        /// <summary>
        /// Trace source used for logging trace messages.
        /// </summary>
        private static readonly TraceSource _traceSource = new TraceSource("Dradevel.Utilities.Diagnostics.LogTraceSource");

        /// <summary>
        /// EventLof for writting exceptions.
        /// </summary>
        private static EventLog eventLog = null;

        /// <summary>
        /// Writes a specified message using the application name as source 
        /// into <see cref="EventLogEntryType.Error"/> category of the application event log
        /// on the local computer.
        /// Used as a fallback in case logging to the TraceSource fails.
        /// It is highly unlikely that writing to application event log will fail,
        /// if it does the exception is simply swallowed.
        /// </summary>
        /// <param name="shortDescription">Short description of exception source.</param>
        /// <param name="e">Exception to write.</param>
        public static void WriteExceptionToApplicationEventLog(string shortDescription, Exception e)
        {
            // The event log object is created on the first fallback only, so an application whose
            // trace source never fails never opens the event log. The source name is fixed here
            // and is not the application name. The source is set before the object is published,
            // so another thread never writes through an event log without one.
            if (eventLog == null)
            {
                eventLog = new EventLog { Source = "Dradevel.Utilities.Diagnostics.Log" };
            }

            // Only the write is guarded. If this method also failed, the error would reach the
            // Critical, Error, Warning, Information or Verbose caller and break its own catch
            // block.
            try
            {
                // Only the exception message is written, not its stack trace, together with the
                // text that could not be traced and the name of the trace source.
                eventLog.WriteEntry(
                    string.Format(
                        "Unable to write \"{0}\" to {1}{2}Message: {3}",
                        shortDescription,
                        _traceSource.Name,
                        Environment.NewLine,
                        e.Message),
                    EventLogEntryType.Error);
            }
            catch (Exception)
            {
                // Just swallow this exception, 
                // logging to the EventLog failed and the application
                // has no other way of reporting the error.
            }
        }

        #region Tracing/Logging

        /// <summary>
        /// Trace an informational message corresponding to a critical condition.
        /// </summary>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Critical(string message)
        {
            // IdNotSpecified (-1) marks events that the caller gave no id, so they can be told
            // apart from id 0.
            Critical(IdNotSpecified, message);
        }

        /// <summary>
        /// Trace an informational message corresponding to a critical condition.
        /// </summary>
        /// <param name="id">The id of the event.</param>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Critical(int id, string message)
        {
            // Any exception thrown by the trace source or its listeners is caught and sent to the
            // event log. A tracing call therefore never fails because of the logging channel
            // itself.
            try
            {
                // Whether this reaches any listener depends on the trace source's switch and the
                // listeners configured for this source name. Filtering happens there, not in this
                // class.
                _traceSource.TraceEvent(TraceEventType.Critical, id, message);
            }
            catch (Exception e)
            {
                // The fallback text repeats the level, id and message, so the event log entry
                // shows what was lost.
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Critical.ToString(), id, message), e);
            }
        }

        /// <summary>
        /// Trace an informational message corresponding to a critical condition.
        /// </summary>
        /// <param name="format">The message format to use.</param>
        /// <param name="args">The parameters referenced by the given format.</param>
        [Conditional("TRACE")]
        public static void Critical(string format, params object[] args)
        {
            // Because of the Conditional attribute, call sites compiled without the TRACE symbol
            // drop the whole call, including evaluation of the args.
            try
            {
                // Formatting is left to the trace source, so args are only formatted when the
                // event passes the switch.
                _traceSource.TraceEvent(TraceEventType.Critical, IdNotSpecified, format, args);
            }
            catch (Exception e)
            {
                // Only the level and the default id are written here. The format and args do not
                // appear in the fallback entry.
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Critical.ToString(), IdNotSpecified, ""), e);
            }
        }


        /// <summary>
        /// Trace an informational message corresponding to an erroneous event.
        /// </summary>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Error(string message)
        {
            // Same as the other single-message overloads: forwards with IdNotSpecified so there is
            // one place that does the try and fallback.
            Error(IdNotSpecified, message);
        }

        /// <summary>
        /// Trace an informational message corresponding to an erroneous event.
        /// </summary>
        /// <param name="id">The id of the event.</param>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Error(int id, string message)
        {
            try
            {
                // Error events pass the default switch levels that let errors through, unlike
                // Verbose ones.
                _traceSource.TraceEvent(TraceEventType.Error, id, message);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Error.ToString(), id, message), e);
            }
        }

        /// <summary>
        /// Trace an informational message corresponding to an erroneous event.
        /// </summary>
        /// <param name="format">The message format to use.</param>
        /// <param name="args">The parameters referenced by the given format.</param>
        [Conditional("TRACE")]
        public static void Error(string format, params object[] args)
        {
            try
            {
                // The format and args go to TraceEvent unformatted, so a format that does not
                // match its args is handled inside the trace call and caught below.
                _traceSource.TraceEvent(TraceEventType.Error, IdNotSpecified, format, args);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Error.ToString(), IdNotSpecified, ""), e);
            }
        }


        /// <summary>
        /// Trace an informational message corresponding to a warning.
        /// </summary>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Warning(string message)
        {
            // Forwarding keeps the behaviour identical to the id overload, including the event log
            // fallback.
            Warning(IdNotSpecified, message);
        }

        /// <summary>
        /// Trace an informational message corresponding to a warning.
        /// </summary>
        /// <param name="id">The id of the event.</param>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Warning(int id, string message)
        {
            try
            {
                _traceSource.TraceEvent(TraceEventType.Warning, id, message);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Warning.ToString(), id, message), e);
            }
        }

        /// <summary>
        /// Trace an informational message corresponding to a warning.
        /// </summary>
        /// <param name="format">The message format to use.</param>
        /// <param name="args">The parameters referenced by the given format.</param>
        [Conditional("TRACE")]
        public static void Warning(string format, params object[] args)
        {
            try
            {
                _traceSource.TraceEvent(TraceEventType.Warning, IdNotSpecified, format, args);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Warning.ToString(), IdNotSpecified, ""), e);
            }
        }


        /// <summary>
        /// Trace a informational message from the application.
        /// </summary>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Information(string message)
        {
            // Forwarding keeps the behaviour identical to the id overload, including the event log
            // fallback.
            Information(IdNotSpecified, message);
        }

        /// <summary>
        /// Trace a informational message from the application.
        /// </summary>
        /// <param name="id">The id of the event.</param>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Information(int id, string message)
        {
            try
            {
                _traceSource.TraceEvent(TraceEventType.Information, id, message);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Information.ToString(), id, message), e);
            }
        }
        
        /// <summary>
        /// Trace a informational message from the application.
        /// </summary>
        /// <param name="format">The message format to use.</param>
        /// <param name="args">The parameters referenced by the given format.</param>
        [Conditional("TRACE")]
        public static void Information(string format, params object[] args)
        {
            try
            {
                _traceSource.TraceEvent(TraceEventType.Information, IdNotSpecified, format, args);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Information.ToString(), IdNotSpecified, ""), e);
            }
        }

        /// <summary>
        /// Trace supplementary informational message from the application.
        /// </summary>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Verbose(string message)
        {
            // Forwarding keeps the behaviour identical to the id overload, including the event log
            // fallback.
            Verbose(IdNotSpecified, message);
        }

        /// <summary>
        /// Trace supplementary informational message from the application.
        /// </summary>
        /// <param name="id">The id of the event.</param>
        /// <param name="message">The message to trace.</param>
        [Conditional("TRACE")]
        public static void Verbose(int id, string message)
        {
            try
            {
                // Verbose is the lowest level here. A switch set to Information or higher filters
                // it out before any listener sees it.
                _traceSource.TraceEvent(TraceEventType.Verbose, id, message);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Verbose.ToString(), id, message), e);
            }
        }
        
        /// <summary>
        /// Trace supplementary informational message from the application.
        /// </summary>
        /// <param name="format">The message format to use.</param>
        /// <param name="args">The parameters referenced by the given format.</param>
        [Conditional("TRACE")]
        public static void Verbose(string format, params object[] args)
        {
            try
            {
                _traceSource.TraceEvent(TraceEventType.Verbose, IdNotSpecified, format, args);
            }
            catch (Exception e)
            {
                WriteExceptionToApplicationEventLog(string.Format("({0}) id:{1}, message {2}", TraceEventType.Verbose.ToString(), IdNotSpecified, ""), e);
            }
        }

        /// <summary>
        /// Trace a debug message to the Debug and DebugHistory lists in Trace.
        /// </summary>
        /// <param name="message">The message to trace.</param>
        [Conditional("DEBUG")]
        public static void Debug(string message)
        {
            // This writes to the static Trace listeners, not to this class's trace source. It
            // ignores the source switch and has no event log fallback. Calls compile only where
            // DEBUG is defined.
            Trace.WriteLine(message);
        }

        /// <summary>
        /// Trace a debug message to the Debug and DebugHistory lists in Trace.
        /// </summary>
        /// <param name="format">The message format to use.</param>
        /// <param name="args">The parameters referenced by the given format.</param>
        [Conditional("DEBUG")]
        public static void Debug(string format, params object[] args)
        {
            // The format is applied eagerly here and is not inside a try block, so a format that
            // does not match its args throws into the caller.
            Trace.WriteLine(string.Format(format, args));
        }

        #endregion

        /// <summary>
        /// This exposes the source's switch so callers can raise or lower the traced level at run
        /// time without reconfiguring.
        /// </summary>
        public static SourceSwitch Switch
        {
            get { return _traceSource.Switch; }
        }
    }
}
