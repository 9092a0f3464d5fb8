using System;

namespace Ixvevo.Bridge.Client.Error
{
    /// <summary>
    /// Exception thrown by the Bridge client and its SDKs, with the error code of what failed
    /// </summary>
    public class CustomErrorHandlingException : Exception
    {
        /// <summary>
        /// Error code of what failed
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="errorCode">error code of what failed</param>
        /// <param name="message">error message</param>
        /// <param name="innerException">the exception that caused this one, or null</param>
        public CustomErrorHandlingException(int errorCode, string message, Exception innerException = null)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }
    }
}
