using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;

namespace Ixvevo.Bridge.Client
{
    /// <summary>
    /// Client of an RPC endpoint: a local named pipe that takes one command a connection
    /// </summary>
    public class RpcClient
    {
        /// <summary>
        /// How long to wait for the service to accept a connection
        /// </summary>
        private const int ConnectTimeoutMilliseconds = 3000;

        /// <summary>
        /// The clients by endpoint name
        /// </summary>
        private static readonly ConcurrentDictionary<string, RpcClient> clients = new ConcurrentDictionary<string, RpcClient>();

        /// <summary>
        /// Details of the server behind the endpoint
        /// </summary>
        public ServerInfo RpcServerInfo { get; }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="endpointName">name of the RPC endpoint</param>
        private RpcClient(string endpointName)
        {
            RpcServerInfo = new ServerInfo(endpointName);
        }

        /// <summary>
        /// Returns the client of an endpoint; connects to nothing until a command is sent
        /// </summary>
        /// <param name="endpointName">name of the RPC endpoint</param>
        /// <returns>the one client of that endpoint</returns>
        public static RpcClient GetClientForEndpoint(string endpointName)
        {
            return clients.GetOrAdd(endpointName, name => new RpcClient(name));
        }

        /// <summary>
        /// Sends one command to a service of the endpoint and returns its reply
        /// </summary>
        /// <exception cref="System.TimeoutException">no service accepted the connection in time</exception>
        /// <param name="serviceName">service that runs the command</param>
        /// <param name="command">command number</param>
        /// <param name="parametersJson">parameters of the command as JSON</param>
        /// <returns>the reply with errorCode, errorDetail and result</returns>
        public async Task<JObject> SendCommandAsync(string serviceName, uint command, string parametersJson)
        {
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", RpcServerInfo.EndpointName, PipeDirection.InOut, PipeOptions.Asynchronous))
            {
                await pipe.ConnectAsync(ConnectTimeoutMilliseconds);

                JObject request = new JObject
                {
                    ["service"] = serviceName,
                    ["command"] = command,
                    ["parameters"] = parametersJson
                };
                StreamWriter writer = new StreamWriter(pipe) { AutoFlush = true };
                await writer.WriteLineAsync(request.ToString(Formatting.None));

                JObject reply = JObject.Parse(await new StreamReader(pipe).ReadLineAsync() ?? string.Empty);
                RpcServerInfo.ServerName = (string)reply["serverName"];
                RpcServerInfo.ServerVersion = (string)reply["serverVersion"];
                return reply;
            }
        }
    }
}
