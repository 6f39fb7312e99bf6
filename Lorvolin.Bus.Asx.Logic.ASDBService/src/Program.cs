using Lorvolin.Bus.Asx.FW.RegistryLib;
using System.ServiceProcess;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    /// <summary>
    /// This class program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// main function.
        /// </summary>
        static void Main()
        {
            // Blocks until the service stops; needs to be launched by the service control manager.
            ServiceBase.Run(new ServiceBase[] { new ASDB() });

        }
        
    }
}
