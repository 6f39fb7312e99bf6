using System;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace ASM300PluginSDK
{
    /// <summary>
    /// Static facade over the service-manager remote object. It uses the same 10-attempt, 100 ms
    /// retry as the database facade, but takes no lock, so calls from several threads can run at
    /// the same time.
    /// </summary>
    public static class ASMServiceManagerPluginRemoteObjectWrapper
    {
        #region Function
        /// <summary> Start the service. </summary>
        /// <param name="name">Service name</param>
        /// <returns>Returns false if the service cannot be started.</returns>
        public static bool StartService(string name)
        {
            // Retrying start or stop after a transport exception can send the command more than
            // once if the earlier attempt reached the server.
            for (int i = 0; i < 10; ++i)
            {
                try
                {
                    return ASMServiceManagerPluginRemoteObjectManager.Instance.ASMS.StartService(name);
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warning, "ex=" + ex);
                    if (i >= 9)
                    {
                        // After the last attempt the exception is rethrown with "throw ex", which
                        // resets its stack trace.
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            // Not reached, because the loop either returns or throws on its tenth pass.
            return false;
        }
        #endregion

        #region Function
        /// <summary> Stop the service. </summary>
        /// <param name="name">Service name</param>
        /// <returns>Returns false if the service cannot be stopped.</returns>
        public static bool StopService(string name)
        {
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    return ASMServiceManagerPluginRemoteObjectManager.Instance.ASMS.StopService(name);
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warning, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }
        #endregion

        #region Function
        /// <summary> Get and Check the operational status of the service. </summary>
        /// <param name="name">Service name</param>
        /// <returns>Returns false if service is stopped.</returns>
        public static bool GetServiceStatus(string name)
        {
            // A false return can mean the service is stopped. Failing to reach the service manager
            // is reported as an exception instead.
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    return ASMServiceManagerPluginRemoteObjectManager.Instance.ASMS.GetServiceStatus(name);
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warning, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }
        #endregion
    }
}
