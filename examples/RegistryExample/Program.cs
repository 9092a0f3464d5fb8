/*
 * Runs one fixed pass against the registry service through WindowsRegistryHelper. It creates a
 * subkey, writes four values of different data types, reads them back, prints the server details,
 * then deletes a value and the key and checks the path. Each step's result goes to the console as
 * JSON through Print. The first CustomErrorHandlingException stops the pass and makes the exit
 * code 1.
 */
using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Ixvevo.Bridge.Examples.RegistryExample
{
    /// <summary>
    /// Example caller of the SDK: creates, reads and deletes a key and its values
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example against the service, and prints each result
        /// </summary>
        /// <returns>0 when all went through, 1 on the SDK's error</returns>
        public static async Task<int> Main()
        {
            const string keyPath = @"HKCU\Software\RegistryExample";
            try
            {
                // Creates the Settings subkey so that ReadRegistrySubKeys below has a subkey under
                // keyPath to list.
                Print("WriteRegistryKey", await WindowsRegistryHelper.WriteRegistryKeyAsync(keyPath + @"\Settings"));
                Print("WriteRegistryValue REG_SZ", await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Name", RegistryValueDataTypes.REG_SZ, "example"));
                Print("WriteRegistryValue REG_DWORD", await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Count", RegistryValueDataTypes.REG_DWORD, 42));
                Print("WriteRegistryValue REG_EXPAND_SZ", await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Home", RegistryValueDataTypes.REG_EXPAND_SZ, @"%HOME%\data"));
                Print("WriteRegistryValue REG_MULTI_SZ", await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Tags", RegistryValueDataTypes.REG_MULTI_SZ, new[] { "one", "two" }));
                // Reads back the REG_EXPAND_SZ value written above, passing true.
                Print("ReadRegistryValue Home expanded", await WindowsRegistryHelper.ReadRegistryValueAsync(keyPath, "Home", true));
                Print("ReadRegistryValues", await WindowsRegistryHelper.ReadRegistryValuesAsync(keyPath));
                Print("ReadRegistrySubKeys", await WindowsRegistryHelper.ReadRegistrySubKeysAsync(keyPath));
                Print("ServerInfo", WindowsRegistryHelper.ServerInfo);
                // Removes one value before its key is deleted.
                Print("DeleteRegistryValue Count", await WindowsRegistryHelper.DeleteRegistryValueAsync(keyPath, "Count"));
                Print("DeleteRegistryKey", await WindowsRegistryHelper.DeleteRegistryKeyAsync(keyPath));
                // Runs after the key is deleted, so it checks a path that was just removed.
                Print("CheckKeyPathExists", await WindowsRegistryHelper.CheckKeyPathExistsAsync(keyPath));
                return 0;
            }
            catch (CustomErrorHandlingException ex)
            {
                // Only SDK exceptions are caught here; any other exception leaves Main unhandled.
                Console.WriteLine($"SDK error {ex.ErrorCode}: {ex.Message}");
                return 1;
            }
        }

        /// <summary>
        /// Prints a result as JSON
        /// </summary>
        /// <param name="what">what was done</param>
        /// <param name="result">its result</param>
        private static void Print(string what, object result)
        {
            // Takes object, so results of any type, including ServerInfo, go through the same JSON
            // serialization.
            Console.WriteLine($"{what}: {JsonConvert.SerializeObject(result)}");
        }
    }
}
