using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Tests
{
    /// <summary>
    /// Error paths of the Bridge client's transport
    /// </summary>
    public class RpcClientUtilTests
    {
        /// <summary>
        /// An endpoint with no service listening ends in an exception, not a hang
        /// </summary>
        [Fact]
        public async Task NoServiceListeningEndsInException()
        {
            RpcClient client = RpcClient.GetClientForEndpoint("NoServiceListeningEndpoint");
            UtilHelper utilHelper = new UtilHelper(SystemInformationEventSource.Log, new Dictionary<int, string>());

            await Assert.ThrowsAsync<CustomErrorHandlingException>(() => RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, SystemInformationEventSource.Log, "WindowsRegistryService", "{}", 0));
            // No reply ever arrived, so the server info stays as it was, with a null name.
            Assert.Null(client.RpcServerInfo.ServerName);
        }
    }
}
