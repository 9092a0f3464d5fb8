namespace Ixvevo.Bridge.Client.Error
{
    /// <summary>
    /// Turns the error numbers of the services into the error codes that they send back
    /// </summary>
    public static class ErrorParser
    {
        /// <summary>
        /// First error code of the services' own errors
        /// </summary>
        private const int ServiceApplicationErrorBase = 1000;

        /// <summary>
        /// Error code that a service sends back for its own error number
        /// </summary>
        /// <param name="serviceErrorNumber">the service's own error number</param>
        /// <returns>the error code of the reply</returns>
        public static int ServiceApplicationErrorCode(int serviceErrorNumber)
        {
            return ServiceApplicationErrorBase + serviceErrorNumber;
        }
    }
}
