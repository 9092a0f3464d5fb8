namespace Ixvevo.Bridge.Client
{
    /// <summary>
    /// Details of the server behind an RPC endpoint
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// Name of the RPC endpoint
        /// </summary>
        public string EndpointName { get; }

        /// <summary>
        /// Server name given in the last reply, null before the first
        /// </summary>
        public string ServerName { get; internal set; }

        /// <summary>
        /// Server version given in the last reply, null before the first
        /// </summary>
        public string ServerVersion { get; internal set; }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="endpointName">name of the RPC endpoint</param>
        public ServerInfo(string endpointName)
        {
            EndpointName = endpointName;
        }
    }
}
