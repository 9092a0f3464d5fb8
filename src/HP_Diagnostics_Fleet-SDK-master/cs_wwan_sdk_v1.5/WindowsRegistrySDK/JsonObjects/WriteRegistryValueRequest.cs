using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects
{
    /// <summary>
    /// JSON Object that the Capability (Write Registry Value) receives
    /// </summary>
    public sealed class WriteRegistryValueRequest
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
        /// The type of the value to write
        /// </summary>
        [JsonProperty(PropertyName = Constants.RequestedDataTypeJsonName)]
        private RegistryValueDataTypes RequestedDataType;

        /// <summary>
        /// the value binded to the type to write, it can be a string, an int, an array, and depends on the requested data type
        /// </summary>
        [JsonProperty(PropertyName = Constants.WriteDataValueJsonName)]
        public object WriteDataValue
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="inKeyPath">value to write key path</param>
        /// <param name="inKeyValueName">value to write value name</param>
        /// <param name="inRequestedDataType">The type of the value to write</param>
        /// <param name="inWriteDataValue">the value to write</param>
        public WriteRegistryValueRequest(string inKeyPath, string inKeyValueName, RegistryValueDataTypes inRequestedDataType, object inWriteDataValue)
        {
            // Passed to GenerateException to name where the error came from.
            string errorMethodName = "WriteRegistryValueRequest";

            UtilHelper Util = new UtilHelper(SystemInformationEventSource.Log, WindowsRegistryServiceErrors.ErrorMessages);
            
            // An empty path is rejected just like null.
            if (string.IsNullOrEmpty(inKeyPath))
            {
                var argNullex = new ArgumentNullException("KeyPath");

                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            // An empty value name is rejected just like null.
            if (string.IsNullOrEmpty(inKeyValueName))
            {
                var argNullex = new ArgumentNullException("KeyValueName");

                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            // Only null is rejected. Nothing in this constructor checks that the value's shape
            // fits the requested data type.
            if (inWriteDataValue == null)
            {
                var argNullex = new ArgumentNullException("WriteDataValue");

                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            // Every check runs before assignment, so nothing is set when the constructor throws.
            KeyPath = inKeyPath;
            KeyValueName = inKeyValueName;
            // This is a private field, but its JsonProperty attribute makes Newtonsoft write it as
            // requestedDataType. Without that attribute the service would not receive a type.
            RequestedDataType = inRequestedDataType;
            WriteDataValue = inWriteDataValue;
        }
    }
}
