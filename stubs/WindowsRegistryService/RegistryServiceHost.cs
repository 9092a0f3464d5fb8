// Stand-in for the Windows service that hosts the WindowsRegistryService capability: serves its named pipe.
using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;

namespace Ixvevo.Bridge.Stubs.WindowsRegistryService
{
    /// <summary>
    /// Serves the registry commands on the named pipe of the endpoint: one line of JSON in, one line out, a connection
    /// </summary>
    public sealed class RegistryServiceHost
    {
        /// <summary>
        /// Name of the RPC endpoint, the pipe's name
        /// </summary>
        public const string EndpointName = "HPSysInfoRpcEndpoint";

        /// <summary>
        /// Server name sent in every reply
        /// </summary>
        public const string ServerName = "WindowsRegistryService stand-in";

        /// <summary>
        /// Server version sent in every reply
        /// </summary>
        public const string ServerVersion = "1.0.0";

        /// <summary>
        /// The registry that runs the commands
        /// </summary>
        private readonly InMemoryRegistry registry = new InMemoryRegistry();

        /// <summary>
        /// Starts listening; the pipe accepts connections once this returns
        /// </summary>
        public void Start()
        {
            _ = ListenAsync(CreatePipe());
        }

        /// <summary>
        /// Accepts the connections, each served on its own
        /// </summary>
        /// <param name="pipe">pipe instance waiting for the next connection</param>
        private async Task ListenAsync(NamedPipeServerStream pipe)
        {
            while (true)
            {
                await pipe.WaitForConnectionAsync();
                NamedPipeServerStream next = CreatePipe();
                _ = ServeAsync(pipe);
                pipe = next;
            }
        }

        /// <summary>
        /// A new instance of the endpoint's pipe
        /// </summary>
        private static NamedPipeServerStream CreatePipe()
        {
            return new NamedPipeServerStream(EndpointName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        /// <summary>
        /// Reads one request, runs it and writes the reply
        /// </summary>
        /// <param name="pipe">connected pipe</param>
        private async Task ServeAsync(NamedPipeServerStream pipe)
        {
            using (pipe)
            {
                string request = await new StreamReader(pipe).ReadLineAsync();
                StreamWriter writer = new StreamWriter(pipe) { AutoFlush = true };
                await writer.WriteLineAsync(Reply(request).ToString(Formatting.None));
            }
        }

        /// <summary>
        /// The reply to a request: errorCode, errorDetail, result, serverName and serverVersion
        /// </summary>
        /// <param name="requestLine">request as a line of JSON</param>
        /// <returns>the reply</returns>
        private JObject Reply(string requestLine)
        {
            JObject reply = new JObject { ["errorCode"] = 0, ["errorDetail"] = null, ["result"] = null, ["serverName"] = ServerName, ["serverVersion"] = ServerVersion };
            try
            {
                JObject request = JObject.Parse(requestLine);
                JObject parameters = JObject.Parse((string)request["parameters"]);
                reply["result"] = registry.Execute((string)request["service"], (uint)request["command"], parameters);
            }
            catch (CustomErrorHandlingException ex)
            {
                reply["errorCode"] = ex.ErrorCode;
                reply["errorDetail"] = ex.Message;
            }
            catch (Exception ex)
            {
                reply["errorCode"] = WindowsRegistryServiceErrors.InternalError;
                reply["errorDetail"] = ex.Message;
            }
            return reply;
        }
    }
}
