using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects
{
    /// <summary>
    /// JSON Object that the Capability (Read Registry Sub Keys) receives
    /// </summary>
    public sealed class ReadRegistrySubKeysRequest
    {
        /// <summary>
        /// the key path
        /// </summary>
        [JsonProperty(PropertyName = Constants.KeyPathJsonName)]
        public string KeyPath { get; set; }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="inKeyPath">key path to read the sub keys from</param>
        public ReadRegistrySubKeysRequest(string inKeyPath)
        {
            string errorMethodName = "ReadRegistrySubKeysRequest";

            UtilHelper Util = new UtilHelper(SystemInformationEventSource.Log, WindowsRegistryServiceErrors.ErrorMessages);

            if (string.IsNullOrEmpty(inKeyPath))
            {
                var argNullex = new ArgumentNullException("KeyPath");

                throw Util.GenerateException(errorMethodName, argNullex.Message, argNullex);
            }

            KeyPath = inKeyPath;
            
        }
    }
}
