// Stand-in for the Windows service that hosts the WindowsRegistryService capability: serves it until stopped.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ixvevo.Bridge.Stubs.WindowsRegistryService
{
    /// <summary>
    /// Starts the stand-in service
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Serves the endpoint's pipe until the process is stopped
        /// </summary>
        public static async Task Main()
        {
            new RegistryServiceHost().Start();
            Console.WriteLine($"{RegistryServiceHost.ServerName} {RegistryServiceHost.ServerVersion} listening on {RegistryServiceHost.EndpointName}");
            await Task.Delay(Timeout.Infinite);
        }
    }
}
