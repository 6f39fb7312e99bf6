/*
 * Wraps every call to the remote ASDB object in the same retry loop. Each method takes a shared
 * lock, calls through the singleton proxy and returns the remote result on the first success. On
 * an exception it logs a warning and waits 100 ms, then tries again, for at most 10 attempts. The
 * 10th failure rethrows that last exception to the caller. The lock covers the Instance access as
 * well, so the manager's first construction also happens under it.
 */
using System;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace ASM300PluginSDK
{
    public static class ASDBPluginRemoteObjectWrapper
    {
        /// <summary>
        /// One lock shared by all six methods, so at most one remote call made through this class
        /// is in progress at any moment, whatever thread makes it.
        /// </summary>
        private static object _lock = new object();

        #region Function
        /// <summary>
        /// Get System Infomation
        /// </summary>
        /// <param name="basicInfo"></param>
        /// <returns></returns>
        public static bool GetSystemInfo(out ASM300PluginSDK.BasicSettingModelSdk basicInfo)
        {
            // Gives the out parameter a definite value before the loop, which the compiler
            // requires because the method can leave through the final return; a successful remote
            // call then replaces it.
            basicInfo = new BasicSettingModelSdk();
            // Attempts run with i from 0 to 9, so there are 10 calls at most.
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    // The lock is taken per attempt inside the try, so when the remote call
                    // throws, the lock is released before the catch runs and other threads can
                    // call while this one sleeps.
                    lock (_lock)
                    {
                        return ASDBPluginRemoteObjectManager.Instance.ASDB.GetSystemInfo(out basicInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Warning, "ex=" + ex);
                    // Only the attempt with i = 9 rethrows. Example: if every call fails, there
                    // are 10 logged warnings, 9 sleeps of 100 ms (900 ms of waiting plus the time
                    // spent in the calls), and then the 10th exception is thrown.
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    // Blocks the calling thread for 100 ms before the next attempt.
                    System.Threading.Thread.Sleep(100);
                }
            }
            // No path reaches this line, because the last attempt either returns or throws; the
            // compiler still needs a return after the loop.
            return false;
        }
        #endregion

        #region Function
        /// <summary>
        /// Get List Of Local-Equipment
        /// </summary>
        /// <param name="equipmentData"></param>
        /// <returns></returns>
        public static int GetEquipmentList(out System.Collections.ObjectModel.Collection<PluginSDKEquipmentModel> equipmentData)
        {
            equipmentData = new System.Collections.ObjectModel.Collection<PluginSDKEquipmentModel>();
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    lock (_lock)
                    {
                        return ASDBPluginRemoteObjectManager.Instance.ASDB.GetEquipmentList(out equipmentData);
                    }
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
            return -1;
        }
        #endregion

        #region Function
        /// <summary>
        /// Get List Of Camera In Local-Equipment
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="cameraData"></param>
        /// <returns></returns>
        public static int GetCameraList(int equipmentId, out System.Collections.ObjectModel.Collection<PluginSDKCameraModel> cameraData)
        {
            cameraData = new System.Collections.ObjectModel.Collection<PluginSDKCameraModel>();
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    lock (_lock)
                    {
                        return ASDBPluginRemoteObjectManager.Instance.ASDB.GetCameraList(equipmentId, out cameraData);
                    }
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
            return -1;
        }
        #endregion

        #region Function
        /// <summary>
        /// Get the number assigned to the value name on the registry.
        /// </summary>
        /// <param name="keyName">Key name</param>
        /// <param name="valueName">Value-Name</param>
        /// <returns>Returns the specified value. Returns -1 if the key or value name does not exist, or if the value is null or a string type.</returns>
        public static int GetIntRegistry(string keyName, string valueName)
        {
            // Has no out parameter to preassign; the loop otherwise follows the same pattern as
            // the methods above.
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    lock (_lock)
                    {
                        return ASDBPluginRemoteObjectManager.Instance.ASDB.GetIntRegistry(keyName, valueName);
                    }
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
            // Reached by no path, because of the same rethrow on the last attempt.
            return -1;
        }
        #endregion

        #region Function
        /// <summary>
        /// Get the value assigned to the value name on the registry.
        /// </summary>
        /// <param name="keyName">Key name</param>
        /// <param name="valueName">Value-Name</param>
        /// <returns>Returns the specified value. String.Empty if the key or value name does not exist, or if the value is not null or a string type.</returns>
        public static string GetStringRegistry(string keyName, string valueName)
        {
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    lock (_lock)
                    {
                        return ASDBPluginRemoteObjectManager.Instance.ASDB.GetStringRegistry(keyName, valueName);
                    }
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
            // Reached by no path either; String.Empty only satisfies the compiler, and a real
            // empty result can come only from the remote call.
            return String.Empty;
        }
        #endregion

        #region Function
        /// <summary>
        /// Get Map List
        /// </summary>
        /// <param name="mapList"></param>
        /// <returns></returns>
        public static int GetMapList(out System.Collections.ObjectModel.Collection<ASM300PluginSDK.MapDataModel> mapList)
        {
            mapList = new System.Collections.ObjectModel.Collection<MapDataModel>();
            for (int i = 0; i < 10; ++i) 
            { 
                try
                {
                    lock (_lock)
                    {
                        return ASDBPluginRemoteObjectManager.Instance.ASDB.GetMapList(out mapList);
                    }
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
            return -1;
        }
        #endregion
    }
}
