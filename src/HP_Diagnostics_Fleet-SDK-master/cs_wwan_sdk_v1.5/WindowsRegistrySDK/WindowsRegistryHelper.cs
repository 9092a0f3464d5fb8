using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK
{
    /// <summary>
    /// Class to use the Windows Registry Service
    /// </summary>
    public class WindowsRegistryHelper
    {
        /// <summary>
        /// Windows Registry Service Name
        /// </summary>
        private const string WindowsRegistryServiceName = "WindowsRegistryService";

        /// <summary>
        /// RPC Client Enpoint name
        /// </summary>
        private const string RpcClientEndPointName = "HPSysInfoRpcEndpoint";

        /// <summary>
        /// RPC Client for the library
        /// </summary>
        private static RpcClient client = RpcClient.GetClientForEndpoint(RpcClientEndPointName);

        /// <summary>
        /// Logger tool for the library
        /// </summary>
        private static SystemInformationEventSource logger = SystemInformationEventSource.Log;

        /// <summary>
        /// Util class for the library
        /// </summary>
        private static UtilHelper utilHelper = new UtilHelper(logger, WindowsRegistryServiceErrors.ErrorMessages);

        /// <summary>
        /// Returns the server info detail of the client
        /// </summary>
        public static ServerInfo ServerInfo
        {
            // The client is created once, in a static initializer, and is shared by every call. If
            // endpoint creation fails there, any use of this class throws
            // TypeInitializationException.
            get { return client.RpcServerInfo; }
        }

        #region Public Methods
        /// <summary>
        /// Check if a path exist on Windows Registry
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">path to check</param>
        /// <returns>if the path exists or not</returns>
        public static async Task<bool> CheckKeyPathExistsAsync(string keyPath)
        {
            
            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new CheckKeyPathExistsRequest(keyPath));

            // The request constructor validates the path, so an empty or null path throws before
            // anything is sent. The command number is passed as its uint enum value.
            return await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.CheckRegistryPathExists);

        }

        /// <summary>
        /// Write a registry key
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">key path to write</param>
        /// <returns>if the key path was written or not</returns>
        public static async Task<bool> WriteRegistryKeyAsync(string keyPath)
        {
            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new WriteRegistryKeyRequest(keyPath));

            // Returns the service's bool as given. Path validation happens in the request
            // constructor before the call.
            return await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.WriteRegistryKey);
        }

        /// <summary>
        /// Read a Registry Value
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">keypath to read the value</param>
        /// <param name="keyValueName">the name or property to read</param>
        /// <param name="expandString">If the read title needs to be expanded(ex. %programfiles% to C:\Program Files)</param>
        /// <returns>RegistryValueResult class with Type and Value</returns>
        public static async Task<RegistryValueResult> ReadRegistryValueAsync(string keyPath, string keyValueName, bool expandString = false)
        {
            // method name
            string methodName = "ReadRegistryValueAsync";

            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new ReadRegistryValueRequest(keyPath, keyValueName, expandString));

            // Runs the command with the capability name and parameters as a JSON
            JToken json = await RpcClientUtil.RunCustomCapabilityCommandAsync<JToken>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.ReadRegistryValue);

            // Transforms the capability output JSON Object into the value result
            try
            {
                // The response is an object keyed by value name, and the caller's name must match
                // that key exactly, because lookup is case-sensitive. A missing key gives null,
                // and calling ToObject on it throws. That exception lands in the catch below.
                return json[keyValueName].ToObject<RegistryValueResult>();
            }
            catch (Exception ex)
            {
                // Only conversion failures are rewrapped here. Errors from the RPC call above are
                // outside this try and propagate as they are.
                throw utilHelper.GenerateException(methodName, ex.Message, ex);
            }
        }

        /// <summary>
        /// Read Registry Values
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">Key path to read the values</param>
        /// <param name="expandString">if the values need to be expanded(ex. %programfiles% to C:\Program Files)</param>
        /// <returns>Dictionary with the values of the path</returns>
        public static async Task<Dictionary<string, RegistryValueResult>> ReadRegistryValuesAsync(string keyPath, bool expandString = false)
        {
            // method name
            string methodName = "ReadRegistryValuesAsync";

            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new ReadRegistryValuesRequest(keyPath, expandString));

            // Runs the command with the capability name and parameters as a JSON
            JObject json = await RpcClientUtil.RunCustomCapabilityCommandAsync<JObject>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.ReadRegistryValues);

            // Transforms all the capability output JSON Object into a dictionary
            try
            {
                // Each property name becomes a dictionary key and each value becomes a
                // RegistryValueResult. If the response is null, this throws, and the catch rewraps
                // it.
                return json.ToObject<Dictionary<string, RegistryValueResult>>();
            }
            catch (Exception ex)
            {
                // Only conversion failures are rewrapped here. RPC errors propagate from the call
                // above.
                throw utilHelper.GenerateException(methodName, ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes a Registry Key
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">key path to delete</param>
        /// <returns>if the key path was deleted or not</returns>
        public static async Task<bool> DeleteRegistryKeyAsync(string keyPath)
        {
            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new DeleteRegistryKeyRequest(keyPath));

            // Returns the service's bool as given. An empty or null path throws before the call.
            return await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.DeleteRegistryKey);
        }

        /// <summary>
        /// Deletes a Registry Value
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">value's key path</param>
        /// <param name="valueName">value to delete</param>
        /// <returns>if the key value was deleted or not</returns>
        public static async Task<bool> DeleteRegistryValueAsync(string keyPath, string valueName)
        {
            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new DeleteRegistryValueRequest(keyPath, valueName));

            // Both the path and the value name are checked in the request constructor before
            // anything is sent.
            return await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.DeleteRegistryValue);
        }

        /// <summary>
        /// Reads the sub key of one key
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">Key to read all its values + subkeys</param>
        /// <returns>Dictionary of subkeys + values of the key</returns>
        public static async Task<Dictionary<string, object>> ReadRegistrySubKeysAsync(string keyPath)
        {
            // method name
            string methodName = "ReadRegistrySubKeysAsync";

            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new ReadRegistrySubKeysRequest(keyPath));

            // Run the command with the capability name and parameters as a JSON
            JObject json = await RpcClientUtil.RunCustomCapabilityCommandAsync<JObject>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.ReadRegistrySubKeys);

            // Transforms all the capability output JSON Object into a dictionary
            try
            {
                // This round trip gives a plain dictionary, but nested objects and arrays stay
                // JObject and JArray, not nested dictionaries. A null response serializes to
                // "null" and comes back as null without throwing.
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(json));
            }
            catch (Exception ex)
            {
                // Only conversion failures are rewrapped here. RPC errors propagate from the call
                // above.
                throw utilHelper.GenerateException(methodName, ex.Message, ex);
            }
        }


        /// <summary>
        /// Writes a Registry Value
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException"></exception>
        /// <param name="keyPath">value key path</param>
        /// <param name="keyValueName">value's name</param>
        /// <param name="requestedDataType">the data type of the registry value to write</param>
        /// <param name="writeDataValue">the data value to write</param>
        /// <returns>if the value was written or not</returns>
        public static async Task<bool> WriteRegistryValueAsync(string keyPath, string keyValueName, RegistryValueDataTypes requestedDataType, object writeDataValue)
        {
            // Construct the parameters for the Capability
            string parametersJson = JsonConvert.SerializeObject(new WriteRegistryValueRequest(keyPath, keyValueName, requestedDataType, writeDataValue));

            // The serialized request includes the private requested data type through its
            // JsonProperty attribute. A null data value throws before the call.
            return await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, WindowsRegistryServiceName, parametersJson, (uint)WindowsRegistryServiceCommands.WriteRegistryValue);
        }
        #endregion

    }
}
