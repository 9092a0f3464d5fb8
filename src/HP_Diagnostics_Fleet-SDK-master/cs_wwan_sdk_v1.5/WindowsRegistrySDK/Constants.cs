namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK
{
    /// <summary>
    /// Constants to use in the library
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// JSON name of the key path attribute
        /// </summary>
        public const string KeyPathJsonName = "keyPath";
        /// <summary>
        /// JSON name of the expand string attribute 
        /// </summary>
        public const string ExpandStringJsonName = "expandString";
        /// <summary>
        /// JSON name of the result attribute 
        /// </summary>
        public const string ResultJsonName = "result";
        /// <summary>
        /// JSON name of the reg key value name attribute
        /// </summary>
        public const string RegKeyValueNameJsonName = "regKeyValueName";

        /// <summary>
        /// JSON name of the data type attribute
        /// </summary>
        public const string DataTypeJsonName = "dataType";
        /// <summary>
        /// JSON name of the value data attribute
        /// </summary>
        public const string ValueDataJsonName = "valueData";
        /// <summary>
        /// JSON name of the requested data type attribute 
        /// </summary>
        public const string RequestedDataTypeJsonName = "requestedDataType";
        /// <summary>
        /// JSON name of the write data value attribute
        /// </summary>
        public const string WriteDataValueJsonName = "writeDataValue";
    }
}
