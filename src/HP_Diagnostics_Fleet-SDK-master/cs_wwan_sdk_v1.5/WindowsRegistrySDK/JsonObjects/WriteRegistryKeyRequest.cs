using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects
{
    /// <summary>
    /// JSON Object that the Capability (Write Registry Key) receives
    /// </summary>
    public sealed class WriteRegistryKeyRequest
    {
        /// <summary>
        /// the key path
        /// </summary>
        [JsonProperty(PropertyName = Constants.KeyPathJsonName)]
        public string KeyPath { get; set; }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="inKeyPath">key path to write</param>
        public WriteRegistryKeyRequest(string inKeyPath)
        {
            // Passed to GenerateException to name where the error came from.
            string errorMethodName = "WriteRegistryKeyRequest";

            UtilHelper Util = new UtilHelper(SystemInformationEventSource.Log, WindowsRegistryServiceErrors.ErrorMessages);

            // An empty path is rejected just like null. Validation runs before any request JSON is
            // built.
            if (string.IsNullOrEmpty(inKeyPath))
            {
                var argNullex = new ArgumentNullException("KeyPath");

                // The ArgumentNullException only supplies the message and inner exception.
                // GenerateException's result is what gets thrown.
                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            KeyPath = inKeyPath;
            
        }
    }
}
