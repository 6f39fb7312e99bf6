/*
 * Hosts a single ASMServiceManager instance as a Windows service, handing it to the service
 * control manager at startup.
 */
using System.ServiceProcess;

namespace Lorvolin.Bus.Asx.Logic.ASMServicesManagerService
{
    static class Program
    {
        /// <summary>
        /// The main service entry point.
        /// </summary>
        static void Main()
        {
            ServiceBase[] servicesToRun = new ServiceBase[]
            {
                new ASMServiceManager()
            };
            // Blocks until the service stops, and only works when the service control manager
            // launches the process.
            ServiceBase.Run(servicesToRun);
        }
    }
}
