using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects
{
    /// <summary>
    /// JSON Object that the Capability (Read Registry Values) receives
    /// </summary>
    public sealed class ReadRegistryValuesRequest
    {
        /// <summary>
        /// the key path
        /// </summary>
        [JsonProperty(PropertyName = Constants.KeyPathJsonName)]
        public string KeyPath { get; set; }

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
        /// <param name="inKeyPath">key path to read the values from</param>
        /// <param name="inExpandString">if the value needs to be expanded</param>
        public ReadRegistryValuesRequest(string inKeyPath, bool inExpandString = false)
        {
            // Passed to GenerateException to name where the error came from.
            string errorMethodName = "ReadRegistryValuesRequest";

            UtilHelper Util = new UtilHelper(SystemInformationEventSource.Log, WindowsRegistryServiceErrors.ErrorMessages);

            // An empty path is rejected just like null. No value name is needed, because every
            // value under the path is read.
            if (string.IsNullOrEmpty(inKeyPath))
            {
                var argNullex = new ArgumentNullException("KeyPath");

                // The ArgumentNullException only supplies the message and inner exception.
                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            KeyPath = inKeyPath;
            // Not validated. It defaults to false, so expansion happens only when requested.
            ExpandString = inExpandString;
        }
    }
}
