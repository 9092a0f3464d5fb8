using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects
{
    /// <summary>
    /// JSON Object that the Capability (Read Registry Value) receives
    /// </summary>
    public sealed class ReadRegistryValueRequest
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
        /// If the string needs to be expanded
        /// </summary>
        [JsonProperty(PropertyName = Constants.ExpandStringJsonName)]
        public bool ExpandString
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="inKeyPath">value to read key path</param>
        /// <param name="inKeyValueName">value to read value name</param>
        /// <param name="inExpandString">if the value needs to be expanded</param>
        public ReadRegistryValueRequest(string inKeyPath, string inKeyValueName, bool inExpandString = false)
        {
            // Passed to GenerateException to name where the error came from.
            string errorMethodName = "ReadRegistryValueRequest";

            UtilHelper Util = new UtilHelper(SystemInformationEventSource.Log, WindowsRegistryServiceErrors.ErrorMessages);

            // An empty path is rejected just like null.
            if (string.IsNullOrEmpty(inKeyPath))
            {
                var argNullex = new ArgumentNullException("KeyPath");

                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            // An empty value name is rejected as well. The caller's name is also used later to
            // pick the entry out of the response.
            if (string.IsNullOrEmpty(inKeyValueName))
            {
                var argNullex = new ArgumentNullException("KeyValueName");

                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            // All checks run before any property is set, so a thrown constructor leaves nothing
            // partly assigned.
            KeyPath = inKeyPath;
            KeyValueName = inKeyValueName;
            // Not validated. It defaults to false, so REG_EXPAND_SZ data comes back unexpanded
            // unless the caller asks.
            ExpandString = inExpandString;
            
        }
    }
}
