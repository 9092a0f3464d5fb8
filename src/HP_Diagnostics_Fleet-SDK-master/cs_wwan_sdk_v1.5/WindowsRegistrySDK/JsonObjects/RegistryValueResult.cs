using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Newtonsoft.Json;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects
{
    /// <summary>
    /// JSON Object that the Capability (Read Registry Value/Values) returns
    /// </summary>
    public sealed class RegistryValueResult
    {
        /// <summary>
        /// The type of the value
        /// </summary>
        [JsonProperty(PropertyName = Constants.DataTypeJsonName)]
        public RegistryValueDataTypes DataType { get; set; }

        /// <summary>
        /// the value binded to the type, it can be string, int, string array, hex string...
        /// </summary>
        [JsonProperty(PropertyName = Constants.ValueDataJsonName)]
        public object DataValue
        {
            // Typed as object, so Newtonsoft keeps JSON strings as string and integers as long,
            // and it leaves arrays as JArray instead of typed arrays.
            get;
            set;
        }
    }
}
