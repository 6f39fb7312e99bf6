/*
 * Runs two background-worker bodies that check a list of queued devices in parallel: one gathers
 * each unit's connection and catalog settings, the other fetches each unit's expiration date. Both
 * copy _eqCtSearchParamList into a queue and start a configurable number of tasks that take items
 * under the queue's lock until it is empty. The worker thread then blocks until a shared counter
 * reaches the list length. Results go out through _connCompleted, progress through
 * _bw.ReportProgress, and gathered settings are added to _eqSettingInfoList under _syncRoot.
 * Setting _isProgressCanceled makes the remaining units report Cancel, and the flag is cleared
 * once the counter is reached.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using APLog = Lorvolin.Bus.Asx.FW.APLogLib.APLog;
using ASDBRemoteObjectManager = Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper;
using RegistryRemoteObject = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper;

namespace Lorvolin.Bus.Asx.Logic.Setting
{ 
    public partial class EquipmentCatalogListSetting
    {
        #region Local Method
        #region Wrapper for Save

        /// <summary>
        /// 非同期処理(セットアップ機器検索)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_DoWorkForSetup(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread: fills a queue from _eqCtSearchParamList, starts
            // worker tasks that check each unit, then polls until deviceCount reaches the list
            // length before returning.
            Collection<EquipmentModel> equipmentList;
            int percentage;
            int averagePercentage;
            // Fallback number of worker tasks, used when the configured count is zero or negative
            // or cannot be read.
            const int ThreadQueueSemaphoreThreadTimeout = 8;
            // deviceCountLock guards deviceCount and percentage, which every task updates; the
            // waiting loop at the end compares deviceCount with the list length to know when the
            // units are done.
            var deviceCountLock = new object();
            var deviceCount = 0;

            var threadCount = 0;
            var queue = new Queue<EquipmentSettingDataModel>();

            // Marks the run as a connection check; the flag is passed to eqModelToEqCatalogInfo
            // for every converted unit.
            this._isConnectionCheckOnly = true;
            // Drops the previous run's results under _syncRoot, the same lock the tasks take when
            // they add to the list; the list stays null when there is nothing to search.
            lock (_syncRoot)
            {
                this._eqSettingInfoList = null;
            }

            var eqCtSearchParamListCount = _eqCtSearchParamList.Count;
            if (eqCtSearchParamListCount > 0)
            {
                // Average percentage
                averagePercentage = 100 / eqCtSearchParamListCount;
                // Each unit's share of 100 is an integer, so with more than 100 units the share is
                // 0 and progress stays at 0 until the final 100 is reported.
                percentage = 0;

                this._eqSettingInfoList = new List<EquipmentSettingDataInfo>();
                equipmentList = new Collection<EquipmentModel>();
                // Loads all known equipment once; every task reads this shared collection to match
                // units by OnLineEquipmentId.
                ASDBRemoteObjectManager.GetEquipmentInfoAllList(ref equipmentList);

                try
                {
                    // The task count comes from the ASM300SetupGetDeviceInfo constant; there is no
                    // upper limit here, unlike the expiration-date search.
                    threadCount = ConstantManager.Instance.GetAsInt("ASM300SetupGetDeviceInfo");
                    if (threadCount <= 0)
                    {
                        threadCount = ThreadQueueSemaphoreThreadTimeout;
                    }
                }
                catch
                {
                    threadCount = ThreadQueueSemaphoreThreadTimeout;
                }

                // Every unit is queued before any task starts, so a task that finds the queue
                // empty can end without waiting for more work.
                foreach (var item in _eqCtSearchParamList)
                {
                    queue.Enqueue(item);
                }

                for (int t = 0; t < threadCount; t++)
                {
                    // The task handles are discarded; the waiting loop sees completion only
                    // through deviceCount.
                    _ = Task.Run(() =>
                    {
                        while (true)
                        {
                            EquipmentSettingDataModel item = null;

                            // You Can Use The Lock To Make It Thread Safe
                            lock (((ICollection)queue).SyncRoot)
                            {
                                // Queue Items Until Empty
                                if (queue.Count > 0)
                                {
                                    // Get The Queue Item
                                    item = queue.Dequeue();
                                }
                                else
                                {
                                    // The break leaves the while loop, which releases the lock and
                                    // ends this task once the queue is empty.
                                    break;
                                }
                            }

                            // Use The Item
                            if (item != null)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Check device connection: " + item.MacAddress + ":" + item.IpAddress + ":" + item.HttpPort.ToString());

                                // Default result. It is replaced by the recorder check, by
                                // GetEquipmentCatalogSettingForSetup through its ref argument, or
                                // by the DeviceStatus mapping, and is what the final
                                // _connCompleted call reports.
                                var result = EquipmentCatalogSetting.ResultType.NG;

                                #region Check Connection
                                // When _targetOffline is set, offline units are checked the same
                                // way as online ones.
                                if (item.OffLineFlag)
                                {
                                    if (!_targetOffline)
                                    {
                                        // Offline units are skipped when offline targets are not
                                        // wanted. This path counts the unit in deviceCount, but it
                                        // does not advance the progress or invoke _connCompleted.
                                        lock (deviceCountLock)
                                        {
                                            ++deviceCount;
                                        }
                                        continue;
                                    }
                                }

                                // Once _isProgressCanceled is set, each unit still in the queue is
                                // counted and reported as Cancel without contacting it, and
                                // progress is not advanced, so the waiting loop still reaches the
                                // total quickly.
                                if (_isProgressCanceled)
                                {
                                    lock (deviceCountLock)
                                    {
                                        ++deviceCount;
                                    }

                                    _connCompleted?.Invoke(item, EquipmentCatalogSetting.ResultType.Cancel);
                                }
                                else
                                {
                                    try
                                    {
                                        // SM-745 #Start
                                        _checkRecoderPersentage = 0;
                                        // _checkRecoderPersentage is one field shared by every
                                        // task: it is set to 0 before and 20 after the recorder
                                        // check, so with several tasks it holds whichever unit
                                        // wrote last. Recorders are checked first only when
                                        // _isCheckRecoder is set.
                                        if (_isCheckRecoder && item.EquipmentType == EquipmentSettingType.Recorder)
                                        {
                                            var networkRecoderData = default(GetInfoData);
                                            var deviceStatus = DeviceStatus.NetworkError;

                                            var isCheck = false;
                                            deviceStatus = CheckNetworkRecorderForSetup(item, ref networkRecoderData);
                                            // Connected copies the reported display catalog name
                                            // into SecureModelName, which the series test below
                                            // reads. NotSupportedDevice and Suspended end the unit
                                            // here with EquipmentTypeError or Cancel. Any other
                                            // status falls through to the full check with the
                                            // result still NG.
                                            switch (deviceStatus)
                                            {
                                                case DeviceStatus.Connected:
                                                    item.SecureModelName = networkRecoderData.Item.DispCatalogName;
                                                    break;
                                                case DeviceStatus.NotSupportedDevice:
                                                    result = EquipmentCatalogSetting.ResultType.EquipmentTypeError;
                                                    isCheck = true;
                                                    break;
                                                case DeviceStatus.Suspended:
                                                    result = EquipmentCatalogSetting.ResultType.Cancel;
                                                    isCheck = true;
                                                    break;
                                            }

                                            _checkRecoderPersentage = 20;
                                            if (isCheck)
                                            {
                                                _connCompleted?.Invoke(item, result);
                                                // This early exit is inside the try, so the finally
                                                // block below still counts the unit.
                                                continue;
                                            }
                                        }
                                        // SM-745 #End

                                        var editType = EquipmentCatalogSetting.EditType.AddType;
                                        var updateEqInfo = new EquipmentModel();
                                        // A unit whose OnLineEquipmentId matches stored equipment
                                        // is updated with that record; otherwise it is added
                                        // against an empty EquipmentModel.
                                        foreach (var ei in equipmentList)
                                        {
                                            if (item.OnLineEquipmentId == ei.EquipmentId)
                                            {
                                                editType = EquipmentCatalogSetting.EditType.UpdateType;
                                                updateEqInfo = ei;
                                                break;
                                            }
                                        }

                                        var secureData = default(GetSecureInfoData);
                                        // Secure settings are requested only for Nx, Nu and Nx
                                        // high-end models, and only when the default language is
                                        // not zh-CN and RecCommMode is 0; otherwise secureData
                                        // keeps its default value for the null checks below.
                                        var language = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault");
                                        if (NxSeriesCommon.IsNxSeries(item.SecureModelName) || NxSeriesCommon.IsNuSeries(item.SecureModelName) || NxSeriesCommon.IsNxHighendSeries(item.SecureModelName))
                                        {
                                            if (!language.Equals("zh-CN")
                                                && ConstantManager.Instance.GetAsInt("RecCommMode") == 0)
                                            {
                                                GetSecureSettingForSetup(item, ref secureData);
                                            }
                                        }

                                        var recorderStringData = default(RecorderConnectionStatusData);
                                        // A null return means no catalog data for the unit, and
                                        // the result is then taken from item.DeviceStatus.
                                        // Otherwise the returned data, result and
                                        // recorderStringData feed the conversion below.
                                        var ei1 = GetEquipmentCatalogSettingForSetup(item, updateEqInfo, secureData, editType, ref result, out recorderStringData);
                                        if (ei1 != null)
                                        {
                                            // serverMode is 1 by default and 2 when the default
                                            // get target is Camera; it is passed to the
                                            // conversion.
                                            int serverMode = 1;
                                            if (this._defaultGetTarget == EquipmentCatalogSetting.GetTarget.Camera)
                                            {
                                                serverMode = 2;
                                            }

                                            var sd = new EquipmentSettingDataInfo();
                                            sd =  this._eqDataConvert.eqModelToEqCatalogInfo(item, ei1, editType, serverMode, updateEqInfo, this._isConnectionCheckOnly, recorderStringData);

                                            // This series test reads the catalog name from the
                                            // converted data, not the item.SecureModelName used
                                            // for the secure-settings request.
                                            if (NxSeriesCommon.IsNxSeries(sd.RecorderInfo.CatalogName) 
                                                || NxSeriesCommon.IsNuSeries(sd.RecorderInfo.CatalogName) 
                                                || NxSeriesCommon.IsNxHighendSeries(sd.RecorderInfo.CatalogName)) //RM-996
                                            {
                                                if (secureData != null)
                                                {
                                                    var secureInfo = new SecureInfoData(secureData.Item.SecConnection, secureData.Item.SecHttpsPort, secureData.Item.TotalLicenses, secureData.Item.SettedLicenses, secureData.Item.HttpsStatusList, secureData.Item.EncStatusList);
                                                    sd.SecureInfoData = secureInfo;

                                                    // Camera numbers are 1-based keys into a 0-based
                                                    // list: camera 1 takes EncStatusList[0] and camera 4
                                                    // takes EncStatusList[3], so the list must cover the
                                                    // highest camera number.
                                                    foreach (var tmpcamerano in sd.RecorderInfo.CameraList.Keys)
                                                    {
                                                        sd.RecorderInfo.CameraList[tmpcamerano].Cipher = secureData.Item.EncStatusList[tmpcamerano - 1];
                                                    }
                                                }
                                            }

                                            if (NxSeriesCommon.IsNxSeries(sd.RecorderInfo.CatalogName) 
                                                || NxSeriesCommon.IsNuSeries(sd.RecorderInfo.CatalogName) 
                                                || NxSeriesCommon.IsNxHighendSeries(sd.RecorderInfo.CatalogName) //RM-996
                                                )
                                            {
                                                // Cipher data is requested only when the recorder
                                                // reports at least one license. The recorder UID
                                                // obtained here is passed to the cipher CGI and
                                                // released right after it.
                                                if (secureData != null && 0 < secureData.Item.TotalLicenses)
                                                { 
                                                    HttpConnection tmpHttpConnection = new HttpConnection(sd.RecorderInfo.IPAddress, sd.RecorderInfo.HttpPortNo, this._proxyHostName, this._proxyPort, sd.RecorderInfo.UseHttpFlag, item.UserName, SecureStringConverter.Encode(item.Password), item.SslFlag, (HttpConnection.AuthenticationType)item.Authentication, false);
                                                    string strUid = string.Empty;
                                                    var cg_recorderBinFileCmp = new RecorderBinFileComponent();

                                                    cg_recorderBinFileCmp.GetRecorderUid(tmpHttpConnection, sd.RecorderInfo.EquipmentLoginId, SecureStringConverter.Encode(sd.RecorderInfo.EquipmentLoginPass), out strUid);
                                                    SendCgiForEquipmentSetting _cipherkey = new SendCgiForEquipmentSetting();
                                                    // If the unit is already reached over SSL, its
                                                    // HttpPortNo is used as the HTTPS port; otherwise
                                                    // the separate SecHttpsPort from the secure settings
                                                    // is used.
                                                    var strHttps = item.SslFlag ? sd.RecorderInfo.HttpPortNo : secureData.Item.SecHttpsPort;

                                                    // The flag after strUid is true for Nu and Nx
                                                    // high-end models and false for plain Nx models.
                                                    var cipherData = _cipherkey.SendCgiSetCipherRecorder(sd.RecorderInfo.IPAddress, strHttps, this._proxyHostName, this._proxyPort, sd.RecorderInfo.UseHttpFlag, item.UserName, SecureStringConverter.Encode(item.Password), strUid, NxSeriesCommon.IsNuSeries(sd.RecorderInfo.CatalogName) || NxSeriesCommon.IsNxHighendSeries(sd.RecorderInfo.CatalogName), true, sd.RecorderInfo.Authentication);
                                                    cg_recorderBinFileCmp.ReleaseRecorderUId(tmpHttpConnection, strUid);
                                                    sd.CipherInfoData = cipherData;

                                                    // Every camera on the recorder receives the same
                                                    // recorder-wide cipher key.
                                                    foreach (var camera in sd.RecorderInfo.CameraList.Values)
                                                        camera.CipherKey = cipherData.CipherKey;
                                                }
                                            }

                                            sd.OnLineEquipmentId = item.OnLineEquipmentId;

                                            // Unregistered units take the MAC address and version
                                            // read from the device and are kept. Registered units
                                            // are kept only when the device type matches and
                                            // either the MAC address matches or, outside a save,
                                            // the IP address and display model equal the unit's
                                            // Source.
                                            if (!item.IsRegistered)
                                            {
                                                item.MacAddress = ei1.MacAddress;
                                                item.Version = ei1.Version;
                                                if (sd != null)
                                                {
                                                    // Several tasks add concurrently, so every Add takes
                                                    // _syncRoot.
                                                    lock (_syncRoot)
                                                    {
                                                        this._eqSettingInfoList.Add(sd);
                                                    }
                                                }
                                            }
                                            else if (sd.RecorderInfo.EquipmentType == (int)item.EquipmentType)
                                            {
                                                if (sd.RecorderInfo.MacAddress == item.MacAddress)
                                                {
                                                    if (sd != null)
                                                    {
                                                        lock (_syncRoot)
                                                        {
                                                            this._eqSettingInfoList.Add(sd);
                                                        }
                                                    }
                                                }
                                                else if (!this._isSave && sd.RecorderInfo.IPAddress == item.Source.IpAddress
                                                    && sd.RecorderInfo.DispCatalogName == item.Source.ModelName)
                                                {
                                                    // セットアップ機器検索時に、IPが変わったときはエラーにしない
                                                    if (sd != null)
                                                    {
                                                        lock (_syncRoot)
                                                        {
                                                            this._eqSettingInfoList.Add(sd);
                                                        }
                                                    }
                                                    // The continue is inside the try, so the finally
                                                    // still counts the unit, but it skips the
                                                    // _connCompleted call at the end, so this path
                                                    // reports no result.
                                                    continue;
                                                }
                                                else
                                                {
                                                    // A registered unit whose MAC address and Source
                                                    // identity both differ is reported as
                                                    // DeviceChangeError and not kept; the continue skips
                                                    // the final callback so the unit is reported once.
                                                    _connCompleted?.Invoke(item, EquipmentCatalogSetting.ResultType.DeviceChangeError);
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                // Device type differs from the registered unit's
                                                // type, so the data is not kept.
                                                _connCompleted?.Invoke(item, EquipmentCatalogSetting.ResultType.EquipmentTypeError);
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // Without catalog data, the result comes from
                                            // item.DeviceStatus; a status not listed here gives
                                            // NG.
                                            if (item.DeviceStatus == DeviceStatus.Unauthorized)
                                            {
                                                result = EquipmentCatalogSetting.ResultType.Unauthorized;
                                            }
                                            else if (item.DeviceStatus == DeviceStatus.AuthenticationError)
                                            {
                                                result = EquipmentCatalogSetting.ResultType.AuthenticationErr;
                                            }
                                            else if (item.DeviceStatus == DeviceStatus.CertificateError)
                                            {
                                                result = EquipmentCatalogSetting.ResultType.CertificateError;
                                            }
                                            else if (item.DeviceStatus == DeviceStatus.CertificateErrorExpiredDate)
                                            {
                                                result = EquipmentCatalogSetting.ResultType.CertificateErrorExpiredDate;
                                            }
                                            else if (item.DeviceStatus == DeviceStatus.CertificateErrorNameMismatch)
                                            {
                                                result = EquipmentCatalogSetting.ResultType.CertificateErrorNameMismatch;
                                            }
                                            else if (item.DeviceStatus == DeviceStatus.CertificateErrorConnRefused)
                                            {
                                                result = EquipmentCatalogSetting.ResultType.CertificateErrorHttpsConnectionRefused;
                                            }
                                            else
                                            {
                                                result = EquipmentCatalogSetting.ResultType.NG;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception in the check is logged at INFO level and
                                        // reported as NG.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Check device connection: [ERROR]" + item.MacAddress + ":" + item.IpAddress + ":" + item.HttpPort.ToString() + ", Error = " + ex?.ToString());
                                        result = EquipmentCatalogSetting.ResultType.NG;
                                    }
                                    finally
                                    {
                                        // This runs for every path that enters the try, including
                                        // the continue statements inside it, so each checked unit
                                        // is counted once.
                                        lock (deviceCountLock)
                                        {
                                            percentage += averagePercentage;
                                            ++deviceCount;

                                            // Progress is reported only during a save. The unit
                                            // that brings the count to the list length reports
                                            // 100, so integer rounding (3 units: 33 + 33 + 33 =
                                            // 99) does not leave the bar short.
                                            if (_isSave)
                                            {
                                                if (_eqCtSearchParamList.Count == deviceCount)
                                                {
                                                    _bw.ReportProgress(100);
                                                }
                                                else
                                                {
                                                    _bw.ReportProgress(percentage);
                                                }
                                            }
                                        }
                                    }

                                    // Reports the result for paths that neither reported earlier
                                    // nor left through continue.
                                    _connCompleted?.Invoke(item, result);
                                }
                                #endregion
                            }
                        }
                    });
                }

                // Wait for all of the requests to complete before continuing
                while (true)
                {
                    // Busy-waits in steps of 50 ms until every unit has been counted. Every path
                    // counts its unit, so the loop ends once the last unit has been processed. The extra sleep after the count is
                    // reached gives the tasks time to finish their final result callbacks.
                    if (_eqCtSearchParamList.Count <= deviceCount)
                    {
                        Thread.Sleep(50);
                        break;
                    }
                    Thread.Sleep(50);
                }
                // Clears the cancel request once all units are counted, so the next run starts
                // uncancelled.
                this._isProgressCanceled = false;
            }
            else
            {
                // With nothing to search, progress goes straight to 100 and _eqSettingInfoList
                // stays null.
                _bw.ReportProgress(100);//SM-746
            }
        }

        private void bw_DoWorkExpirationDate(object sender, DoWorkEventArgs e)
        {
            // Uses the same queue-and-tasks scheme as the setup search, but each unit only calls
            // GetExpirationDate, and progress is reported whether or not a save is in progress.
            int percentage;
            int averagePercentage;

            APLog.PrintEx("Setting", APLog.LogLevel.TRACE_METHOD_END, "");

            // Guards deviceCount and percentage, which all tasks share.
            var deviceCountLock = new object();
            var deviceCount = 0;

            var threadCount = 0;
            var queue = new Queue<EquipmentSettingDataModel>();
            // Sets the same connection-check flag as the setup search.
            this._isConnectionCheckOnly = true;

            var eqCtSearchParamListCount = this._eqCtSearchParamList.Count;
            if (eqCtSearchParamListCount > 0)
            {
                // Average percentage
                averagePercentage = 100 / eqCtSearchParamListCount;
                // Per-unit share of 100: 4 units report 25, 50 and 75, and the last reports 100
                // through the count check.
                percentage = 0;

                this._eqSettingInfoList = new List<EquipmentSettingDataInfo>();

                try
                {
                    // Values outside 1 to 8 fall back to 8: a configured 12 or 0 gives 8 tasks, 4
                    // gives 4, and a read failure also gives 8.
                    threadCount = ConstantManager.Instance.GetAsInt("ASM300SetupGetExpirationDateThread");
                    if (threadCount <= 0 || threadCount >= 9)
                    {
                        threadCount = 8;
                    }
                }
                catch
                {
                    threadCount = 8;
                }

                // All units are queued before the tasks start, so an empty queue means the work is
                // finished.
                foreach (var item in this._eqCtSearchParamList)
                {
                    queue.Enqueue(item);
                }

                for (int t = 0; t < threadCount; t++)
                {
                    // Task handles are discarded; the waiting loop tracks completion through
                    // deviceCount.
                    _ = Task.Run(() =>
                    {
                        while (true)
                        {
                            EquipmentSettingDataModel item = null;

                            // You Can Use The Lock To Make It Thread Safe
                            lock (((ICollection)queue).SyncRoot)
                            {
                                // Queue Items Until Empty
                                if (queue.Count > 0)
                                {
                                    // Get The Queue Item
                                    item = queue.Dequeue();
                                }
                                else
                                {
                                    // Leaves the loop and ends the task once the queue is empty.
                                    break;
                                }
                            }

                            // Use The Item
                            if (item != null)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Check device expirationDate: " + item.MacAddress + ":" + item.IpAddress + ":" + item.HttpPort.ToString());

                                var result = EquipmentCatalogSetting.ResultType.NG;

                                // A pending cancel reports each remaining unit as Cancel without
                                // reading it, counting the unit but not advancing progress.
                                if (_isProgressCanceled)
                                {
                                    lock (deviceCountLock)
                                    {
                                        ++deviceCount;
                                    }

                                    _connCompleted?.Invoke(item, EquipmentCatalogSetting.ResultType.Cancel);
                                }
                                else
                                {
                                    try
                                    {
                                        this._checkRecoderPersentage = 0;
                                        // GetExpirationDate supplies the result code that is
                                        // reported through _connCompleted.
                                        result = GetExpirationDate(item);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Exceptions are logged and reported as NG; the finally
                                        // still counts the unit.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Check device expirationDate: [ERROR]" + item.MacAddress + ":" + item.IpAddress + ":" + item.HttpPort.ToString() + ", Error = " + ex?.ToString());
                                        result = EquipmentCatalogSetting.ResultType.NG;
                                    }
                                    finally
                                    {
                                        // Counts every unit that entered the try; the unit that
                                        // brings deviceCount to the list length reports 100.
                                        lock (deviceCountLock)
                                        {
                                            percentage += averagePercentage;
                                            ++deviceCount;

                                            if (this._eqCtSearchParamList.Count == deviceCount)
                                            {
                                                this._bw.ReportProgress(100);
                                            }
                                            else
                                            {
                                                this._bw.ReportProgress(percentage);
                                            }
                                        }
                                    }

                                    // Reports each unit once, after it has been counted.
                                    this._connCompleted?.Invoke(item, result);
                                }
                            }
                        }
                    });
                }

                // Wait for all of the requests to complete before continuing
                while (true)
                {
                    // Polls in 50 ms steps until the count reaches the list length, then sleeps
                    // once more before returning.
                    if (this._eqCtSearchParamList.Count <= deviceCount)
                    {
                        Thread.Sleep(50);
                        break;
                    }
                    Thread.Sleep(50);
                }
                // Clears the cancel request so the next run starts uncancelled.
                this._isProgressCanceled = false;
            }
            else
            {
                // An empty parameter list reports completion at once.
                this._bw.ReportProgress(100);//SM-746
            }
        }

        #endregion
        #endregion

    }
}
