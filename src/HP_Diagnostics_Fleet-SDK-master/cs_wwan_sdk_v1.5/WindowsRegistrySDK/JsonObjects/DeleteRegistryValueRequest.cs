using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects
{
    /// <summary>
    /// JSON Object that the Capability (Delete Registry Value) receives
    /// </summary>
    public sealed class DeleteRegistryValueRequest
    {
        /// <summary>
        /// the key path
        /// </summary>
        [JsonProperty(PropertyName = Constants.KeyPathJsonName)]
        public string KeyPath { get; set; }

        /// <summary>
        /// the value name
        /// </summary>
        [JsonProperty(PropertyName = Constants.RegKeyValueNameJsonName)]
        public string KeyValueName
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="inKeyPath">the key path</param>
        /// <param name="inKeyValueName">value id to delete</param>
        public DeleteRegistryValueRequest(string inKeyPath, string inKeyValueName)
        {
            // Passed to GenerateException to name where the error came from.
            string errorMethodName = "DeleteRegistryValueRequest";

            UtilHelper Util = new UtilHelper(SystemInformationEventSource.Log, WindowsRegistryServiceErrors.ErrorMessages);

            // An empty path is rejected just like null, before the value name is looked at.
            if (string.IsNullOrEmpty(inKeyPath))
            {
                var argNullex = new ArgumentNullException("KeyPath");

                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            // KeyPath is set before the value name check. If that check throws, the half-set
            // object is discarded and never serialized.
            KeyPath = inKeyPath;
            
            // An empty value name is rejected too, so this request cannot target a key's unnamed
            // default value.
            if (string.IsNullOrEmpty(inKeyValueName))
            {
                var argNullex = new ArgumentNullException("KeyValueName");

                // The ArgumentNullException only supplies the message and inner exception.
                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            KeyValueName = inKeyValueName;
        }
    }
}
