using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Security;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.AdminConsole.PSSSDK;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class EquipmentCatalogListSetting
    {
        public delegate void DelegateConnectionCompleted(DataModel.DeviceEditorDataModel.EquipmentSettingDataModel device, Setting.EquipmentCatalogSetting.ResultType result);
        public delegate void DelegateConnectionCompletedForCAL(Logic.Equipments.GetInfoData getInfo, Setting.EquipmentCatalogSetting.ResultType result);

        EquipmentCatalogSetting _eqCatalogSetteing = new EquipmentCatalogSetting();
        EquipmentSettingDataConvert _eqDataConvert = new EquipmentSettingDataConvert();
        Dictionary<string, DataModel.SettingDataModel.RecorderBinModel> _recorderPropertieDic = new Dictionary<string, DataModel.SettingDataModel.RecorderBinModel>();

        private static object _syncRoot = new object();

        #region 2011/01/17 TASK:R01.1_出荷前試験指摘事項（試作20号機対応）
        /// <summary>
        /// Maps a CGI result onto the caller's result type and returns true only for NoError.
        /// Timeouts and unknown results only lower the current value to NG when its numeric value
        /// is above 3, and page-not-found or plain timeout only lower it to NotSupport when it is
        /// above 2, so a more specific result already set is kept; every other listed error
        /// overwrites it.
        /// </summary>
        private bool CheckResult(CatalogInfoCallCgiResult result, ref EquipmentCatalogSetting.ResultType resultType)
        {
            switch (result)
            {
                case CatalogInfoCallCgiResult.NoError:
                    return true;
                case CatalogInfoCallCgiResult.TimeOutErrLogOn:
                    // The numeric comparison depends on the declared order of ResultType members;
                    // reordering that enum changes which earlier results survive here.
                    if (3 < (int)resultType)
                    {
                        resultType = EquipmentCatalogSetting.ResultType.NG;
                    }
                    return false;
                case CatalogInfoCallCgiResult.PageNotFoundErr:
                    if (2 < (int)resultType)
                    {
                        resultType = EquipmentCatalogSetting.ResultType.NotSupport;
                    }
                    return false;
                case CatalogInfoCallCgiResult.PageNotFoundErrLogOn:
                    if (2 < (int)resultType)
                    {
                        resultType = EquipmentCatalogSetting.ResultType.NotSupport;
                    }
                    return false;
                case CatalogInfoCallCgiResult.TimeOutErr:
                    if (2 < (int)resultType)
                    {
                        resultType = EquipmentCatalogSetting.ResultType.NotSupport;
                    }
                    return false;
                case CatalogInfoCallCgiResult.UnauthorizedErr:
                    resultType = EquipmentCatalogSetting.ResultType.Unauthorized;
                    return false;
                case CatalogInfoCallCgiResult.CGIStatus_AuthenticationEr:
                    resultType = EquipmentCatalogSetting.ResultType.AuthenticationErr;
                    return false;
                case CatalogInfoCallCgiResult.TerminalErr:
                    resultType = EquipmentCatalogSetting.ResultType.TerminalError;
                    return false;
                case CatalogInfoCallCgiResult.ServerSettingErr:
                    resultType = EquipmentCatalogSetting.ResultType.ServerSettingError;
                    return false;
                case CatalogInfoCallCgiResult.POSMatchErr:
                    resultType = EquipmentCatalogSetting.ResultType.POSTerminalMatchError;
                    return false;
                case CatalogInfoCallCgiResult.POSUnregistrationErr:
                    resultType = EquipmentCatalogSetting.ResultType.POSTerminalUnregisteredError;
                    return false;
                case CatalogInfoCallCgiResult.POSInvalidErr:
                    resultType = EquipmentCatalogSetting.ResultType.POSTerminalInvalidError;
                    return false;
                case CatalogInfoCallCgiResult.InvalidDevice:
                    resultType = EquipmentCatalogSetting.ResultType.EquipmentTypeError;
                    return false;
                case CatalogInfoCallCgiResult.CGIStatus_CertificateErr:
                    resultType = EquipmentCatalogSetting.ResultType.CertificateError;
                    return false;
                case CatalogInfoCallCgiResult.CGIStatus_CertificateErrExpiredDate:
                    resultType = EquipmentCatalogSetting.ResultType.CertificateErrorExpiredDate;
                    return false;
                case CatalogInfoCallCgiResult.CGIStatus_CertificateErrNameMismatch:
                    resultType = EquipmentCatalogSetting.ResultType.CertificateErrorNameMismatch;
                    return false;
                case CatalogInfoCallCgiResult.CGIStatus_HttpsConnectionRefused:
                    resultType = EquipmentCatalogSetting.ResultType.CertificateErrorHttpsConnectionRefused;
                    return false;
                default:
                    if (3 < (int)resultType)
                    {
                        resultType = EquipmentCatalogSetting.ResultType.NG;
                    }
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// インストール言語取得
        /// </summary>
        /// <returns>インストール言語</returns>
        private string getInstallLanguage()
        {
            //レジストリパス見直し対応
            string installLanguageDefault = "";
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                // FileMoveInstallPass chooses between the two registry paths; a missing key leaves
                // the default empty string as the result.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(FW.RegistryLib.RegistryMove.FileMoveInstallPass("SOFTWARE\\Lorvolin\\ASM300", "SOFTWARE\\garsaVik\\ASM300"));
                if (key != null)
                {
                    // A missing LanguageDefault value makes ToString throw; the catch below logs
                    // it and the method still returns the empty default.
                    var installLanguage = key.GetValue("LanguageDefault").ToString();
                    if (!string.IsNullOrEmpty(installLanguage))
                    {
                        installLanguageDefault = installLanguage;
                        APLog.Print("TRACE", APLog.LogLevel.DEBUG, "ReadRegistryKey() 成功(通常)");
                    }
                    else
                    {
                        APLog.Print("TRACE", APLog.LogLevel.DEBUG, "ReadRegistryKey() 値なし(通常)");
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "ReadRegistryKey() 失敗 ex=" + ex.ToString());
            }
            finally
            {
                // Closed in finally so the handle is released on both the success and the
                // exception path.
                if (key != null)
                    key.Close();
            }
            return installLanguageDefault;
        }

        /// <summary>
        /// Fetches failover information only for NX400 and the high-end NX series; every other
        /// model returns null without any request. NX400 also needs a version of at least 2.00,
        /// while high-end models pass the version check whatever their version, as long as it
        /// parses.
        /// </summary>
        private Equipments.FailOverInfoData GetFailOverInfoData(Equipments.GetInfoData getInfoData, Equipments.ICatalogInfo catalogInfo, HttpConnection conn)
        {
            Logic.Equipments.FailOverInfoData failOverInfoData = null;

            if (getInfoData.Item.DispCatalogName.ToUpper().Contains("NX400") || FW.Common.NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.DispCatalogName))//NX400 or NX8,NX9
            {
                double resultVersion = 0;
                if (Double.TryParse(FW.Equipments.EquipmentManager.AdjustVersion(getInfoData.Item.Version), System.Globalization.NumberStyles.Any,
                                        System.Globalization.CultureInfo.InvariantCulture, out resultVersion))
                {
                    if (resultVersion >= DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver_2_00) || FW.Common.NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.DispCatalogName))
                    {
                        // Makes one attempt plus _retryCount retries, so a retry count of 2 gives
                        // 3 attempts with _retryWaitTime between them.
                        for (int i = 0; i < 1 + _retryCount; i++)
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG, "FailOverInfo ループ:" + i.ToString());
                            // Cancellation is checked before each request and again before each
                            // sleep, so a cancel never waits out a full retry delay.
                            if (CheckCancel())
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG,
                                            "workProgressDialog_DoWork ★キャンセルの為終了");
                                return null;
                            }

                            failOverInfoData = catalogInfo.GetFailOverInfo(conn);

                            // InvalidDevice ends the retries like success does, because asking
                            // again would give the same answer.
                            if (failOverInfoData.Result == CatalogInfoCallCgiResult.NoError
                                    || failOverInfoData.Result == CatalogInfoCallCgiResult.InvalidDevice)
                            {
                                // FailOverInfoの取得に成功してたらもう処理終了
                                return failOverInfoData;
                            }
                            // リトライ時に待つ

                            if (CheckCancel())
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG,
                                            "workProgressDialog_DoWork ★キャンセルの為終了");
                                return null;
                            }
                            Thread.Sleep(_retryWaitTime);
                        }
                        // Can only be null when the loop never ran, that is when _retryCount is
                        // below zero.
                        if (failOverInfoData == null)
                        {
                            throw new ArgumentNullException("failOverInfoData");
                        }

                        // After the retries run out, the last failed result is still handed back
                        // to the caller.
                        if (!CheckResult(failOverInfoData.Result))
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG,
                                        "workProgressDialog_DoWork ★ FailOverInfo情報取得失敗の為終了");
                            return failOverInfoData;
                        }
                    }
                }
            }

            return failOverInfoData;
        }

        #region CALサーバ用IF
        /// <summary>
        /// CALサーバのGetInfo情報を取得する
        /// </summary>
        /// <param name="bw">BackgroundWorker</param>
        /// <param name="serverInfo">サーバ情報</param>
        /// <param name="connCompleted">接続完了後通知デリゲート</param>
        public void GetCalServerInfo(BackgroundWorker bw, DataModel.SettingDataModel.CalServerSettingModel serverInfo, DelegateConnectionCompletedForCAL connCompleted)
        {
            DataModel.OperationDataModel.SystemSettingModel syssetting = new DataModel.OperationDataModel.SystemSettingModel();
            //サーバ側DBからシステム設定情報取得
            ASDBRemoteObjectWrapper.GetSystemSetting(ref syssetting);

            // The default get target follows the build destination; any destination other than
            // Recorder or Camera is rejected before any work starts.
            if (ConstantManager.Destination == ConstantManager.DestinationType.Recorder)
            {
                _defaultGetTarget = EquipmentCatalogSetting.GetTarget.Recorder;
            }
            else if (ConstantManager.Destination == ConstantManager.DestinationType.Camera)
            {
                _defaultGetTarget = EquipmentCatalogSetting.GetTarget.Camera;
            }
            else
            {
                throw new InvalidOperationException("★仕向け値異常");
            }

            this._cal = serverInfo;
            this._proxyHostName = syssetting.HttpProxyAddress;
            this._proxyPort = syssetting.HttpProxyPortNo;
            this._connCompletedForCAL = connCompleted;

            // Retry settings are read fresh on every call, so configuration changes take effect on
            // the next check.
            this._retryCount = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryFrequency");
            this._retryWaitTime = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryWaitintTime");
            this._checkRecoderPersentage = 0;

            this._bw = bw;
            // Adds another handler on every call; passing the same BackgroundWorker twice would
            // run the work twice.
            _bw.DoWork += new DoWorkEventHandler(bw_DoWorkForCAL);
            _bw.WorkerReportsProgress = true;
            _bw.WorkerSupportsCancellation = true;
            _bw.RunWorkerAsync();
        }

        /// <summary>
        /// bw_DoWork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_DoWorkForCAL(object sender, DoWorkEventArgs e)
        {
            // Starts as NG so an exception thrown before the out parameter is assigned still
            // reports a failure.
            var result = EquipmentCatalogSetting.ResultType.NG;

            Logic.Equipments.GetInfoData getInfoData = null;
            try
            {
                getInfoData = GetEquipmentCatalogSettingForCAL(_cal.IpAddress, _cal.PortNo, _cal.IsProxy, _cal.UserName, SecureStringConverter.Encode(_cal.Password), out result, HttpConnection.AuthenticationType.Basic);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "Check device connection: [ERROR] Error = " + ex);
                result = EquipmentCatalogSetting.ResultType.NG;
            }
            finally
            {
                // Progress is forced to 100 even on error so the progress display always closes.
                _bw.ReportProgress(100);
            }
            if (_connCompletedForCAL != null)
                _connCompletedForCAL(getInfoData, result);
            // Reset after the callback so the next run does not start already cancelled.
            this._isProgressCanceled = false;
        }
        #endregion

        /// <summary>
        /// Equipmentのカタログ設定情報を取得する
        /// </summary>
        /// <param name="hostName">機器IP</param>
        /// <param name="port">ポート番号　0の場合デフォルトの80</param>
        /// <param name="isProxy">プロキシを利用するか</param>
        /// <param name="userName">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="result">処理結果</param>
        /// <returns></returns>
        private Logic.Equipments.GetInfoData GetEquipmentCatalogSettingForCAL(string hostName, int port, bool isProxy, string userName, SecureString password, out EquipmentCatalogSetting.ResultType result, HttpConnection.AuthenticationType authentication)
        {
            APLog.Print("EquipmentCatalogListSetting", APLog.LogLevel.DEBUG, string.Format("GetEquipmentCatalogSetting. Host Name:{0}", hostName));
            // Stays ConnectionError if every attempt fails without a result that CheckResult maps
            // to something else.
            result = EquipmentCatalogSetting.ResultType.ConnectionError;
            FW.Equipments.ProductType.Instance.Load();

            HttpConnection conn = new HttpConnection(hostName,
                                                         port,
                                                         this._proxyHostName,
                                                         this._proxyPort,
                                                         isProxy,
                                                         userName,
                                                         password,
                                                         true,
                                                         #region 2011/09/14 インストラーゲットインフォスデータNG
                                                         true,
                                                         null,
                                                         #endregion
                                                         authentication,
                                                         false);

            #region 2011/09/14 インストラーゲットインフォスデータNG
            Equipments.GetInfoData getInfoData = null;
            RegistKeyInfoMain registKeyInfoMain = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;
            // One attempt plus _retryCount retries. Login timeouts, page-not-found after login and
            // authorization errors break out early because retrying would not change them.
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                if (CheckCancel() || this._isProgressCanceled)
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
                getInfoData = Equipments.Common.GetInfoCgiSender.Instance.GetCalServerInfo(conn);

                if (getInfoData.Result == CatalogInfoCallCgiResult.NoError)
                {
                    // With licence category 3 and the ASF900 option enabled, any server other than
                    // ASF900 is rejected. The changed Result does not reach the caller because
                    // null is returned, and result stays ConnectionError.
                    if (registKeyInfoMain.Category == 3
                            && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Function_ASF900)
                            && getInfoData.Item.CatalogName != "ASF900")
                    {
                        getInfoData.Result = CatalogInfoCallCgiResult.TimeOutErrLogOn;
                        return null;
                    }
                    break;
                }
                #region 2011/01/17 TASK:R01.1_機能確認指摘事項（試作20号機対応）
                else if (getInfoData.Result == CatalogInfoCallCgiResult.TimeOutErrLogOn)
                {
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.PageNotFoundErrLogOn)
                {
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.UnauthorizedErr)
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG, string.Format("[ERROR] Authorization. Host Name:{0}", conn.HostName));
                    break;
                }

                #endregion
                #region 2011/09/14 インストラーゲットインフォスデータNG
                else if (getInfoData.Result == CatalogInfoCallCgiResult.CGIStatus_AuthenticationEr)
                {
                    break;
                }
                #endregion

                if (CheckCancel() || this._isProgressCanceled)
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
                System.Threading.Thread.Sleep(_retryWaitTime);

            #endregion
            }
            // Can only be null when the loop never ran, that is when _retryCount is below zero.
            if (getInfoData == null)
            {
                throw new ArgumentNullException("getInfoData");
            }

            // Model or firmware not handled as a licence server is reported as Ok with
            // InvalidDevice, so the caller tells a wrong device apart from a failed connection.
            if (!IsConcurrentAccessLicenseServer(getInfoData.Item.CatalogName, getInfoData.Item.Version))
            {
                result = EquipmentCatalogSetting.ResultType.Ok;
                getInfoData.Result = CatalogInfoCallCgiResult.InvalidDevice;
                return getInfoData;
            }

            // Progress runs in thirds: about 33 here and 66 after the licence check, each offset
            // by _checkRecoderPersentage.
            _bw.ReportProgress((int)((100.0 / 3.0) + this._checkRecoderPersentage));

            if (this._isProgressCanceled)
            {
                result = EquipmentCatalogSetting.ResultType.Cancel;
                return null;
            }
            if (!CheckResult(getInfoData.Result, ref result))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.DEBUG, string.Format("workProgressDialog_DoWork ★GetInfo取得失敗の為終了. Result:{0}", getInfoData.Result));
                return null;
            }

            #region 2011/08/09 GUID/Creden対応
            // Credentials rejected by the authorization check are reported as Ok with
            // UnauthorizedErr, again so the caller sees a device answer rather than a connection
            // failure.
            if (CheckAuthorizationRecorder(conn,
                                            new DataModel.DeviceEditorDataModel.EquipmentSettingDataModel
                                            {
                                                UserName = userName,
                                                Password = SecureStringConverter.Decode(password)
                                            }) != DataModel.DeviceEditorDataModel.DeviceStatus.OK)
            {
                result = EquipmentCatalogSetting.ResultType.Ok;
                getInfoData.Result = CatalogInfoCallCgiResult.UnauthorizedErr;
                return getInfoData;
            }
            if (_eqCatalogSetteing.CheckCatalogName(getInfoData.Item, ref result))
            {
                bool? isError = null;
                // The bound is inclusive, so RetryCount 2 gives up to 3 licence checks. A null
                // answer means no response and is retried; true or false ends the loop.
                for (int i = 0; i <= ConcurrentAccessLicenseManager.Instance.GetValue("RetryCount"); i++)
                {
                    isError = ConcurrentAccessLicenseCgiSender.SendLicenseCheck(conn, 1, true);

                    if (_isProgressCanceled)
                    {
                        result = EquipmentCatalogSetting.ResultType.Cancel;
                        return null;
                    }
                    if (isError.HasValue)
                    {
                        break;
                    }
                }

                // Still null after every attempt means the server never answered. True is mapped
                // to InvalidDevice and false to NoError.
                if (!isError.HasValue)
                {
                    result = EquipmentCatalogSetting.ResultType.ConnectionError;
                    getInfoData.Result = CatalogInfoCallCgiResult.ConnectionErr;
                }
                else if (isError.Value)
                {
                    result = EquipmentCatalogSetting.ResultType.Ok;
                    getInfoData.Result = CatalogInfoCallCgiResult.InvalidDevice;
                }
                else
                {
                    result = EquipmentCatalogSetting.ResultType.Ok;
                    getInfoData.Result = CatalogInfoCallCgiResult.NoError;
                }
            }
            #endregion

            _bw.ReportProgress((int)(200 / 3.0) + this._checkRecoderPersentage);

            if (this._isProgressCanceled)
            {
                result = EquipmentCatalogSetting.ResultType.Cancel;
                return null;
            }

            return getInfoData;
        }

        /// <summary>
        /// 通常ライセンスのサーバーかどうか
        /// </summary>
        /// <param name="catalogName"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        private bool IsConcurrentAccessLicenseServer(string catalogName, string version)
        {
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, string.Format("CatalogName:{0}, Version:{1}", catalogName, version));
            bool ret = false;
            double resultVersion = 0;
            // Minimum firmware per model: NX100 from 1.00, NX200 and NX300 from 2.00, NX400 from
            // 2.10. Any other model, or a version that does not parse, gives false.
            switch (catalogName)
            {
                case "NX100":
                    if (Double.TryParse(FW.Equipments.EquipmentManager.AdjustVersion(version), System.Globalization.NumberStyles.Any,
                                            System.Globalization.CultureInfo.InvariantCulture, out resultVersion))
                    {
                        if (resultVersion >= DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver_1_00))
                        {
                            ret = true;
                        }
                    }
                    break;

                // ver2対応
                case "NX200": ret = false;
                    if (Double.TryParse(FW.Equipments.EquipmentManager.AdjustVersion(version), System.Globalization.NumberStyles.Any,
                                            System.Globalization.CultureInfo.InvariantCulture, out resultVersion))
                    {
                        if (resultVersion >= DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver_2_00))
                        {
                            ret = true;
                        }
                    }
                    break;

                #region 2013/02/07 UpdateR02.test_No.2
                case "NX300":
                    if (Double.TryParse(FW.Equipments.EquipmentManager.AdjustVersion(version), System.Globalization.NumberStyles.Any,
                                            System.Globalization.CultureInfo.InvariantCulture, out resultVersion))
                    {
                        if (resultVersion >= DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver_2_00))
                        {
                            ret = true;
                        }
                    }
                    break;

                case "NX400":
                    if (Double.TryParse(FW.Equipments.EquipmentManager.AdjustVersion(version), System.Globalization.NumberStyles.Any,
                                            System.Globalization.CultureInfo.InvariantCulture, out resultVersion))
                    {
                        if (resultVersion >= DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(DataModel.DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Ver_2_10))
                        {
                            ret = true;
                        }
                        break;
                    }
                    break;
                    #endregion
            }
            return ret;
        }
    }
}
