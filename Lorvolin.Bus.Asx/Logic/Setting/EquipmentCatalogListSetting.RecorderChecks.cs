/*
 * Probes a network recorder during equipment-catalog setup and turns the outcome into a
 * DeviceEditorDataModel.DeviceStatus. CheckNetworkRecorderForSetup retries a GetInfo CGI request
 * against the device and can fall back to querying a VideoInsight server. It reports progress on a
 * 0 to 20 scale through _bw unless _isSave is set, and it hands the last GetInfoData back through
 * its ref parameter. CheckModelRecorder maps a GetInfoData item to a catalog match result. The two
 * CheckAuthorization methods log on to obtain a recorder UID, release it at once, and translate
 * the LogOnResult into a status, each with its own mapping.
 */
using System;
using System.Linq;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.APLogLib;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using DeviceEditorDataModel = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// To Manage the 「Catalog of equipments」 in 「System Setting」
    /// </summary>
    public partial class EquipmentCatalogListSetting
    {
        /// <summary>

        /// 装置モデルチェック

        /// </summary>

        /// <param name="dataModel"></param>

        /// <param name="getInfoData"></param>

        /// <returns></returns>

        private DeviceEditorDataModel.DeviceStatus CheckNetworkRecorderForSetup(
            EquipmentSettingDataModel dataModel,
            ref GetInfoData getInfoData)
        {
            // Proxy address and port come from the system-wide setting read through
            // ASDBRemoteObjectWrapper, not from dataModel. dataModel supplies ProxyFlag alongside
            // them.
            SystemSettingModel systemSettingModel = new SystemSettingModel();

            ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSettingModel);

            string proxyAdd = systemSettingModel.HttpProxyAddress;

            int proxyPort = systemSettingModel.HttpProxyPortNo;

            // numberOfRetries counts extra rounds, because the loop runs 1 + numberOfRetries
            // times. A value of 2 gives three rounds.
            var numberOfRetries = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryFrequency");
            ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryWaitintTime");

            // Each round gets an equal integer share of the 20-point progress range, reported in
            // quarter steps below. With numberOfRetries = 3, divNum = 20 / 4 = 5. With 6 retries,
            // divNum = 20 / 7 = 2, so the rounds end short of 20 and the final ReportProgress(20)
            // closes the gap.
            int divNum = 20 / (numberOfRetries + 1);

            // One connection object is built before the loop and reused for every GetInfo attempt.
            // The password goes through SecureStringConverter.Encode, and dataModel.Authentication
            // is cast straight to HttpConnection.AuthenticationType, so its numeric values must
            // line up with that enum.
            HttpConnection httpConnection = new HttpConnection(dataModel.IpAddress, dataModel.HttpPort, proxyAdd,
                proxyPort, dataModel.ProxyFlag, dataModel.UserName, SecureStringConverter.Encode(dataModel.Password), 
                dataModel.SslFlag, (HttpConnection.AuthenticationType)(dataModel.Authentication), false);

            var status = DeviceEditorDataModel.DeviceStatus.Unknown;
            // Cleared first so a cancel before the first request hands the caller null together
            // with UserCancel. If the loop body never runs, the check after the loop maps the null
            // to Unknown.
            getInfoData = null;

            // If every round runs out without a mapped result, status stays NotRespond. That is
            // the value returned in that case, subject to the CheckResult step after the loop.
            status = DeviceEditorDataModel.DeviceStatus.NotRespond;

            // Each round makes two GetInfo attempts, then an optional VideoInsight probe, then
            // sleeps _retryWaitTime. Every mapped outcome leaves the loop with break, so only
            // results outside the mapped set lead to another attempt or round.
            for (var count = 0; count < 1 + numberOfRetries; count++)
            {
                // Cancellation is checked before every network call, so a cancel never waits for
                // another request. The CheckCancel path logs before returning; the
                // _isProgressCanceled path returns without logging.
                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn,
                        string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                    return DeviceEditorDataModel.DeviceStatus.UserCancel;
                }

                // Progress is reported only when _isSave is false. _isProgressCanceled is read
                // right after each report, so that flag is only noticed at these points.
                if (!_isSave)
                {
                    _bw.ReportProgress(count * divNum);

                    if (_isProgressCanceled)
                    {
                        return DeviceEditorDataModel.DeviceStatus.UserCancel;
                    }
                }

                // First attempt of the round. The chain below maps each Result onto a
                // DeviceStatus, and every mapped value ends the loop, whether it is a success or a
                // failure.
                getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi
                    (httpConnection, EquipmentHardwareType.Unknown, 0);

                if (getInfoData.Result == CatalogInfoCallCgiResult.MatchCatalogInfo)
                {
                    status = DeviceEditorDataModel.DeviceStatus.Match;
                    break;
                }

                // NotRespond and OtherBroken both collapse to the NotRespond status, so the status
                // alone cannot tell them apart. getInfoData still carries the original Result.
                if (getInfoData.Result == CatalogInfoCallCgiResult.NotRespond ||
                    getInfoData.Result == CatalogInfoCallCgiResult.OtherBroken)
                {
                    status = DeviceEditorDataModel.DeviceStatus.NotRespond;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.AuthError)
                {
                    status = DeviceEditorDataModel.DeviceStatus.AuthenticationFailed;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyAuthAndResponseNg)
                {
                    status = DeviceEditorDataModel.DeviceStatus.ProxyAuthAndResponseError;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyTimeout)
                {
                    status = DeviceEditorDataModel.DeviceStatus.ProxyTimeout;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyAuthFailed)
                {
                    status = DeviceEditorDataModel.DeviceStatus.ProxyAuthFailed;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.LogOnErrorRecorder)
                {
                    status = DeviceEditorDataModel.DeviceStatus.LogOnErrorRecorder;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.MaxRecordingHours)
                {
                    status = DeviceEditorDataModel.DeviceStatus.MaxRecordingHours;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.DeviceLicenseOut)
                {
                    status = DeviceEditorDataModel.DeviceStatus.DeviceLicenseOut;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.DeviceLogOnMisc)
                {
                    status = DeviceEditorDataModel.DeviceStatus.DeviceLogOnMisc;
                    break;
                }

                // The cancel and progress checks repeat before the second attempt, so a cancel
                // raised during the first request is seen before another request starts.
                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn,
                        string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                    return DeviceEditorDataModel.DeviceStatus.UserCancel;
                }
                if (!_isSave)
                {
                    // Quarter-step progress. With divNum = 5 and count = 0, this reports 0 + 5 / 4
                    // = 1.
                    _bw.ReportProgress(count * divNum + (divNum / 4));

                    if (_isProgressCanceled)
                    {
                        return DeviceEditorDataModel.DeviceStatus.UserCancel;
                    }
                }
                // Second attempt within the same round, made without waiting. A result outside the
                // mapped set on the first try therefore gets an immediate second try before the
                // round's sleep.
                getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi
                    (httpConnection, EquipmentHardwareType.Unknown, 0);

                if (getInfoData.Result == CatalogInfoCallCgiResult.MatchCatalogInfo)
                {
                    status = DeviceEditorDataModel.DeviceStatus.Match;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.NotRespond ||
                    getInfoData.Result == CatalogInfoCallCgiResult.OtherBroken)
                {
                    status = DeviceEditorDataModel.DeviceStatus.NotRespond;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.AuthError)
                {
                    status = DeviceEditorDataModel.DeviceStatus.AuthenticationFailed;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyAuthAndResponseNg)
                {
                    status = DeviceEditorDataModel.DeviceStatus.ProxyAuthAndResponseError;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyTimeout)
                {
                    status = DeviceEditorDataModel.DeviceStatus.ProxyTimeout;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyAuthFailed)
                {
                    status = DeviceEditorDataModel.DeviceStatus.ProxyAuthFailed;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.LogOnErrorRecorder)
                {
                    status = DeviceEditorDataModel.DeviceStatus.LogOnErrorRecorder;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.MaxRecordingHours)
                {
                    status = DeviceEditorDataModel.DeviceStatus.MaxRecordingHours;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.DeviceLicenseOut)
                {
                    status = DeviceEditorDataModel.DeviceStatus.DeviceLicenseOut;
                    break;
                }

                if (getInfoData.Result == CatalogInfoCallCgiResult.DeviceLogOnMisc)
                {
                    status = DeviceEditorDataModel.DeviceStatus.DeviceLogOnMisc;
                    break;
                }

                // Third cancel and progress point of the round, placed before the optional
                // VideoInsight probe.
                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn,
                        string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                    return DeviceEditorDataModel.DeviceStatus.UserCancel;
                }

                if (!_isSave)
                {
                    // Evaluated as count * divNum + (2 * divNum) / 4. With divNum = 5 and count =
                    // 2, this reports 10 + 2 = 12.
                    _bw.ReportProgress(count * divNum + 2 * divNum / 4);

                    if (_isProgressCanceled)
                    {
                        return DeviceEditorDataModel.DeviceStatus.UserCancel;
                    }
                }

                // The VideoInsight fallback runs only when getInstallLanguage returns a non-empty
                // string and ConstantManager.OptionList contains VideoInsight. The
                // MatchCatalogInfo test always passes here, because a match would already have
                // broken out of the loop.
                if (getInstallLanguage() != "" && getInfoData.Result != CatalogInfoCallCgiResult.MatchCatalogInfo &&
                    ConstantManager.OptionList.Contains(OptionFunction.VideoInsight))
                {
                    // VIサーバー接続
                    ASM970.Lib.VIApi.LibVIAPILight libVIAPILight = new ASM970.Lib.VIApi.LibVIAPILight();
                    // Connects with the same IP, port, user name and plain-text password as the
                    // CGI attempts, with the port narrowed to ushort for the VI library.
                    libVIAPILight.IPAddr = dataModel.IpAddress;
                    libVIAPILight.Port = (ushort)dataModel.HttpPort;
                    libVIAPILight.UserName = dataModel.UserName;
                    libVIAPILight.Password = dataModel.Password;
                    // Open returning 0 is the only path into the server query. On any other value,
                    // getInfoData keeps the second CGI result, and the mapping below sees it
                    // again.
                    if (libVIAPILight.Open() == 0)
                    {
                        ASM970.Lib.VIApi.ServerInfo serverInfo = libVIAPILight.GetServerInfo();
                        // The VI connection is closed and disposed as soon as ServerInfo has been
                        // read, before any check that might break out of the loop.
                        libVIAPILight.Close();
                        libVIAPILight.Dispose();
                        libVIAPILight = null;
                        if (serverInfo != null)
                        {
                            // Version 判定
                            string VIServerVersionStr = serverInfo.Version;
                            // The version must split into exactly four dot-separated parts to
                            // match definedMinVersion. A three-part string such as 6.2.18 is
                            // rejected as ImproperVersion.
                            string[] VIServerVersionArray = VIServerVersionStr.Split('.');
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn, "workProgressDialog_DoWork ：VI Version = " + VIServerVersionStr);
                            int[] definedMinVersion = { 6, 2, 18, 1 };      // ※VIサーバーのversion 6.2.18.1以上
                            int chk_i = 0;
                            bool isOldVersion = false;
                            if (VIServerVersionArray.Length != definedMinVersion.Length)
                            {
                                status = DeviceEditorDataModel.DeviceStatus.ImproperVersion;
                                // This break sits outside the inner comparison loop, so it leaves
                                // the outer retry loop. ImproperVersion is final and no further
                                // rounds run.
                                break;
                            }
                            for (chk_i = 0; chk_i < definedMinVersion.Length; chk_i++)
                            {
                                int verTmpInt;
                                if (Int32.TryParse(VIServerVersionArray[chk_i], out verTmpInt))
                                {
                                    if (verTmpInt > definedMinVersion[chk_i])
                                        break;
                                    if (verTmpInt < definedMinVersion[chk_i])
                                    {
                                        isOldVersion = true;
                                        break;
                                    }
                                }
                            }
                            // Like the part-count check, this break exits the retry loop with
                            // ImproperVersion.
                            if (isOldVersion)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn, "workProgressDialog_DoWork ★VIサーバーのバージョン不正の為終了");
                                status = DeviceEditorDataModel.DeviceStatus.ImproperVersion;
                                break;
                            }
                            // MACアドレス
                            string macAddrStr;
                            try
                            {
                                // PhysicalAddress.Parse is called here only to validate
                                // ServerSerial; its return value is not used, and a malformed
                                // serial throws into the catch below.
                                System.Net.NetworkInformation.PhysicalAddress.Parse(serverInfo.ServerSerial);
                                // The serial is cut into six two-character pieces joined with
                                // hyphens, so 0011AABBCCDD becomes 00-11-AA-BB-CC-DD. The X2
                                // specifiers leave string arguments unchanged. A serial shorter
                                // than twelve characters throws from Substring.
                                macAddrStr = String.Format(@"{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                                    serverInfo.ServerSerial.Substring(0, 2),
                                    serverInfo.ServerSerial.Substring(2, 2),
                                    serverInfo.ServerSerial.Substring(4, 2),
                                    serverInfo.ServerSerial.Substring(6, 2),
                                    serverInfo.ServerSerial.Substring(8, 2),
                                    serverInfo.ServerSerial.Substring(10, 2));
                            }
                            catch (Exception)
                            {
                                // Any parse or Substring failure is reported as ImproperVersion
                                // rather than as a separate status. A break inside the catch still
                                // ends the retry loop.
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn, "workProgressDialog_DoWork ★VIサーバーのMACアドレス不正の為終了 mac=" + serverInfo.ServerSerial);
                                status = DeviceEditorDataModel.DeviceStatus.ImproperVersion;
                                break;
                            }
                            // Builds a catalog item in place of the CGI answer from the formatted
                            // MAC, a fixed model name, and 1.00 for both version fields. It is
                            // wrapped in a MatchCatalogInfo result, so the check below reports
                            // Match.
                            var item = new GetInfoItem(macAddrStr, "VideoInsight IP Server", "1.00", "1.00");
                            getInfoData = new GetInfoData(CatalogInfoCallCgiResult.MatchCatalogInfo, item);
                        }
                    }


                    // Match is reached here only when the VideoInsight query replaced getInfoData.
                    // Otherwise these branches repeat the mapping on the second CGI result.
                    if (getInfoData.Result == CatalogInfoCallCgiResult.MatchCatalogInfo)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.Match;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.NotRespond ||
                        getInfoData.Result == CatalogInfoCallCgiResult.OtherBroken)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.NotRespond;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.AuthError)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.AuthenticationFailed;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyAuthAndResponseNg)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.ProxyAuthAndResponseError;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyTimeout)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.ProxyTimeout;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.ProxyAuthFailed)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.ProxyAuthFailed;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.LogOnErrorRecorder)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.LogOnErrorRecorder;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.MaxRecordingHours)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.MaxRecordingHours;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.DeviceLicenseOut)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.DeviceLicenseOut;
                        break;
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.DeviceLogOnMisc)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.DeviceLogOnMisc;
                        break;
                    }

                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn,
                            string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                        return DeviceEditorDataModel.DeviceStatus.UserCancel;
                    }
                    if (!_isSave)
                    {
                        // Last quarter step of the round, reported only on the VideoInsight path.
                        // With divNum = 5 and count = 1, this is 5 + 15 / 4 = 8.
                        _bw.ReportProgress(count * divNum + 3 * divNum / 4);

                        if (_isProgressCanceled)
                        {
                            return DeviceEditorDataModel.DeviceStatus.UserCancel;
                        }
                    }
                }

                // Runs only when no outcome broke out of the loop, and it also runs after the
                // final round before the loop ends.
                System.Threading.Thread.Sleep(_retryWaitTime);
            }

            // Reachable only when the loop never ran, meaning numberOfRetries is below zero, since
            // every path that sends a request assigns getInfoData.
            if (getInfoData == null)
            {
                status = DeviceEditorDataModel.DeviceStatus.Unknown;
            }

            else if (!CheckResult(getInfoData.Result))
            {
                // When CheckResult rejects the final Result, the failure is logged with the status
                // found so far. A Match is then downgraded to Unknown, while any other status is
                // kept.
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Warn,
                    string.Format("GetInfo取得失敗 Status:{0} IPAddress:{1} Model Name:{2}",
                    status, dataModel.IpAddress, dataModel.ModelName));

                if (status == DeviceEditorDataModel.DeviceStatus.Match)
                {
                    status = DeviceEditorDataModel.DeviceStatus.Unknown;
                }
            }

            if (!_isSave)
            {
                // Closes the 0 to 20 progress range however the loop ended, except after the early
                // UserCancel returns, which skip it.
                _bw.ReportProgress(20);
            }

            return status;
        }

        /// <summary>
        /// レコーダのモデルをチェック
        /// </summary>
        /// <param name="getInfoData"></param>
        /// <returns></returns>
        private DeviceEditorDataModel.DeviceStatus CheckModelRecorder(GetInfoData getInfoData)
        {
            // Builds a fresh EquipmentCatalogSetting per call. The boolean from CheckCatalogName
            // decides Match, and on false its Result property picks the reason. getInfoData must
            // be non-null, because Item is read without a check.
            var status = DeviceEditorDataModel.DeviceStatus.Unknown;
            EquipmentCatalogSetting catalogSetting = new EquipmentCatalogSetting();

            if (catalogSetting.CheckCatalogName(getInfoData.Item))
            {
                status = DeviceEditorDataModel.DeviceStatus.Match;
            }
            else
            {
                // NotSupport and BadVersion map to their own statuses; any other Result becomes
                // ModelMismatch.
                if (catalogSetting.Result == EquipmentCatalogSetting.ResultType.NotSupport)
                {
                    status = DeviceEditorDataModel.DeviceStatus.NotSupport;
                }
                else if (catalogSetting.Result == EquipmentCatalogSetting.ResultType.BadVersion)
                {
                    status = DeviceEditorDataModel.DeviceStatus.ImproperVersion;
                }
                else
                {
                    status = DeviceEditorDataModel.DeviceStatus.ModelMismatch;
                }
            }
            return status;
        }

        /// <summary>
        /// 認証チェック(レコーダー)
        /// </summary>
        /// <param name="httpConnection"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        private DeviceEditorDataModel.DeviceStatus CheckAuthorizationRecorder
            (HttpConnection httpConnection, EquipmentSettingDataModel dataModel)
        {
            // Logs on only to test the credentials: on Success, the UID obtained is released
            // straight away through ReleaseRecorderUId before Match is returned.
            var status = DeviceEditorDataModel.DeviceStatus.Unknown;

            RecorderBinFileComponent binFileComponent = new RecorderBinFileComponent();
            string uId = string.Empty;
            LogOnResult result = binFileComponent.GetRecorderUid(
                httpConnection, dataModel.UserName, SecureStringConverter.Encode(dataModel.Password), out uId);

            if (result == LogOnResult.Success)
            {
                // dataModel.Password is passed as both the second and third constructor arguments.
                // The release reuses the same httpConnection the logon used.
                SendCgiForEquipmentSetting sendCgiForEquipmentSetting = new SendCgiForEquipmentSetting(
                    dataModel.UserName, dataModel.Password, dataModel.Password);

                sendCgiForEquipmentSetting.ReleaseRecorderUId(httpConnection, uId);

                status = DeviceEditorDataModel.DeviceStatus.Match;
            }
            else if (result == LogOnResult.LogOnErrorRecorder)
            {
                status = DeviceEditorDataModel.DeviceStatus.LogOnErrorRecorder;
            }
            else if (result == LogOnResult.MaxRecordingHours)
            {
                status = DeviceEditorDataModel.DeviceStatus.MaxRecordingHours;
            }
            else if (result == LogOnResult.DeviceLicenseOut)
            {
                status = DeviceEditorDataModel.DeviceStatus.DeviceLicenseOut;
            }
            else if (result == LogOnResult.DeviceLogOnMisc)
            {
                status = DeviceEditorDataModel.DeviceStatus.DeviceLogOnMisc;
            }
            else
            {
                // Every result not listed, including LockStatus and PasswordError, counts as an
                // authentication failure here, unlike in CheckAuthorizationRecorderSetup.
                status = DeviceEditorDataModel.DeviceStatus.AuthenticationFailed;
            }

            return status;
        }

        /// <summary>
        /// 認証チェック(セットアップ用)
        /// </summary>
        /// <param name="httpConnection"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        private DeviceEditorDataModel.DeviceStatus CheckAuthorizationRecorderSetup
            (HttpConnection httpConnection, EquipmentSettingDataModel dataModel)
        {
            // Runs the same logon-and-release test as CheckAuthorizationRecorder with a different
            // mapping. LockStatus reports NotRespond, PasswordError reports AuthenticationFailed,
            // and unlisted results fall back to NotRespond.
            var status = DeviceEditorDataModel.DeviceStatus.Unknown;

            RecorderBinFileComponent binFileComponent = new RecorderBinFileComponent();
            string uId = string.Empty;
            LogOnResult result = binFileComponent.GetRecorderUid(
                httpConnection, dataModel.UserName, SecureStringConverter.Encode(dataModel.Password), out uId);

            if (result == LogOnResult.Success)
            {
                SendCgiForEquipmentSetting sendCgiForEquipmentSetting = new SendCgiForEquipmentSetting(
                    dataModel.UserName, dataModel.Password, dataModel.Password);

                sendCgiForEquipmentSetting.ReleaseRecorderUId(httpConnection, uId);

                status = DeviceEditorDataModel.DeviceStatus.Match;
            }
            else if (result == LogOnResult.LockStatus)
            {
                status = DeviceEditorDataModel.DeviceStatus.NotRespond;
            }
            else if (result == LogOnResult.PasswordError)
            {
                status = DeviceEditorDataModel.DeviceStatus.AuthenticationFailed;
            }
            else if (result == LogOnResult.LogOnErrorRecorder)
            {
                status = DeviceEditorDataModel.DeviceStatus.LogOnErrorRecorder;
            }
            else if (result == LogOnResult.MaxRecordingHours)
            {
                status = DeviceEditorDataModel.DeviceStatus.MaxRecordingHours;
            }
            else if (result == LogOnResult.DeviceLicenseOut)
            {
                status = DeviceEditorDataModel.DeviceStatus.DeviceLicenseOut;
            }
            else if (result == LogOnResult.DeviceLogOnMisc)
            {
                status = DeviceEditorDataModel.DeviceStatus.DeviceLogOnMisc;
            }
            else
            {
                // The default differs from CheckAuthorizationRecorder: any logon result not listed
                // above is reported as NotRespond rather than AuthenticationFailed.
                status = DeviceEditorDataModel.DeviceStatus.NotRespond;
            }

            return status;
        }
    }
}
