using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// Provides wrapper function set for object of ASDBRemoteObject
    /// </summary>
    public static partial class ASDBRemoteObjectWrapper
    {
        /// <summary>
        /// Every wrapper in this class locks this one static object, so no two threads in this
        /// process ever talk to the remote database at the same time, whichever method they call. A
        /// slow remote call therefore delays every other caller until it returns or throws.
        /// </summary>
        static object _lock = new object();

        #region [ASDB]
        /// <summary>
        /// Get ControllerCustomizeKeySetting
        /// </summary>
        public static int GetControllerCustomizeKeySetting(ref List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            // Allows ten attempts with 100 ms sleeps between them. A persistent failure costs at
            // least 0.9 s of sleeping plus the time of ten failed remote calls before the
            // exception reaches the caller.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    // The lock covers only the remote call. It is released before the catch block
                    // logs and sleeps, so other threads can use the database between this caller's
                    // retries.
                    lock (_lock)
                    {
                        // The list is passed by ref, so the remote side may replace or fill it. A
                        // retry passes whatever the reference holds after the failed attempt, not
                        // necessarily what the caller first passed in.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetControllerCustomizeKeySetting(ref controllerCustomizeKeySettingModel);
                    }
                }
                catch (Exception ex)
                {
                    // Every failed attempt is logged, including the last one, so a failure that is
                    // finally rethrown shows up ten times in the log.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }

            // Return default number for fail case
            return -1;
        }

        /// <summary>
        /// Set ControllerCustomizeKeySetting
        /// </summary>
        public static int SetControllerCustomizeKeySetting(List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            // Retries the whole save after any exception. If an earlier attempt reached the
            // database before failing, the same list is sent again.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.SetControllerCustomizeKeySetting(controllerCustomizeKeySettingModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }

            // Return default number for fail case
            return -1;
        }

        /// <summary>
        /// Get HDD Get Info Setting 
        /// </summary>
        public static void GetHDDGetInfoSetting(out HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            // The out parameter must be assigned on every path that can reach the end of the
            // method. It starts as an empty model, and the remote call then overwrites it on
            // success. When all attempts fail, the method throws, so the caller never sees this
            // default.
            hddGetInfoSettingModel = new HDDGetInfoSettingModel();

            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetHDDGetInfoSetting(out hddGetInfoSettingModel);
                        // Leaving the loop from inside the lock releases the lock before the
                        // method returns.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Update HDD Get Info Setting 
        /// </summary>
        public static void UpdateHDDGetInfoSetting(HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            // The same retry pattern is used without a return value. A call that returns normally
            // counts as success, and only an exception triggers another attempt.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateHDDGetInfoSetting(hddGetInfoSettingModel);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Set HDD Threshold Message Setting
        /// </summary>
        public static void SetHDDThresholdMessageSetting(List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            // The whole threshold list is sent on each attempt, so a retry repeats the full save.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.SetHDDThresholdMessageSetting(hddThresholdMsgSettingModelList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Get HDD Threshold Message Setting
        /// </summary>
        public static void GetHDDThresholdMessageSetting(out List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            // Starts as an empty list only to satisfy the out-parameter rule. The list the remote
            // call supplies replaces it on success.
            hddThresholdMsgSettingModelList = new List<HDDThresholdMessageSettingModel>();

            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetHDDThresholdMessageSetting(out hddThresholdMsgSettingModelList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Set HDD Advanced Setting
        /// </summary>
        public static void SetHDDAdvancedSetting(List<HDDAdvancedSettingModel> hddAdvancedSettingModelList)
        {
            // The whole advanced-setting list is sent on each attempt, so a retry repeats the full
            // save.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.SetHDDAdvancedSetting(hddAdvancedSettingModelList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Get HDD Advanced Setting
        /// </summary>
        public static void GetHDDAdvancedSetting(out Dictionary<string, List<HDDAdvancedSettingModel>> hddAdvancedSettingModelList)
        {
            // Starts as an empty dictionary only to satisfy the out-parameter rule. The dictionary
            // the remote call supplies replaces it on success.
            hddAdvancedSettingModelList = new Dictionary<string, List<HDDAdvancedSettingModel>>();

            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetHDDAdvancedSetting(out hddAdvancedSettingModelList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Delete HDD Advaced Setting which not exist in XML
        /// </summary>
        public static void DeleteNotInXmlHDDAvdancedSetting(Dictionary<string, List<int>> xmlHDDModelHasIDListDic)
        {
            // The dictionary is passed to the remote call unchanged on every attempt. What its
            // keys and ID lists select for deletion is decided by the remote side.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteNotInXmlHDDAvdancedSetting(xmlHDDModelHasIDListDic);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Get HDD SmartInfo that meets the search conditions.
        /// </summary>
        /// <param name="equipmentIDList">Equipment ID List</param>
        /// <param name="targetHDD">targetHDD</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="hddSmartInfoDataList">Output Parameter:Return HDD SmartInfo List Information</param>
        public static void GetHDDSmartInfoMatchesTheSearchConditions(List<int> equipmentIDList, int targetHDD,
            DateTime? startDate, DateTime? endDate, out List<HDDSmartInfoDataModel> hddSmartInfoDataList)
        {
            // Starts as an empty list only to satisfy the out-parameter rule. Both dates may be
            // null, and they are forwarded as given.
            hddSmartInfoDataList = new List<HDDSmartInfoDataModel>();
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The search filters go through unchanged. How null dates or an empty
                        // equipment list are treated depends on the remote implementation.
                        ASDBRemoteObjectManager.Instance.ASDB.GetHDDSmartInfoMatchesTheSearchConditions(equipmentIDList, targetHDD,
                            startDate, endDate,out hddSmartInfoDataList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }
        /// <summary>
        /// Get HDD RecordingInfo that meets the search conditions.
        /// </summary>
        /// <param name="equipmentIDList">Equipment ID List</param>
        /// <param name="targetHDD">targetHDD</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="hddRecordingInfoDataList">Output Parameter:Return HDD RecordingInfo List Information</param>
        public static void GetHDDRecordingInfoMatchesTheSearchConditions(List<int> equipmentIDList, int targetHDD,
            DateTime? startDate, DateTime? endDate, out List<HDDRecordingInfoDataModel> hddRecordingInfoDataList)
        {
            // Starts as an empty list only to satisfy the out-parameter rule. Both dates may be
            // null, and they are forwarded as given.
            hddRecordingInfoDataList = new List<HDDRecordingInfoDataModel>();
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The search filters go through unchanged, so the remote side decides how
                        // null dates and an empty equipment list are handled.
                        ASDBRemoteObjectManager.Instance.ASDB.GetHDDRecordingInfoMatchesTheSearchConditions(equipmentIDList, targetHDD,
                            startDate, endDate, out hddRecordingInfoDataList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }
        #endregion

        #region EnterpriseMode
        /// <summary>
        /// Load Enterprise Mode Site List
        /// </summary>
        public static void LoadEnterpriseModeSiteList()
        {
            // Takes no arguments and returns nothing. Success here only means the remote call did
            // not throw.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.LoadEnterpriseModeSiteList();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Add Enterprise Mode Site List
        /// </summary>
        public static bool AddEnterpriseModeSiteList(string url, string compatMode, string openIn)
        {
            // A false result from the remote call is returned at once and is not retried. Only
            // exceptions lead to another attempt.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Returning from inside the lock releases it before the caller receives
                        // the result.
                        return ASDBRemoteObjectManager.Instance.ASDB.AddEnterpriseModeSiteList(url, compatMode, openIn);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }

            // Return default value for fail case
            return false;
        }

        /// <summary>
        /// Delete Enterprise Mode Site List
        /// </summary>
        public static void DelEnterpriseModeSiteList(string url)
        {
            // Retries run after an exception even if the entry was already removed on an earlier
            // attempt. The repeated call then goes to the remote side for the same URL.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DelEnterpriseModeSiteList(url);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Write Enterprise Mode Site List
        /// </summary>
        public static bool WriteEnterpriseModeSiteList()
        {
            // As with adding, a false result is returned to the caller without a retry. Only
            // thrown exceptions are retried.
            for (int tryCount = 0; tryCount < 10; tryCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.WriteEnterpriseModeSiteList();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged before the attempt count is checked, so the final
                    // failure is recorded before it is rethrown.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex?.ToString());

                    // Logic Exception error
                    if (tryCount >= 9)
                    {
                        // Throw error to upper layer method
                        throw ex;
                    }

                    // Sleep 0.1 second then retry
                    Thread.Sleep(100);
                }
            }

            // Return default value for fail case
            return false;
        }
        #endregion
    }
}
