using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using System;
using System.Threading.Tasks;
using Xunit;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Tests
{
    /// <summary>
    /// The request classes' own checks, through the public calls, before anything is sent
    /// </summary>
    public class RequestCheckTests
    {
        /// <summary>
        /// An empty key path, an empty value name and a null value to write are refused
        /// </summary>
        [Fact]
        public async Task EmptyArgumentsAreRefusedBeforeSending()
        {
            // An empty key path or value name counts as missing, like null. Each call fails inside
            // the request class with an ArgumentNullException wrapped in a
            // CustomErrorHandlingException, before anything is sent, so no service has to be
            // running.
            CustomErrorHandlingException emptyKeyPath = await Assert.ThrowsAsync<CustomErrorHandlingException>(() => WindowsRegistryHelper.CheckKeyPathExistsAsync(""));
            CustomErrorHandlingException emptyValueName = await Assert.ThrowsAsync<CustomErrorHandlingException>(() => WindowsRegistryHelper.DeleteRegistryValueAsync(@"HKCU\Software", ""));
            CustomErrorHandlingException nullValue = await Assert.ThrowsAsync<CustomErrorHandlingException>(() => WindowsRegistryHelper.WriteRegistryValueAsync(@"HKCU\Software", "Name", RegistryValueDataTypes.REG_SZ, null));

            // ParamName is the request's property name, so renaming that property breaks these
            // checks.
            Assert.Equal("KeyPath", Assert.IsType<ArgumentNullException>(emptyKeyPath.InnerException).ParamName);
            Assert.Equal("KeyValueName", Assert.IsType<ArgumentNullException>(emptyValueName.InnerException).ParamName);
            Assert.Equal("WriteDataValue", Assert.IsType<ArgumentNullException>(nullValue.InnerException).ParamName);
        }
    }
}
