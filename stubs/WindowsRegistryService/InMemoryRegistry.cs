// Stand-in for the Windows service that hosts the WindowsRegistryService capability: runs its commands on an in-memory registry.
using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixvevo.Bridge.Stubs.WindowsRegistryService
{
    /// <summary>
    /// In-memory registry that runs the commands of WindowsRegistryServiceCommands, kept for the life of the process
    /// </summary>
    public sealed class InMemoryRegistry
    {
        /// <summary>
        /// Name of the capability
        /// </summary>
        public const string ServiceName = "WindowsRegistryService";

        /// <summary>
        /// Root keys by name and by short name
        /// </summary>
        private readonly Dictionary<string, RegistryKeyNode> roots = new Dictionary<string, RegistryKeyNode>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Constructor of the class: every root exists, empty
        /// </summary>
        public InMemoryRegistry()
        {
            string[,] rootNames =
            {
                { "HKEY_LOCAL_MACHINE", "HKLM" },
                { "HKEY_CURRENT_USER", "HKCU" },
                { "HKEY_CLASSES_ROOT", "HKCR" },
                { "HKEY_USERS", "HKU" },
                { "HKEY_CURRENT_CONFIG", "HKCC" }
            };
            for (int i = 0; i < rootNames.GetLength(0); i++)
            {
                RegistryKeyNode root = new RegistryKeyNode(rootNames[i, 0], null);
                roots[rootNames[i, 0]] = root;
                roots[rootNames[i, 1]] = root;
            }
        }

        /// <summary>
        /// Runs one command
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException">the error code of WindowsRegistryServiceErrors to send back, with its detail as message</exception>
        /// <param name="serviceName">capability asked for</param>
        /// <param name="command">command number</param>
        /// <param name="parameters">parameters that the request classes send</param>
        /// <returns>the result of the command</returns>
        public JToken Execute(string serviceName, uint command, JObject parameters)
        {
            if (serviceName != ServiceName)
            {
                throw Fail(WindowsRegistryServiceErrors.FunctionNotFoundError, serviceName);
            }

            string keyPath = (string)parameters[Constants.KeyPathJsonName];
            string valueName = (string)parameters[Constants.RegKeyValueNameJsonName];
            bool expandString = (bool?)parameters[Constants.ExpandStringJsonName] ?? false;

            lock (roots)
            {
                switch ((WindowsRegistryServiceCommands)command)
                {
                    case WindowsRegistryServiceCommands.CheckRegistryPathExists:
                        return FindKey(keyPath, false) != null;
                    case WindowsRegistryServiceCommands.WriteRegistryKey:
                        FindKey(keyPath, true);
                        return true;
                    case WindowsRegistryServiceCommands.ReadRegistryValue:
                        JObject result = new JObject();
                        if (GetKey(keyPath).Values.TryGetValue(valueName, out RegistryValueResult value))
                        {
                            result[valueName] = Describe(value, expandString);
                        }
                        return result;
                    case WindowsRegistryServiceCommands.ReadRegistryValues:
                        return DescribeValues(GetKey(keyPath), expandString);
                    case WindowsRegistryServiceCommands.WriteRegistryValue:
                        RegistryKeyNode key = GetKey(keyPath);
                        key.Values[valueName] = ConvertValue((int)parameters[Constants.RequestedDataTypeJsonName], parameters[Constants.WriteDataValueJsonName]);
                        return true;
                    case WindowsRegistryServiceCommands.DeleteRegistryKey:
                        RegistryKeyNode deleted = GetKey(keyPath);
                        if (deleted.Parent == null)
                        {
                            throw Fail(WindowsRegistryServiceErrors.KeyPathNotAllowedError, keyPath);
                        }
                        return deleted.Parent.SubKeys.Remove(deleted.Name);
                    case WindowsRegistryServiceCommands.DeleteRegistryValue:
                        return GetKey(keyPath).Values.Remove(valueName);
                    case WindowsRegistryServiceCommands.ReadRegistrySubKeys:
                        return DescribeTree(GetKey(keyPath));
                    default:
                        throw Fail(WindowsRegistryServiceErrors.FunctionNotFoundError, command.ToString());
                }
            }
        }

        /// <summary>
        /// Finds a key of a path ROOT\sub\sub
        /// </summary>
        /// <param name="keyPath">path of the key</param>
        /// <param name="create">if the key and its missing parents are created</param>
        /// <returns>the key, or null when it doesn't exist</returns>
        private RegistryKeyNode FindKey(string keyPath, bool create)
        {
            string[] names = keyPath.Split('\\', StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0 || !roots.TryGetValue(names[0], out RegistryKeyNode key))
            {
                throw Fail(WindowsRegistryServiceErrors.InvalidRootKeyError, keyPath);
            }

            foreach (string name in names.Skip(1))
            {
                if (!key.SubKeys.TryGetValue(name, out RegistryKeyNode subKey))
                {
                    if (!create)
                    {
                        return null;
                    }
                    subKey = new RegistryKeyNode(name, key);
                    key.SubKeys[name] = subKey;
                }
                key = subKey;
            }
            return key;
        }

        /// <summary>
        /// Finds a key that must exist
        /// </summary>
        /// <param name="keyPath">path of the key</param>
        /// <returns>the key</returns>
        private RegistryKeyNode GetKey(string keyPath)
        {
            return FindKey(keyPath, false) ?? throw Fail(WindowsRegistryServiceErrors.KeyPathNotFoundError, keyPath);
        }

        /// <summary>
        /// Converts the data to write as its data type says
        /// </summary>
        /// <param name="dataType">number of the requested data type</param>
        /// <param name="data">data to write</param>
        /// <returns>the value to store</returns>
        private static RegistryValueResult ConvertValue(int dataType, JToken data)
        {
            RegistryValueDataTypes type = (RegistryValueDataTypes)dataType;
            object converted;
            switch (type)
            {
                case RegistryValueDataTypes.REG_SZ:
                case RegistryValueDataTypes.REG_EXPAND_SZ:
                case RegistryValueDataTypes.REG_LINK:
                    converted = data.ToObject<string>();
                    break;
                case RegistryValueDataTypes.REG_DWORD:
                case RegistryValueDataTypes.REG_DWORD_BIG_ENDIAN:
                    converted = data.ToObject<int>();
                    break;
                case RegistryValueDataTypes.REG_QWORD:
                    converted = data.ToObject<long>();
                    break;
                case RegistryValueDataTypes.REG_BINARY:
                    converted = Convert.ToHexString(Convert.FromHexString(data.ToObject<string>()));
                    break;
                case RegistryValueDataTypes.REG_MULTI_SZ:
                    converted = data.ToObject<string[]>();
                    break;
                default:
                    throw Fail(WindowsRegistryServiceErrors.InvalidRequestedValueDataType, dataType.ToString());
            }
            return new RegistryValueResult { DataType = type, DataValue = converted };
        }

        /// <summary>
        /// The JSON of a value, {dataType, valueData}
        /// </summary>
        /// <param name="value">stored value</param>
        /// <param name="expandString">if a REG_EXPAND_SZ value comes back with its %VARIABLES% expanded</param>
        /// <returns>the JSON of the value</returns>
        private static JToken Describe(RegistryValueResult value, bool expandString)
        {
            if (expandString && value.DataType == RegistryValueDataTypes.REG_EXPAND_SZ)
            {
                value = new RegistryValueResult { DataType = value.DataType, DataValue = Environment.ExpandEnvironmentVariables((string)value.DataValue) };
            }
            return JToken.FromObject(value);
        }

        /// <summary>
        /// The JSON of every value of a key, name to {dataType, valueData}
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="expandString">if REG_EXPAND_SZ values come back with their %VARIABLES% expanded</param>
        /// <returns>name to value</returns>
        private static JObject DescribeValues(RegistryKeyNode key, bool expandString)
        {
            return new JObject(key.Values.Select(pair => new JProperty(pair.Key, Describe(pair.Value, expandString))));
        }

        /// <summary>
        /// The JSON of a key's values and, down the tree, of its sub keys
        /// </summary>
        /// <param name="key">the key</param>
        /// <returns>name to value or sub key</returns>
        private static JObject DescribeTree(RegistryKeyNode key)
        {
            JObject tree = DescribeValues(key, false);
            foreach (RegistryKeyNode subKey in key.SubKeys.Values)
            {
                tree[subKey.Name] = DescribeTree(subKey);
            }
            return tree;
        }

        /// <summary>
        /// The exception of an error to send back
        /// </summary>
        /// <param name="errorCode">code of WindowsRegistryServiceErrors</param>
        /// <param name="errorDetail">what fills the message's {0}</param>
        /// <returns>exception with the code and the detail as message</returns>
        private static CustomErrorHandlingException Fail(int errorCode, string errorDetail)
        {
            return new CustomErrorHandlingException(errorCode, errorDetail);
        }
    }
}
