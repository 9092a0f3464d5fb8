using System.Diagnostics.Tracing;

namespace Ixvevo.Bridge.Logging
{
    /// <summary>
    /// Event source that logs what the Bridge client does
    /// </summary>
    [EventSource(Name = "Ixvevo-Bridge-SystemInformation")]
    public sealed class SystemInformationEventSource : EventSource
    {
        /// <summary>
        /// The one instance of the event source
        /// </summary>
        public static readonly SystemInformationEventSource Log = new SystemInformationEventSource();

        /// <summary>
        /// Logs an error of a method
        /// </summary>
        /// <param name="methodName">method that failed</param>
        /// <param name="errorCode">error code of what failed</param>
        /// <param name="message">error message</param>
        [Event(1, Level = EventLevel.Error)]
        public void Error(string methodName, int errorCode, string message)
        {
            WriteEvent(1, methodName, errorCode, message);
        }

        /// <summary>
        /// Logs a command sent to a service
        /// </summary>
        /// <param name="serviceName">service that runs the command</param>
        /// <param name="command">command number</param>
        [Event(2, Level = EventLevel.Informational)]
        public void CommandRun(string serviceName, uint command)
        {
            WriteEvent(2, new object[] { serviceName, command });
        }
    }
}
