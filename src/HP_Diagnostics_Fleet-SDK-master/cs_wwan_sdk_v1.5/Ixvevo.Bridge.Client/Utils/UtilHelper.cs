using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Logging;
using System;
using System.Collections.Generic;

namespace Ixvevo.Bridge.Client.Utils
{
    /// <summary>
    /// Builds and logs the exceptions of an SDK
    /// </summary>
    public class UtilHelper
    {
        /// <summary>
        /// Logger tool
        /// </summary>
        private readonly SystemInformationEventSource logger;

        /// <summary>
        /// Messages of the service's error codes
        /// </summary>
        private readonly Dictionary<int, string> errorMessages;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="logger">logger tool</param>
        /// <param name="errorMessages">messages of the service's error codes, with {0} for the error detail</param>
        public UtilHelper(SystemInformationEventSource logger, Dictionary<int, string> errorMessages)
        {
            this.logger = logger;
            this.errorMessages = errorMessages;
        }

        /// <summary>
        /// Logs and returns the exception of a method that failed
        /// </summary>
        /// <param name="methodName">method that failed</param>
        /// <param name="message">the cause</param>
        /// <param name="innerException">the exception that caused it</param>
        /// <returns>exception with the error code of the inner exception</returns>
        public CustomErrorHandlingException GenerateException(string methodName, string message, Exception innerException)
        {
            return LogException(innerException.HResult, methodName, message, innerException);
        }

        /// <summary>
        /// Logs and returns the exception of a service's reply with an error code
        /// </summary>
        /// <param name="methodName">method that sent the command</param>
        /// <param name="errorCode">error code of the reply</param>
        /// <param name="errorDetail">error detail of the reply, fills the message's {0}</param>
        /// <returns>exception with the reply's error code</returns>
        public CustomErrorHandlingException GenerateServiceException(string methodName, int errorCode, string errorDetail)
        {
            string message = errorMessages.TryGetValue(errorCode, out string format)
                ? string.Format(format, errorDetail)
                : $"service error {errorCode}: {errorDetail}";

            return LogException(errorCode, methodName, message, null);
        }

        /// <summary>
        /// Logs the error and makes its exception
        /// </summary>
        private CustomErrorHandlingException LogException(int errorCode, string methodName, string message, Exception innerException)
        {
            logger.Error(methodName, errorCode, message);

            return new CustomErrorHandlingException(errorCode, $"{methodName}: {message}", innerException);
        }
    }
}
