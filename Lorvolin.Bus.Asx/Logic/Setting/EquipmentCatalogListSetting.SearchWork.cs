/*
 * Runs as a background worker's work handler that walks the search parameter list and builds one
 * EquipmentSettingDataInfo for each device whose catalog information can be read. Devices are
 * skipped while offline unless offline targets are enabled. For each device the code matches the
 * registered equipment list to choose between adding and updating. It may fetch secure and cipher
 * settings for the Nx, Nu and Nx high-end series, and it reads serial numbers and channel counts
 * over CGI. For recorders it may download and parse a setbin file into a dictionary keyed by MAC
 * address. Results go into _eqSettingInfoList under _syncRoot and the latest outcome into _result,
 * while each processed device advances the progress bar and raises _connCompleted.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// Setting for equipment getting.
    /// </summary>
    public partial class EquipmentCatalogListSetting
    {
        /// <summary>
        /// Checks the connection of each target device and acquires its information.
        /// </summary>
        ///<param name="sender">sender.</param>
        ///<param name="e">DoWorkEventArgs.</param>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {

            // The previous results are dropped under _syncRoot, the same lock used when each new
            // entry is appended near the end of the loop, so the reset and the appends do not
            // interleave.
            lock (_syncRoot)
            {
                //Clear the Acquired information.
                _eqSettingInfoList = null;
            }

            //pregress bar
            int count = _eqCtSearchParamList.Count;
            // With no search parameters the else branch reports 100 at once, which also keeps the
            // division by count below from ever seeing zero.
            if (count > 0)
            {
                // Integer share of the bar for each processed device: 3 devices give 33 each, so
                // the bar ends at 99 rather than 100, and more than 100 devices give a share of 0
                // so the bar does not move.
                int eachBarSection = (int)(100 / count);
                // Running progress value, advanced in the finally block once for each device that
                // passes the offline check.
                int barPoint = 0;

                //set search info
                _eqSettingInfoList = new List<EquipmentSettingDataInfo>();
                
                //get device list 
                Collection<EquipmentModel> eqList = new Collection<EquipmentModel>();
                // Fills eqList once, before the loop, with all registered equipment; every device
                // is matched against this one snapshot to decide between adding and updating.
                ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref eqList);

                // Entries of _eqCtSearchParamList are written back as well: SerialNo and MaxCh are
                // set on success, and RecorderInfo may be cleared on failure.
                foreach (EquipmentSettingDataModel eqCt in _eqCtSearchParamList)
                {
                    // Logged for every entry; the test below then skips offline devices unless
                    // _targetOffline is set, and a skipped device gets no progress step and no
                    // _connCompleted call.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Information, "Check device connection: " + eqCt.MacAddress + ":" + eqCt.IpAddress + ":" + eqCt.HttpPort);

                    //Check offline device or not.
                    if (eqCt.OffLineFlag == false || this._targetOffline == true)
                    {
                        if (this.CheckCancel())
                        {
                            // Returning here ends the whole run, not just this device: the
                            // remaining devices are not processed, no further progress is reported
                            // and _connCompleted is not raised for this device.
                            return;
                        }

                        // _editType is a field shared across iterations, so it is reset to AddType
                        // for each device before the match below can switch it to UpdateType.
                        _editType = EquipmentCatalogSetting.EditType.AddType;
                        // Empty model used as oldEq when the device has no registered match; it is
                        // still passed on to the catalog lookup and the converter.
                        EquipmentModel oldEq = new EquipmentModel();

                        // All steps for one device run inside this try, so an exception from one
                        // device is logged and marked NG without stopping the loop over the
                        // others.
                        try
                        {
                            //equipment update or add
                            foreach (EquipmentModel eq in eqList)
                            {
                                //equipmentId
                                if (eqCt.OnLineEquipmentId == eq.EquipmentId)
                                {
                                    // A registered equipment whose EquipmentId equals the entry's
                                    // OnLineEquipmentId turns this into an update; the first such
                                    // match wins.
                                    _editType = EquipmentCatalogSetting.EditType.UpdateType;
                                    oldEq = eq;
                                    break;
                                }
                            }

                            // Get secure information.
                            GetSecureInfoData secInfoData = null;
                            // The default language read from the registry gates the secure lookup
                            // below: secure information is fetched only when this value is not
                            // zh-CN.
                            string lanType = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault");
                            // The model name of the search entry decides the series here; later
                            // series checks use the catalog name of the converted result instead.
                            if (NxSeriesCommon.IsNxSeries(eqCt.ModelName) || NxSeriesCommon.IsNuSeries(eqCt.ModelName) || NxSeriesCommon.IsNxHighendSeries(eqCt.ModelName))
                            {
                                // Both conditions must hold; otherwise secInfoData stays null, the
                                // cipher step is skipped, and a secure-mode setbin download falls
                                // back to plain HTTP on the converted port.
                                if (!(lanType.Equals("zh-CN")) && ConstantManager.Instance.GetAsInt("RecCommMode") == 0)
                                {
                                    // Fills secInfoData through the ref parameter; every later use
                                    // checks it for null first.
                                    this.GetSecureSetting(eqCt, ref secInfoData);
                                }
                            }

                            RecorderConnectionStatusData recStatus = null;
                            // A null result sends control to the failure branch, which maps the
                            // entry's DeviceStatus to _result; recStatus comes back through out
                            // and is handed to the converter.
                            EquipmentCatalogInfo eqCatalogInfo = GetEquipmentCatalogSetting(eqCt, oldEq, secInfoData, out recStatus);

                            if (eqCatalogInfo != null)
                            {
                                // Target code passed to the converter: 1 by default, and 2 when
                                // the default get target is Camera.
                                int getTarget = 1;
                                if (this._defaultGetTarget == EquipmentCatalogSetting.GetTarget.Camera)
                                {
                                    getTarget = 2;
                                }

                                // Create the add information.
                                EquipmentSettingDataInfo eqSettingDataInfo = new EquipmentSettingDataInfo();
                                // Combines the search entry, the catalog info, the add-or-update
                                // choice, the matched old equipment and the check-only flag into
                                // this device's result entry.
                                eqSettingDataInfo = this._eqDataConvert.eqModelToEqCatalogInfo(eqCt, eqCatalogInfo, this._editType, getTarget, oldEq, this._isConnectionCheckOnly, recStatus);

                                // Get serial number.
                                if (NxSeriesCommon.IsNxSeries(eqSettingDataInfo.RecorderInfo.CatalogName) || NxSeriesCommon.IsNuSeries(eqSettingDataInfo.RecorderInfo.CatalogName) || NxSeriesCommon.IsNxHighendSeries(eqSettingDataInfo.RecorderInfo.CatalogName))
                                {
                                    // Secure values are copied only when the secure lookup ran,
                                    // which for these series depends on the language and
                                    // RecCommMode test above.
                                    if (secInfoData != null)
                                    {
                                        // Copies the secure values into the device editor's own
                                        // data model, which is then stored on the result entry.
                                        DataModel.DeviceEditorDataModel.SecureInfoData secInfo = new DataModel.DeviceEditorDataModel.SecureInfoData(
                                                                                    secInfoData.Item.SecConnection,
                                                                                    secInfoData.Item.SecHttpsPort,
                                                                                    secInfoData.Item.TotalLicenses,
                                                                                    secInfoData.Item.SettedLicenses,
                                                                                    secInfoData.Item.HttpsStatusList,
                                                                                    secInfoData.Item.EncStatusList);
                                        eqSettingDataInfo.SecureInfoData = secInfo;
                                        foreach (int i in eqSettingDataInfo.RecorderInfo.CameraList.Keys)
                                        {
                                            // Camera keys are 1-based channel numbers while
                                            // EncStatusList is 0-based, so channel 1 takes
                                            // EncStatusList[0] and channel 4 takes
                                            // EncStatusList[3].
                                            eqSettingDataInfo.RecorderInfo.CameraList[i].Cipher = secInfoData.Item.EncStatusList[i - 1];
                                        }
                                    }
                                }

                                // One connection, built from the converted address and port with
                                // the entry's credentials and the encoded password, is reused for
                                // the serial CGIs, the UID log-on, the FTP setbin download and the
                                // UID release.
                                HttpConnection httpCon = new HttpConnection(
                                            eqSettingDataInfo.RecorderInfo.IPAddress,
                                            eqSettingDataInfo.RecorderInfo.HttpPortNo,
                                            this._proxyHostName,
                                            this._proxyPort,
                                            eqSettingDataInfo.RecorderInfo.UseHttpFlag,
                                            eqCt.UserName,
                                            SecureStringConverter.Encode(eqCt.Password),
                                            eqCt.SslFlag,
                                            (HttpConnection.AuthenticationType)eqCt.Authentication,
                                            false);

                                // Only recorders, cameras and encoders are queried further; any
                                // other type keeps its existing SerialNo.
                                switch (eqSettingDataInfo.EquipmentType)
                                {
                                    case EquipmentSettingType.Recorder:
                                        // Recorders with catalog name VI skip both CGI queries and
                                        // keep their previous SerialNo and MaxCh.
                                        if (eqSettingDataInfo.RecorderInfo.CatalogName != "VI")
                                        {
                                            // Serial number for the recorder retrieval.
                                            eqCt.SerialNo = CgiSender.Instance.CallCgi(httpCon, "Recorder_Serial_Cgi", new string[] { CgiSender.GetRandomValue }) as string;

                                            // Max camera channel for the recorder retrieval.
                                            eqCt.MaxCh = (int)CgiSender.Instance.CallCgi(httpCon, "Recorder_License_Cgi", new string[] { CgiSender.GetRandomValue });
                                            // When the license CGI returns -1, MaxCh falls back to
                                            // the MaxCameraConnection value of the equipment type
                                            // for this catalog name and version; a type listing 16
                                            // sets MaxCh to 16.
                                            if (eqCt.MaxCh == -1)
                                            {
                                                APLog.PrintEx("ASM300", APLog.LogLevel.Warning, "Recorder do not get max camera channel.");
                                                eqCt.MaxCh = int.Parse(EquipmentManager.Instance.GetEquipmentType(eqSettingDataInfo.RecorderInfo.CatalogName,
                                                    eqSettingDataInfo.RecorderInfo.VersionNo).GetInfo("MaxCameraConnection"));
                                            }
                                        }

                                        break;
                                    case EquipmentSettingType.Camera:

                                        // Serial number for the camera retrieval.
                                        eqCt.SerialNo = CgiSender.Instance.CallCgi(httpCon, "Camera_Serial_Cgi", new string[] { CgiSender.GetRandomValue }) as string;
                                        break;
                                    case EquipmentSettingType.Encoder:

                                        // Serial number for the encoder retrieval.
                                        eqCt.SerialNo = CgiSender.Instance.CallCgi(httpCon, "Encoder_Serial_Cgi", new string[] { CgiSender.GetRandomValue }) as string;
                                        break;
                                }

                                // Stays empty unless GetRecorderUid fills it; it is passed to the
                                // cipher call, the setbin download and the release.
                                string uid = string.Empty;
                                RecorderBinFileComponent recBin = new RecorderBinFileComponent();
                                // Only recorder models handled by the setbin component obtain a
                                // UID, and that UID is released at the end of this block whether
                                // or not a setbin was read.
                                if (recBin.IsTargetRecorder(eqCt.ModelName))
                                {
                                    // The log-on result is kept for the FTP-based setbin download
                                    // in the non-secure branch below.
                                    LogOnResult result = recBin.GetRecorderUid(httpCon, eqSettingDataInfo.RecorderInfo.EquipmentLoginId, SecureStringConverter.Encode(eqSettingDataInfo.RecorderInfo.EquipmentLoginPass), out uid);
                                    // Cipher and setbin work runs only on full runs that are not
                                    // connection-check-only, only for recorders, and only when
                                    // setbin input is enabled.
                                    if (this._isConnectionCheckOnly == false && eqSettingDataInfo.EquipmentType == EquipmentSettingType.Recorder && this._setBinFileInput == true)
                                    {

                                        //AciveDecoded
                                        if (NxSeriesCommon.IsNxSeries(eqSettingDataInfo.RecorderInfo.CatalogName) || NxSeriesCommon.IsNuSeries(eqSettingDataInfo.RecorderInfo.CatalogName) || NxSeriesCommon.IsNxHighendSeries(eqSettingDataInfo.RecorderInfo.CatalogName))
                                        {
                                            // Cipher settings are sent only when secure info was
                                            // fetched and reports at least one total license.
                                            if (secInfoData != null && secInfoData.Item.TotalLicenses > 0)
                                            {
                                                SendCgiForEquipmentSetting cgiSender = new SendCgiForEquipmentSetting();
                                                // With SslFlag set the converted HttpPortNo is used,
                                                // otherwise the SecHttpsPort from the secure info;
                                                // the boolean argument is true for the Nu and Nx
                                                // high-end series.
                                                DataModel.DeviceEditorDataModel.CipherInfoData cipherInfo = cgiSender.SendCgiSetCipherRecorder(
                                                            eqSettingDataInfo.RecorderInfo.IPAddress,
                                                            eqCt.SslFlag == true ? eqSettingDataInfo.RecorderInfo.HttpPortNo : secInfoData.Item.SecHttpsPort,
                                                            this._proxyHostName,
                                                            this._proxyPort,
                                                            eqSettingDataInfo.RecorderInfo.UseHttpFlag,
                                                            eqSettingDataInfo.RecorderInfo.EquipmentLoginId,
                                                            SecureStringConverter.Encode(eqSettingDataInfo.RecorderInfo.EquipmentLoginPass),
                                                            uid,
                                                            (NxSeriesCommon.IsNuSeries(eqSettingDataInfo.RecorderInfo.CatalogName) || NxSeriesCommon.IsNxHighendSeries(eqSettingDataInfo.RecorderInfo.CatalogName)),
                                                            true,
                                                            eqSettingDataInfo.RecorderInfo.Authentication);
                                                eqSettingDataInfo.CipherInfoData = cipherInfo;
                                                foreach (CameraModel cameraInfo in eqSettingDataInfo.RecorderInfo.CameraList.Values)
                                                {
                                                    // Every camera of the recorder receives the single
                                                    // cipher key returned for the recorder.
                                                    cameraInfo.CipherKey = cipherInfo.CipherKey;
                                                }
                                            }
                                        }

                                        bool binStatus;
                                        string recBinData = "";
                                        // Secure-mode recorders fetch the setbin over HTTP or
                                        // HTTPS, while the others use GetRecBinFile with the UID
                                        // log-on result and the FTP port.
                                        if (eqCatalogInfo.IsRecorderSecMode == true)
                                        {
                                            int port;
                                            bool isHttps;
                                            // With secure info the download uses HTTPS and the
                                            // same port rule as the cipher call; without it, plain
                                            // HTTP on the converted port.
                                            if (secInfoData != null)
                                            {
                                                port = (eqCt.SslFlag == true ? eqSettingDataInfo.RecorderInfo.HttpPortNo : secInfoData.Item.SecHttpsPort);
                                                isHttps = true;
                                            }
                                            else
                                            {
                                                port = eqSettingDataInfo.RecorderInfo.HttpPortNo;
                                                isHttps = false;
                                            }
                                            recBinData = recBin.GetRecBinFileHttp(
                                                eqSettingDataInfo.RecorderInfo.IPAddress,
                                                port,
                                                eqSettingDataInfo.RecorderInfo.EquipmentLoginId,
                                                SecureStringConverter.Encode(eqSettingDataInfo.RecorderInfo.EquipmentLoginPass),
                                                eqCt.ModelName,
                                                isHttps,
                                                eqSettingDataInfo.RecorderInfo.UseHttpFlag,
                                                this._proxyHostName,
                                                this._proxyPort,
                                                out binStatus);
                                            // The transport choice is recorded on the result entry
                                            // and copied onto the parsed model after reading.
                                            eqSettingDataInfo.IsRecorderSecMode = true;
                                        }
                                        else
                                        {
                                            recBinData = recBin.GetRecBinFile(
                                            eqSettingDataInfo.RecorderInfo.IPAddress,
                                            eqSettingDataInfo.RecorderInfo.EquipmentLoginId,
                                            SecureStringConverter.Encode(eqSettingDataInfo.RecorderInfo.EquipmentLoginPass),
                                            eqCt.ModelName,
                                            result,
                                            httpCon,
                                            uid,
                                            out binStatus,
                                            eqSettingDataInfo.RecorderInfo.FtpPortNo);
                                            eqSettingDataInfo.IsRecorderSecMode = false;
                                        }

                                        // The download's binStatus decides whether parsing
                                        // happens; the same variable is then reused as the out
                                        // flag of ReadBinFile.
                                        if (binStatus == true)
                                        {
                                            // Parses the downloaded text using the recorder's
                                            // display catalog name and version.
                                            RecorderBinModel recBinModel = recBin.ReadBinFile(eqSettingDataInfo.RecorderInfo.DispCatalogName, eqSettingDataInfo.RecorderInfo.VersionNo, recBinData, out binStatus);
                                            recBinModel.IsRecorderSecMode = eqSettingDataInfo.IsRecorderSecMode;
                                            if (binStatus == true)
                                            {
                                                // Keyed by MAC address, so a later read for the same
                                                // recorder replaces the stored model.
                                                if (this._recorderPropertieDic.ContainsKey(eqSettingDataInfo.RecorderInfo.MacAddress) == false)
                                                {
                                                    this._recorderPropertieDic.Add(eqSettingDataInfo.RecorderInfo.MacAddress, recBinModel);
                                                }
                                                else
                                                {
                                                    this._recorderPropertieDic[eqSettingDataInfo.RecorderInfo.MacAddress] = recBinModel;
                                                }
                                                //Setting language
                                                string lang = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
                                                // Language, date and time formats and time zone are
                                                // applied to the model stored in the dictionary,
                                                // after it has been placed there.
                                                recBin.SetLanguage(lang, eqCt.ModelName, this._recorderPropertieDic[eqSettingDataInfo.RecorderInfo.MacAddress]);

                                                //Setting Date/Time
                                                AsDateFormat rdateFormat = (AsDateFormat)RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DateFormatSetting");
                                                int rtimeFormat = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "TimeFormatSetting");
                                                recBin.setDateFormat(rdateFormat, rtimeFormat, eqCt.ModelName, this._recorderPropertieDic[eqSettingDataInfo.RecorderInfo.MacAddress]);
                                                // BaseUtcOffset ignores daylight saving, so a UTC+1
                                                // zone passes 1.0 even in summer, and a UTC+5:30
                                                // zone passes 5.5.
                                                TimeSpan baseTimezone = TimeZoneInfo.Local.BaseUtcOffset;
                                                recBin.setTimezoneInfo(baseTimezone.TotalHours, eqCt.ModelName, this._recorderPropertieDic[eqSettingDataInfo.RecorderInfo.MacAddress]);
                                            }
                                            else
                                            {
                                                APLog.PrintEx("ASM300", APLog.LogLevel.Information, "Check device connection: [ERROR]" + eqCt.MacAddress + ":" + eqCt.IpAddress + ":" + eqCt.HttpPort + " this recorder do not read setbin.");
                                                // The device's entry is still added to the list
                                                // below; only _result records that the setbin could
                                                // not be read or parsed.
                                                this._result = EquipmentCatalogSetting.ResultType.RecorderSetbinFaild;
                                            }
                                        }
                                        else
                                        {
                                            APLog.PrintEx("ASM300", APLog.LogLevel.Information, "Check device connection: [ERROR]" + eqCt.MacAddress + ":" + eqCt.IpAddress + ":" + eqCt.HttpPort + " this recorder do not get setbin.");
                                            this._result = EquipmentCatalogSetting.ResultType.RecorderSetbinFaild;
                                        }
                                    }

                                    // Reached on the normal path for every recorder that called
                                    // GetRecorderUid, including check-only runs that skip the
                                    // setbin work.
                                    recBin.ReleaseRecorderUId(httpCon, uid);
                                }

                                // Get information.
                                if (eqSettingDataInfo != null)
                                {
                                    // Entries are appended under _syncRoot, the same lock as the
                                    // reset at the start of the method.
                                    lock (_syncRoot)
                                    {
                                        //Add the acquired information.
                                        this._eqSettingInfoList.Add(eqSettingDataInfo);
                                    }
                                }
                            }
                            else
                            {
                                // If it is not already in registration or offline device, | get a failure | request clear from device information.
                                if (eqCt.IsRegistered == false && eqCt.OffLineFlag == false)
                                {
                                    // Only an unregistered, online entry loses its RecorderInfo;
                                    // registered or offline entries keep what they had.
                                    eqCt.RecorderInfo = null;
                                }
                                // Each authorization and certificate status maps to its own result
                                // type, and any other status becomes NG.
                                if (eqCt.DeviceStatus == DeviceStatus.Unauthorized)
                                {
                                    this._result = EquipmentCatalogSetting.ResultType.Unauthorized;
                                }
                                else if (eqCt.DeviceStatus == DeviceStatus.AuthenticationErr)
                                {
                                    this._result = EquipmentCatalogSetting.ResultType.AuthenticationErr;
                                }
                                else if (eqCt.DeviceStatus == DeviceStatus.CertError)
                                {
                                    this._result = EquipmentCatalogSetting.ResultType.CertificateError;
                                }
                                else if (eqCt.DeviceStatus == DeviceStatus.CertErrorExpiredDate)
                                {
                                    this._result = EquipmentCatalogSetting.ResultType.CertificateErrorExpiredDate;
                                }
                                else if (eqCt.DeviceStatus == DeviceStatus.CertErrorNameMismatch)
                                {
                                    this._result = EquipmentCatalogSetting.ResultType.CertificateErrorNameMismatch;
                                }
                                else if (eqCt.DeviceStatus == DeviceStatus.CertErrorHttpsConnectionRefused)
                                {
                                    this._result = EquipmentCatalogSetting.ResultType.CertificateErrorHttpsConnectionRefused;
                                }
                                else
                                {
                                    this._result = EquipmentCatalogSetting.ResultType.NG;
                                }
                            }
                        }
                        catch (Exception e1)
                        {
                            // Any exception for this device, including failures in the CGI calls
                            // or setbin parsing, is logged with the device's MAC address, IP
                            // address and port.
                            APLog.PrintEx("ASM300", APLog.LogLevel.Information, "Check device connection: [ERROR]" + eqCt.MacAddress + ":" + eqCt.IpAddress + ":" + eqCt.HttpPort + ", Error = " + e1);
                            this._result = EquipmentCatalogSetting.ResultType.NG;
                            // The continue is reached only after the finally block runs, so
                            // progress still advances for a failed device. The _connCompleted
                            // callback is raised here first, so listeners are told about a
                            // device that threw.
                            this._connCompleted?.Invoke(eqCt, this._result);
                            continue;
                        }
                        finally
                        {
                            // Runs for each processed device on success, on the null-catalog
                            // branch and on the exception path, so the bar advances exactly once
                            // per device.
                            barPoint += eachBarSection;

                            //UI
                            this._bw.ReportProgress(barPoint, null);
                        }

                        // _result is never reset inside this loop, so the value passed here is
                        // whatever was last assigned, possibly for an earlier device.
                        this._connCompleted?.Invoke(eqCt, this._result);
                    }
                }
            }
            else
            {
                // UI
                // Send barpoint when there are no target devices.
                this._bw.ReportProgress(100, null);
            }

            // Reached after all devices are handled or when none were given; a cancel leaves
            // earlier through the return inside the loop.
            return;
        }
    }
}
