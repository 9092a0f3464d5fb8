using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace Ixvevo.Bridge.Client.Utils
{
    /// <summary>
    /// Runs the commands of the SDKs through an RPC client
    /// </summary>
    public static class RpcClientUtil
    {
        /// <summary>
        /// Sends a command to a capability of the service and returns its result
        /// </summary>
        /// <exception cref="Ixvevo.Bridge.Client.Error.CustomErrorHandlingException">the service is not reached, answers with an error code, or its reply can't be read as T</exception>
        /// <typeparam name="T">type of the result</typeparam>
        /// <param name="client">client of the endpoint</param>
        /// <param name="utilHelper">util class of the SDK, with its error messages</param>
        /// <param name="logger">logger tool</param>
        /// <param name="serviceName">capability that runs the command</param>
        /// <param name="parametersJson">parameters of the command as JSON</param>
        /// <param name="command">command number</param>
        /// <returns>the result of the reply converted to T</returns>
        public static async Task<T> RunCustomCapabilityCommandAsync<T>(RpcClient client, UtilHelper utilHelper, SystemInformationEventSource logger, string serviceName, string parametersJson, uint command)
        {
            string methodName = $"{serviceName} command {command}";

            logger.CommandRun(serviceName, command);

            try
            {
                JObject reply = await client.SendCommandAsync(serviceName, command, parametersJson);

                int errorCode = reply.Value<int>("errorCode");
                if (errorCode != 0)
                {
                    throw utilHelper.GenerateServiceException(methodName, errorCode, (string)reply["errorDetail"]);
                }

                return reply["result"].ToObject<T>();
            }
            catch (Exception ex) when (!(ex is CustomErrorHandlingException))
            {
                throw utilHelper.GenerateException(methodName, ex.Message, ex);
            }
        }
    }
}
