using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects;
using Ixvevo.Bridge.Stubs.WindowsRegistryService;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Tests
{
    /// <summary>
    /// Every public call of WindowsRegistryHelper against the stand-in service, started in-process
    /// </summary>
    public class WindowsRegistryHelperTests
    {
        /// <summary>
        /// Starts the stand-in service once
        /// </summary>
        static WindowsRegistryHelperTests()
        {
            new RegistryServiceHost().Start();
        }

        /// <summary>
        /// A key created for one test, under HKCU\Software
        /// </summary>
        private static async Task<string> CreateKeyAsync(string name)
        {
            // Each test passes its own name because keys written by one test are still there for
            // the others.
            string keyPath = @"HKCU\Software\Tests\" + name;
            Assert.True(await WindowsRegistryHelper.WriteRegistryKeyAsync(keyPath));
            return keyPath;
        }

        /// <summary>
        /// A root exists, a key that was never written does not
        /// </summary>
        [Fact]
        public async Task CheckKeyPathExists()
        {
            // Every root exists from the start, under its full name and its short name.
            Assert.True(await WindowsRegistryHelper.CheckKeyPathExistsAsync("HKEY_LOCAL_MACHINE"));
            // A missing sub key gives false, not the key-not-found error that a read gives.
            Assert.False(await WindowsRegistryHelper.CheckKeyPathExistsAsync(@"HKLM\Software\Missing"));
        }

        /// <summary>
        /// Writing a key creates its missing parents; names are case-insensitive
        /// </summary>
        [Fact]
        public async Task WriteRegistryKeyCreatesParents()
        {
            // This one write creates Tests, Create and Deep.
            await CreateKeyAsync(@"Create\Deep");

            // Roots, sub keys and value names are compared without regard to case, so this
            // lower-case path finds the key written above.
            Assert.True(await WindowsRegistryHelper.CheckKeyPathExistsAsync(@"hkey_current_user\software\tests\create"));
        }

        /// <summary>
        /// A REG_EXPAND_SZ value reads back as written, and with its variables expanded when asked
        /// </summary>
        [Fact]
        public async Task WriteAndReadValueWithAndWithoutExpansion()
        {
            string keyPath = await CreateKeyAsync("Expand");
            Environment.SetEnvironmentVariable("REGISTRY_TEST_DIR", "/data");
            Assert.True(await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Path", RegistryValueDataTypes.REG_EXPAND_SZ, @"%REGISTRY_TEST_DIR%\app"));

            RegistryValueResult raw = await WindowsRegistryHelper.ReadRegistryValueAsync(keyPath, "Path");
            RegistryValueResult expanded = await WindowsRegistryHelper.ReadRegistryValueAsync(keyPath, "path", true);

            Assert.Equal(RegistryValueDataTypes.REG_EXPAND_SZ, raw.DataType);
            Assert.Equal(@"%REGISTRY_TEST_DIR%\app", raw.DataValue);
            // The variable is replaced and the rest is kept as written: %REGISTRY_TEST_DIR%\app
            // becomes /data\app.
            Assert.Equal(@"/data\app", expanded.DataValue);
        }

        /// <summary>
        /// All values of a key come back with their types and data
        /// </summary>
        [Fact]
        public async Task ReadRegistryValues()
        {
            string keyPath = await CreateKeyAsync("Values");
            await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Count", RegistryValueDataTypes.REG_DWORD, 42);
            await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Tags", RegistryValueDataTypes.REG_MULTI_SZ, new[] { "a", "b" });

            Dictionary<string, RegistryValueResult> values = await WindowsRegistryHelper.ReadRegistryValuesAsync(keyPath);

            Assert.Equal(2, values.Count);
            Assert.Equal(RegistryValueDataTypes.REG_DWORD, values["Count"].DataType);
            Assert.Equal(42L, values["Count"].DataValue);
            // The list comes back as a JArray, not a string array, so it is converted before
            // comparing.
            Assert.Equal(new[] { "a", "b" }, ((JArray)values["Tags"].DataValue).ToObject<string[]>());
        }

        /// <summary>
        /// The sub keys come back with their values, down the tree
        /// </summary>
        [Fact]
        public async Task ReadRegistrySubKeys()
        {
            string keyPath = await CreateKeyAsync(@"Tree\Child");
            await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Leaf", RegistryValueDataTypes.REG_SZ, "x");

            Dictionary<string, object> tree = await WindowsRegistryHelper.ReadRegistrySubKeysAsync(@"HKCU\Software\Tests\Tree");

            // The tree is read from Tree. Each sub key comes back as an object of its values and
            // sub keys, and each value as {dataType, valueData}.
            Assert.Equal("x", (string)((JObject)tree["Child"])["Leaf"][Constants.ValueDataJsonName]);
        }

        /// <summary>
        /// A value is removed once; a second delete finds nothing
        /// </summary>
        [Fact]
        public async Task DeleteRegistryValue()
        {
            string keyPath = await CreateKeyAsync("DeleteValue");
            await WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Name", RegistryValueDataTypes.REG_SZ, "x");

            Assert.True(await WindowsRegistryHelper.DeleteRegistryValueAsync(keyPath, "Name"));
            // The key still exists, so a second delete answers false and raises no error.
            Assert.False(await WindowsRegistryHelper.DeleteRegistryValueAsync(keyPath, "Name"));
        }

        /// <summary>
        /// A key is removed with all below it
        /// </summary>
        [Fact]
        public async Task DeleteRegistryKey()
        {
            string keyPath = await CreateKeyAsync(@"DeleteKey\Below");

            // The key is taken off its parent, so everything below it goes with it.
            Assert.True(await WindowsRegistryHelper.DeleteRegistryKeyAsync(@"HKCU\Software\Tests\DeleteKey"));
            // A path that is gone gives false, not an error.
            Assert.False(await WindowsRegistryHelper.CheckKeyPathExistsAsync(keyPath));
        }

        /// <summary>
        /// ServerInfo names the endpoint and the server of the last reply
        /// </summary>
        [Fact]
        public async Task ServerInfoAfterACall()
        {
            await WindowsRegistryHelper.CheckKeyPathExistsAsync("HKCU");

            Assert.Equal("HPSysInfoRpcEndpoint", WindowsRegistryHelper.ServerInfo.EndpointName);
            Assert.Equal(RegistryServiceHost.ServerName, WindowsRegistryHelper.ServerInfo.ServerName);
            Assert.Equal(RegistryServiceHost.ServerVersion, WindowsRegistryHelper.ServerInfo.ServerVersion);
        }

        /// <summary>
        /// A missing key and a bad root end in the service's error codes, with the path in the message
        /// </summary>
        [Fact]
        public async Task MissingKeyAndBadRootEndInServiceErrors()
        {
            string missing = @"HKCU\Software\Tests\Missing";
            CustomErrorHandlingException notFound = await Assert.ThrowsAsync<CustomErrorHandlingException>(() => WindowsRegistryHelper.ReadRegistryValuesAsync(missing));
            Assert.Equal(WindowsRegistryServiceErrors.KeyPathNotFoundError, notFound.ErrorCode);
            Assert.Contains(string.Format(WindowsRegistryServiceErrors.ErrorMessages[notFound.ErrorCode], missing), notFound.Message);

            string badRoot = @"HKEY_NOWHERE\Software";
            // The root is looked up before any key is created, so nothing is written.
            CustomErrorHandlingException invalidRoot = await Assert.ThrowsAsync<CustomErrorHandlingException>(() => WindowsRegistryHelper.WriteRegistryKeyAsync(badRoot));
            Assert.Equal(WindowsRegistryServiceErrors.InvalidRootKeyError, invalidRoot.ErrorCode);
            Assert.Contains(badRoot, invalidRoot.Message);
        }

        /// <summary>
        /// An undefined data type and a value that is not there end in exceptions
        /// </summary>
        [Fact]
        public async Task UndefinedDataTypeAndMissingValueEndInExceptions()
        {
            string keyPath = await CreateKeyAsync("Errors");

            CustomErrorHandlingException badType = await Assert.ThrowsAsync<CustomErrorHandlingException>(() => WindowsRegistryHelper.WriteRegistryValueAsync(keyPath, "Name", (RegistryValueDataTypes)99, "x"));
            Assert.Equal(WindowsRegistryServiceErrors.InvalidRequestedValueDataType, badType.ErrorCode);
            await Assert.ThrowsAsync<CustomErrorHandlingException>(() => WindowsRegistryHelper.ReadRegistryValueAsync(keyPath, "Missing"));
        }
    }
}
