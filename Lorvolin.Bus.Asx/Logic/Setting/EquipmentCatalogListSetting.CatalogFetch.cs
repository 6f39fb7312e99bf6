using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security;
using System.Threading;
using ASM970.Lib.EvApi;
using ASM970.Lib.VIApi;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using EvServerInfo = ASM970.Lib.EvApi.ServerInfo;
using VIServerInfo = ASM970.Lib.VIApi.ServerInfo;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class EquipmentCatalogListSetting
    {
        /// <summary>
        /// Returns the assembled EquipmentCatalogInfo, or null whenever a stage fails or is
        /// cancelled; it throws ArgumentException for an unmapped hardware type and
        /// ArgumentNullException if a fetch loop ends with no data object. dbEquipmentInfo is the
        /// stored record of the device and is read only in the recorder edit path, where its camera
        /// list supplies per-channel credentials and fetch targets. getSecureInfoData is passed
        /// through to the HDR and network microphone requests. The status output is written only
        /// for recorders and stays null for every other path.
        /// </summary>
        private EquipmentCatalogInfo GetEquipmentCatalogSetting(EquipmentSettingDataModel param,
                                                                EquipmentModel dbEquipmentInfo,
                                                                GetSecureInfoData getSecureInfoData,
                                                                out RecorderConnectionStatusData status)
        {
            // Logs the target address before any network work, so each failure log that follows
            // can be matched to the device that was queried.
            APLog.Print("EquipmentCatalogListSetting", APLog.LogLevel.Info, String.Format("GetEquipmentCatalogSetting. IPAddress:{0}", param.IpAddress));

            // An out parameter must be assigned before any return; the early null returns below
            // rely on this default.
            status = null;

            // The request fields are copied into locals once. The password becomes a SecureString
            // here and is decoded back to plain text only where the EvApi and VIApi clients need
            // it.
            string tmpIpAddress = param.IpAddress;
            int tmpHttpPort = param.HttpPort;
            EquipmentHardwareType tmpEquipmentType = (EquipmentHardwareType)param.EquipmentType;
            EquipmentModel tmpEquipmentInfo = dbEquipmentInfo;
            string tmpUserId = param.UserName;
            SecureString tmpPassword = SecureStringConverter.Encode(param.Password);
            bool tmpProxyFlag = param.ProxyFlag;

            // The name picked here is the key that EquipmentManager uses much later to list the
            // candidate equipment types; the FailOver hardware type is looked up under "FMServer".
            // For example, a Camera request later searches only the types registered under
            // "Camera".
            string equipmentTypeName = "";
            switch (tmpEquipmentType)
            {
                case EquipmentHardwareType.Recorder:
                    equipmentTypeName = "Recorder";
                    break;
                case EquipmentHardwareType.Encoder:
                    equipmentTypeName = "Encoder";
                    break;
                case EquipmentHardwareType.Camera:
                    equipmentTypeName = "Camera";
                    break;
                case EquipmentHardwareType.Decoder:
                    equipmentTypeName = "Decoder";
                    break;
                case EquipmentHardwareType.FailOver:
                    equipmentTypeName = "FMServer";
                    break;
                case EquipmentHardwareType.NetworkMic:
                    equipmentTypeName = "NetworkMic";
                    break;
                case EquipmentHardwareType.POS:
                    equipmentTypeName = "POS";
                    break;
                default:
                    // スイッチに引っかからない＝カメラ、エンコーダ、Recorderでないので、
                    // ここには絶対にこない。ただあまりにもパラメータが不正な場合は例外処理を投げる。
                    throw new ArgumentException("EquipmentHardwareType Error type=" +
                                                tmpEquipmentType.ToString());
            }

            // Loads the product type list read later by ProductTypeCollection, which decides
            // whether a single camera with an unfamiliar model prefix may still be registered.
            ProductType.Instance.Load();

            // This one connection, built from the request's address, proxy settings, credentials,
            // SSL flag and authentication type, is reused by the authorization check, the info
            // requests and every CatalogInfo call below; only cameras behind a recorder get
            // connections of their own.
            HttpConnection con;
            if (getSecureInfoData != null)
            {
                //未認証対応アルゴリズムになってから初めてに通信であるから、setDigestInfo必要
                con = new HttpConnection(tmpIpAddress, tmpHttpPort, _proxyHostName, _proxyPort,
                                  tmpProxyFlag, tmpUserId, tmpPassword, param.SslFlag,
                                  (HttpConnection.AuthenticationType)param.Authentication, false);

            }
            else
            {
                con = new HttpConnection(tmpIpAddress, tmpHttpPort, _proxyHostName, _proxyPort,
                                   tmpProxyFlag, tmpUserId, tmpPassword, param.SslFlag,
                                   (HttpConnection.AuthenticationType)param.Authentication, false);
            }
            // NoResError is only the starting value; every path of the branch below replaces it
            // before it is tested.
            DeviceStatus dStatus = DeviceStatus.NoResError;
            // Recorders and all other device types are checked with different authorization calls.
            // The recorder call also receives param, while the camera call receives only the
            // connection.
            if (param.EquipmentType == EquipmentSettingType.Recorder)
            {
                // The one model name compared here is treated as authorized without any request,
                // so the server-library probes later are the first real contact with that kind of
                // server.
                if (param.ModelName != "VideoInsight IP Server")
                {
                    dStatus = CheckAuthorizationRecorder(con,param);
                }
                else
                {
                    //VI サーバーの場合は認証チェック絶対通りますので
                    dStatus = DeviceStatus.NoError;
                }
            }
            else
            {
                //Ｖシリーズは、認証チェックを行わないようにする。
                if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                {
                    // V-series models skip the check here; their authentication and certificate
                    // failures are recorded into dStatus later, from the info request's result.
                    dStatus = DeviceStatus.NoError;
                }
                else
                {
                    dStatus = CheckAuthorizationCamera(con);
                }
            }

            // そもそもリンクアップしてない場合(疎通が通ってない)と認証エラー時はここで返却する。
            if (dStatus == DeviceStatus.NoError)
            {
                // On success the device is shown without error colouring and the work goes on. Any
                // other status is written to param with ErrorColor set, and the method returns
                // null at once, before any info request is sent.
                param.DeviceStatus = dStatus;
                param.ErrorColor = false;
            }
            else
            {
                param.DeviceStatus = dStatus;
                param.ErrorColor = true;
                return null;
            }

            // From here on NG is the default outcome: every later null return that does not assign
            // BadVersion or NotSupport leaves _result at NG, and only the final successful return
            // sets Ok.
            _result = EquipmentCatalogSetting.ResultType.NG;
            GetInfoData getInfoData = null;
            // The registered licence decides how the model is identified. A licence in the
            // OnlyForASR500 category without the ASR500_VIEWER option uses only the EvApi server
            // query below; every other licence sends the info CGI request first.
            RegistKeyInfoMain info = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;
            if (info.Category == (int)LicenceKeyManage.Category.OnlyForASR500 &&
                !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ASR500_VIEWER))
            {
                // Starts as SystemError so that, if no attempt ever replaces it (for example when
                // the device type is not Recorder or the install language is empty), the result
                // check after the loops fails and the method returns null.
                getInfoData = new GetInfoData(CatalogInfoCallCgiResult.SystemError, null);

                // Makes at most 1 + _retryCount attempts; with _retryCount = 2 that is three
                // tries. The sleep at the end of each attempt runs after a failed final try as
                // well, so three failed tries wait three times.
                for (int i = 0; i < 1 + _retryCount; i++)
                {
                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork[ASR500] ★キャンセルの為終了");
                        return null;
                    }

                    // An empty install language skips the query completely, so the attempt only
                    // waits and getInfoData keeps its SystemError value.
                    if (this.getInstallLanguage() != "")
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork[ASR500]");

                        // ASR500はi55と違い、GetServerInfoで取得したデータを利用する
                        if (tmpEquipmentType == EquipmentHardwareType.Recorder)
                        {
                            // Opens the EvApi client with the same address, port and credentials
                            // as the HTTP connection; the port is narrowed to ushort, so it must
                            // fit in 0 to 65535 to reach the client unchanged.
                            UserEvAPI evApi = new UserEvAPI();
                            evApi.IPAddr = tmpIpAddress;
                            evApi.Port = (ushort)tmpHttpPort;
                            evApi.UserName = tmpUserId;
                            evApi.Password = SecureStringConverter.Decode(tmpPassword);
                            // The server info is read only when Open returns 0, and the client is
                            // closed before the reply is examined. A null reply leaves getInfoData
                            // as it was, so the attempt counts as failed.
                            if (evApi.Open() == 0)
                            {
                                EvServerInfo info2 = evApi.GetServerInfo();
                                evApi.Close();

                                if (info2 != null)
                                {
                                    // The identity item is filled from the server serial with
                                    // fixed catalog and version strings, because this path does
                                    // not ask the device for a model name or firmware version.
                                    GetInfoItem getInfoItem = new GetInfoItem(info2.ServerSerial, "WV-ASR500", "1.00", "1.00");
                                    getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, getInfoItem);
                                }
                            }

                            // Success leaves the loop at once without the pause; otherwise
                            // cancellation is checked again before the sleep, so a cancel during
                            // the server query stops without waiting.
                            if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                            {
                                break;
                            }
                            else
                            {
                                if (CheckCancel())
                                {
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork[ASR500] ★キャンセルの為終了");
                                    return null;
                                }
                            }
                        }
                    }
                    // Spaces the attempts out by _retryWaitTime milliseconds.
                    Thread.Sleep(_retryWaitTime);
                }
            }
            else
            {
                // The general path: each attempt sends the info CGI request through
                // GetInfoCgiSender and sorts the result into success, a definite error that ends
                // the loop, or a soft failure that may be retried.
                for (int i = 0; i < 1 + _retryCount; i++)
                {
                    // エラー時ダイアログ側でのFormCloseが行われている場合、処理を抜ける。
                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                        return null;
                    }
                    // 機器情報取得CGI送信
                    getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(
                        con, tmpEquipmentType, 0);

                    // 取得し、返却されたごとに処理を変える。
                    if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                    {
                        // Under the OnlyForASR500 category with the viewer option, only one
                        // catalog name is accepted. Any other model gets its result changed to
                        // ParamError and the method returns null straight away, skipping the later
                        // result check and leaving _result at NG.
                        if (info.Category == (int)LicenceKeyManage.Category.OnlyForASR500 &&
                             ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ASR500_VIEWER) &&
                            getInfoData.Item.CatalogName != "ASF900")
                        {
                            getInfoData.Result = CatalogInfoCallCgiResult.ParamError;
                            return null;
                        }
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.ParamError ||
                             getInfoData.Result == CatalogInfoCallCgiResult.NotFoundError)
                    {
                        // ParamError and NotFoundError are answers from the device rather than
                        // transport failures, so they are not retried; the result check after the
                        // loop decides what happens next.
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.AuthError)
                    {
                        // The authentication and certificate results that follow all end the loop.
                        // For V-series models, which skipped the earlier authorization check, each
                        // one is also copied into dStatus so it can be shown on param if the
                        // result check fails.
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                    string.Format("[ERROR] Authorization. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress, con.HostName));

                        // Both arms of this test leave the loop; only the dStatus assignment
                        // differs between V-series and other models.
                        if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                        {
                            dStatus = DeviceStatus.AuthenticationError;
                        }
                        else
                        {
                            break;
                        }
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.AuthErrorNoAcount)
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                    string.Format("[ERROR] Authorization. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress, con.HostName));

                        if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                        {
                            dStatus = DeviceStatus.AuthenticationNoAccountError;
                        }
                        else
                        {
                            break;
                        }
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateError)
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                    string.Format("[ERROR] CertificateError. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress, con.HostName));
                        if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                        {
                            dStatus = DeviceStatus.CertificateError;
                        }
                        else
                        {
                            break;
                        }
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate)
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                    string.Format("[ERROR] CertificateErrorExpiredDate. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress, con.HostName));
                        if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                        {
                            dStatus = DeviceStatus.CertificateErrorExpiredDate;
                        }
                        else
                        {
                            break;
                        }
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch)
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                    string.Format("[ERROR] CertificateErrorNameMismatch. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress, con.HostName));
                        if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                        {
                            dStatus = DeviceStatus.CertificateErrorNameMismatch;
                        }
                        else
                        {
                            break;
                        }
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpsConnectionRefused)
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                    string.Format("[ERROR] HttpsConnectionRefused. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress, con.HostName));
                        if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                        {
                            dStatus = DeviceStatus.HttpsConnectionRefused;
                        }
                        else
                        {
                            break;
                        }
                        break;
                    }
                    else
                    {
                        // 失敗した場合、キャンセル押されていないか確認する。
                        if (CheckCancel())
                        {
                            // Any result not handled above, such as a timeout or system error, is
                            // treated as retryable, and cancellation is polled first so a closed
                            // dialog is not kept waiting.
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                            return null;
                        }

                        // Recorders get a second info request inside the same attempt, before any
                        // of the server-library fallbacks are tried; its result is sorted exactly
                        // like the first one.
                        if (tmpEquipmentType == EquipmentHardwareType.Recorder)
                        {
                            getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(
                                con, tmpEquipmentType, 0);

                            if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                            {
                                break;
                            }
                            else if (getInfoData.Result == CatalogInfoCallCgiResult.ParamError ||
                                     getInfoData.Result == CatalogInfoCallCgiResult.NotFoundError)
                            {
                                break;
                            }
                            else if (getInfoData.Result == CatalogInfoCallCgiResult.AuthError)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                            string.Format("[ERROR] Authorization. MAC Address:{0} Host Name:{1}",
                                                          param.MacAddress, con.HostName));
                                // These error results end the loop just as in the first pass, but
                                // here they only log and never set dStatus, even for V-series
                                // models.
                                break;
                            }
                            else if (getInfoData.Result == CatalogInfoCallCgiResult.AuthErrorNoAcount)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                            string.Format("[ERROR] Authorization. MAC Address:{0} Host Name:{1}",
                                                          param.MacAddress, con.HostName));
                                break;
                            }
                            else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateError)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                            string.Format("[ERROR] CertificateError. MAC Address:{0} Host Name:{1}",
                                                          param.MacAddress, con.HostName));
                                break;
                            }
                            else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                            string.Format("[ERROR] CertificateErrorExpiredDate. MAC Address:{0} Host Name:{1}",
                                                          param.MacAddress, con.HostName));
                                break;
                            }
                            else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                            string.Format("[ERROR] CertificateErrorNameMismatch. MAC Address:{0} Host Name:{1}",
                                                          param.MacAddress, con.HostName));
                                break;
                            }
                            else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpsConnectionRefused)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info,
                                            string.Format("[ERROR] HttpsConnectionRefused. MAC Address:{0} Host Name:{1}",
                                                          param.MacAddress, con.HostName));
                                break;
                            }
                            else
                            {
                                // 失敗した場合、キャンセル押されていないか確認する。
                                if (CheckCancel())
                                {
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                                    return null;
                                }

                            }
                        }

                        //Ｖシリーズは、認証エラーとかをスルーして、ASM統一してありますので、追加修正
                        // ASR500はi55と違い、GetServerInfoで取得したデータを利用する
                        if (this.getInstallLanguage() != "" && getInfoData.Result != CatalogInfoCallCgiResult.Ok && tmpEquipmentType == EquipmentHardwareType.Recorder)
                        {
                            // Only when the info request still has not succeeded, the install
                            // language is not empty and the device is a recorder, the device is
                            // probed as a server through the libraries. The VI server probe runs
                            // first, and only with the LIVE_IN_I_RECORDER option.
                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.LIVE_IN_I_RECORDER))
                            {
                                #region I-Recorder接続接続対応
                                // I-Recorderのカタログを取得する前にVI Serverか確認する
                                LibVIAPILight virApi = new LibVIAPILight();
                                // As with the EvApi client, the plain password is decoded from the
                                // SecureString only for this client.
                                virApi.IPAddr = tmpIpAddress;
                                virApi.Port = (ushort)tmpHttpPort;
                                virApi.UserName = tmpUserId;
                                virApi.Password = SecureStringConverter.Decode(tmpPassword);
                                // The client is closed and disposed as soon as the server info has
                                // been read, before the version check, so the early returns in
                                // that check leave no open client behind.
                                if (virApi.Open() == 0)
                                {
                                    VIServerInfo info2 = virApi.GetServerInfo();
                                    virApi.Close();
                                    virApi.Dispose();
                                    virApi = null;

                                    if (info2 != null)
                                    {
                                        // The version text is split on dots. A null Version would
                                        // throw here, because Split is called on it directly.
                                        string version = info2.Version;
                                        string[] arrVersion = version.Split(new char[] { '.' });
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ：VI Version = " + version);

                                        int[] version_window = { 6, 2, 18, 1 };
                                        int index = 0;

                                        // A version with any number of parts other than four is
                                        // rejected as BadVersion without comparing anything; for
                                        // example "6.2.18" has three parts.
                                        if (arrVersion.Length != version_window.Length)
                                        {
                                            _result = EquipmentCatalogSetting.ResultType.BadVersion;
                                            return null;
                                        }
                                        else
                                        {
                                            // The loop leaves early at the first part that differs
                                            // from the window. An index of -1 means that part was
                                            // lower, so the version is below the minimum.
                                            for (index = 0; index < version_window.Length; index++)
                                            {
                                                // A part that does not parse as an integer is
                                                // skipped and the comparison moves on to the next
                                                // part, so "6.x.18.1" is judged only on its 6, 18
                                                // and 1.
                                                if (int.TryParse(arrVersion[index], out int correctNum))
                                                {
                                                    if (correctNum > version_window[index])
                                                    {
                                                        break;
                                                    }
                                                    if (correctNum < version_window[index])
                                                    {
                                                        index = -1;
                                                        break;
                                                    }
                                                }
                                            }
                                            // Only the -1 value set by a lower part counts as a
                                            // rejection; both leaving the loop early on a higher
                                            // part and finishing it with every part equal count as
                                            // acceptance.
                                            if (index < 0)
                                            {
                                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★VIサーバーのバージョン不正の為終了");
                                                _result = EquipmentCatalogSetting.ResultType.BadVersion;
                                                return null;
                                            }
                                        }

                                        // The server serial must parse as a physical address. It
                                        // is then cut into six two-character pairs joined with
                                        // hyphens, and this becomes the MAC address of the
                                        // identity item.
                                        string macAddr = null;
                                        try
                                        {
                                            // PhysicalAddress.Parse throws on text that is not a
                                            // valid hardware address; its return value is not
                                            // kept, and it serves only as a validity test. A
                                            // serial shorter than 12 characters also throws, in
                                            // Substring. The catch below handles both, again
                                            // reporting BadVersion.
                                            PhysicalAddress.Parse(info2.ServerSerial);
                                            // The arguments are strings, which ignore the X2
                                            // format, so each pair is copied as it is. For
                                            // example, a 12-character serial such as 0123456789AB
                                            // becomes 01-23-45-67-89-AB.
                                            macAddr = String.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                                                info2.ServerSerial.Substring(0, 2),
                                                info2.ServerSerial.Substring(2, 2),
                                                info2.ServerSerial.Substring(4, 2),
                                                info2.ServerSerial.Substring(6, 2),
                                                info2.ServerSerial.Substring(8, 2),
                                                info2.ServerSerial.Substring(10, 2));
                                        }
                                        catch (Exception)
                                        {
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★VIサーバーのMACアドレス不正の為終了 mac=" + info2.ServerSerial);
                                            _result = EquipmentCatalogSetting.ResultType.BadVersion;
                                            return null;
                                        }

                                        // The VI server is identified under a fixed model name
                                        // with fixed versions. That name is the same one that
                                        // makes the authorization check pass without a request, so
                                        // a later run against the same device skips that check.
                                        GetInfoItem getInfoItem = new GetInfoItem(macAddr, "VideoInsight IP Server", "1.00", "1.00");
                                        getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, getInfoItem);
                                    }
                                }

                                // A success or a definite error from the VI probe leaves the retry
                                // loop; only a soft failure goes on to the EvApi probe below.
                                if (getInfoData.Result == CatalogInfoCallCgiResult.Ok ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.ParamError ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.NotFoundError ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.AuthError ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.AuthErrorNoAcount ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.CertificateError ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch ||
                                            getInfoData.Result == CatalogInfoCallCgiResult.HttpsConnectionRefused)
                                {
                                    break;
                                }
                                else
                                {
                                    // 失敗した場合、キャンセル押されていないか確認する。
                                    if (CheckCancel())
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                                        return null;
                                    }
                                }
                                #endregion I-Recorder対応
                            }
                            // The EvApi probe runs whenever the fallback applies and the VI probe
                            // did not end the loop, including when the LIVE_IN_I_RECORDER option
                            // is absent. A successful reply identifies the device with the same
                            // fixed catalog and version strings as the licence-restricted path.
                            UserEvAPI evApi = new UserEvAPI();
                            evApi.IPAddr = tmpIpAddress;
                            evApi.Port = (ushort)tmpHttpPort;
                            evApi.UserName = tmpUserId;
                            evApi.Password = SecureStringConverter.Decode(tmpPassword);
                            if (evApi.Open() == 0)
                            {
                                EvServerInfo evServerInfo = evApi.GetServerInfo();
                                evApi.Close();

                                if (evServerInfo != null)
                                {
                                    GetInfoItem getInfoItem = new GetInfoItem(evServerInfo.ServerSerial, "WV-ASR500", "1.00", "1.00");
                                    getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, getInfoItem);
                                }
                            }

                            // The same set of end states as for the VI probe: a success or any
                            // definite error leaves the loop, and anything else is retried after a
                            // cancellation check and the pause below.
                            if (getInfoData.Result == CatalogInfoCallCgiResult.Ok ||
                                getInfoData.Result == CatalogInfoCallCgiResult.ParamError ||
                                getInfoData.Result == CatalogInfoCallCgiResult.NotFoundError ||
                                getInfoData.Result == CatalogInfoCallCgiResult.AuthError ||
                                getInfoData.Result == CatalogInfoCallCgiResult.AuthErrorNoAcount ||
                                getInfoData.Result == CatalogInfoCallCgiResult.CertificateError ||
                                getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate ||
                                getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch ||
                                getInfoData.Result == CatalogInfoCallCgiResult.HttpsConnectionRefused)
                            {
                                break;
                            }
                            else
                            {
                                // 失敗した場合、キャンセル押されていないか確認する。
                                if (CheckCancel())
                                {
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                                    return null;
                                }
                            }
                        }
                    }

                    // Reached by every attempt that did not leave the loop or return, including
                    // attempts for non-recorder devices whose soft failure got no second request.
                    Thread.Sleep(_retryWaitTime);
                }
            }

            // Both branches assign getInfoData before or inside their loops, so this is only
            // reached if the CGI sender itself returned null.
            if (getInfoData == null)
            {
                throw new ArgumentNullException("getInfoData");
            }

            // Whether the final result is acceptable is decided by CheckResult alone, so for
            // example a ParamError that ended the loop is judged here.
            if (!CheckResult(getInfoData.Result))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, String.Format("workProgressDialog_DoWork ★GetInfo取得失敗の為終了. Result:{0}", getInfoData.Result));
                //認証エラー時は常に、赤色になってしまうので対応する。
                if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
                {
                    // Only V-series models get the status collected during the info loop written
                    // back here; for other models param keeps the NoError status set after the
                    // authorization check. When no authentication or certificate result occurred,
                    // dStatus is still NoError here, but ErrorColor is set regardless.
                    param.DeviceStatus = dStatus;
                    param.ErrorColor = true;
                }
                return null;
            }

            // カタログ情報がカメラ以外は登録しない。カメラ用更新イベントだから。
            if (!_eqCatalogSetteing.CheckCatalogName(getInfoData.Item))
            {
                // 独立カメラ登録を行っているか
                if (tmpEquipmentType != EquipmentHardwareType.Camera)
                {
                    // An unlisted catalog name is allowed to continue only when the request is for
                    // a single camera; recorders, encoders and the other device types stop here
                    // with null.
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★独立カメラ登録以外の為Capability情報を取得せず終了");
                    return null;
                }

                // 機種がDG-,WV-,BB-でないなら登録はできない
                if (!getInfoData.Item.DispCatalogName.StartsWith("DG-") &&
                    !getInfoData.Item.DispCatalogName.StartsWith("WV-") &&
                    !getInfoData.Item.DispCatalogName.StartsWith("BB-"))
                {
                    // Names outside the three fixed prefixes are still accepted if they start with
                    // any entry from the product type list loaded at the top; the first prefix
                    // match ends the search.
                    bool IsMatch = false;
                    foreach (string productTypes in ProductType.Instance.ProductTypeCollection())
                    {
                        if (getInfoData.Item.DispCatalogName.StartsWith(productTypes))
                        {
                            IsMatch = true;
                            break;
                        }
                    }
                    if (!IsMatch)
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★DG,WV品番でない為Capability情報を取得せず終了");
                        return null;
                    }
                }

                // 記録用機器情報管理に機種が存在していない場合
                if (!CameraSettingManager.Instance.ContainsCamera(getInfoData.Item.DispCatalogName))
                {
                    // Capability情報を取得する前に記録用Capability情報を取得する
                    RecCapabilityCgiSender sender = RecCapabilityCgiSender.Instance;
                    // Records capability for a camera model that CameraSettingManager does not
                    // know yet. A null or failed reply is ignored and the registration goes on;
                    // only an Ok reply stores the data under the display name and version and
                    // replaces BaseCatalogName with the name returned by the manager.
                    RecCapabilityInfoItem item = sender.Send(con); // ここでの結果は無視して良い
                    if (item != null)
                    {
                        if (item.Result == RecCapabilityCgiResult.Ok)
                        {
                            RecCapabilityInfoManager.Instance.AddTemp(getInfoData.Item.DispCatalogName, getInfoData.Item.Version, item.Data);
                            getInfoData.Item.BaseCatalogName = RecCapabilityInfoManager.Instance.GetRecCapabilityName();
                        }
                    }
                }

                // Capability情報URLにLorvolinネットワークカメラが存在していて
                // BB-HCM735AはHタイプ手動ダイアルを使用してアナログ通信で接続する為RS485アドレスを持っていない
                // BB-HNP10, BB-HNP16, BB-HNP40, BB-HNP46, BB-HNP70, BB-HNP76はHタイプ手動ダイアルを使用してアナログ通信で接続する為RS485アドレスを持っていない
                // BB-HCM3701AはHタイプ手動ダイアルを使用してアナログ通信で接続する為RS485アドレスを持っていない
                // 記録用機種が存在していないか
                // 特殊登録は不要
                if (CapabilityInfoCommon.ExistCapabilityInfo(getInfoData.Item.DispCatalogName, getInfoData.Item.Version) &&
                    !_eqCatalogSetteing.checkRS485Camera(getInfoData.Item.DispCatalogName) &&
                    !CapabilityInfoManager.Instance.CheckSpecialDispCatalogName(getInfoData.Item.DispCatalogName) &&
                    !RecCapabilityInfoManager.Instance.IsRecCapabilityName(getInfoData.Item.BaseCatalogName) &&
                    getInfoData.Item?.DispCatalogName?.Contains("U61300") == false)
                {
                    // Taken when capability data for this model and version already exists and the
                    // model is not an RS485 camera, not a special display name, not a
                    // recording-capability name, and does not contain "U61300". The stored data
                    // must then pass the camera, pan-tilt type and compression type checks, or the
                    // method returns null.
                    if (!CapabilityInfoCommon.CheckCamera(
                            getInfoData.Item.DispCatalogName, getInfoData.Item.Version))
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                        return null;
                    }
                    if (!CapabilityInfoCommon.CheckDefaultPanTiltType(
                            getInfoData.Item.DispCatalogName, getInfoData.Item.Version))
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★Capability情報フォーマット異常(パンチルトタイプ)の為終了");
                        return null;
                    }
                    if (!CapabilityInfoCommon.CheckDefaultCompressType(
                            getInfoData.Item.DispCatalogName, getInfoData.Item.Version))
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★Capability情報フォーマット異常(圧縮方式)の為終了");
                        return null;
                    }
                }
                else
                {
                    // 5M全方位カメラは特殊対応を別にする。wv-s8531
                    if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(getInfoData.Item.DispCatalogName))
                    {
                        // For the 5M fisheye model and for older models recognised by IsI_PRO_Old,
                        // capability data is not fetched or checked at all, and the flow goes
                        // straight to the classification below.
                        APLog.PrintEx("※※※", APLog.LogLevel.Info, "5M全方位カメラ用暫定処理");
                        // Capability情報は現状は取りに行かないようにする。
                    }
                    else if (DeviceSettingCommon.IsI_PRO_Old(getInfoData?.Item?.DispCatalogName))
                    {
                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Info, "過去機種カメラの為、Capabilityを取得しない");
                    }
                    else
                    {
                        // Every other camera must answer the capability CGI request with an Ok
                        // result whose converted data passes the same three checks; a missing or
                        // failed reply stops the registration.
                        CapabilityCgiSender sender = CapabilityCgiSender.Instance;
                        CapabilityInfoItem item = sender.Send(con);

                        if (item == null || item.Result != CapabilityCgiResult.Ok)
                        {
                            //OPEN EDITから入ってきた場合を考慮し同様に取出来なかった場合は、
                            //登録できない仕様に変更。
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★Capability情報取得失敗の為終了");
                            return null;
                        }

                        if (!CapabilityInfoCommon.CheckCamera(item.ConvertedData))
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                            return null;
                        }
                        if (!CapabilityInfoCommon.CheckDefaultPanTiltType(
                                item.ConvertedData))
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★Capability情報フォーマット異常(パンチルトタイプ)の為終了");
                            return null;
                        }
                        if (!CapabilityInfoCommon.CheckDefaultCompressType(
                                item.ConvertedData))
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★Capability情報フォーマット異常(圧縮方式)の為終了");
                            return null;
                        }

                        // RS485接続カメラのカメラ判定
                        if (_eqCatalogSetteing.checkRS485Camera(getInfoData.Item.DispCatalogName) &&
                            item.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                        {
                            // An RS485 camera whose capability data contains the condition text is
                            // renamed by appending the fixed suffix. The data stored below, and
                            // every later lookup on DispCatalogName, use the new name.
                            getInfoData.Item.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                        }

                        // The fetched capability data is stored as a temporary entry keyed by the
                        // (possibly suffixed) display name and version, so the feature checks
                        // below can read it.
                        CapabilityInfoManager.Instance.AddTemp(
                            getInfoData.Item.DispCatalogName,
                            getInfoData.Item.Version, item.Data);
                    }
                }

                // 全方位対応カメラ（球体パノラマ変換とパノラマ（2画面切出し）変換）
                if (CapabilityInfoCommon.CheckFishEyeFunction(
                             getInfoData.Item.DispCatalogName, getInfoData.Item.Version))
                {
                    // The feature checks run in a fixed order and the first match sets the
                    // internal catalog name. For example, a fisheye model that also supports H.265
                    // is classed as IND_FISHEYE_CAMERA; a camera that matches none of the checks
                    // gets the generic IND_CAPABILITY_CAMERA class.
                    getInfoData.Item.CatalogName = "IND_FISHEYE_CAMERA";
                }
                else if (MultiSensorCameraCommon.IsMultiSensorCamera(getInfoData.Item.DispCatalogName))
                {
                    getInfoData.Item.CatalogName = "IND_MULTISENSOR_CAMERA";
                }
                else if (RadarCommon.IsMillimeterWaveRadar(getInfoData.Item.DispCatalogName))
                {
                    getInfoData.Item.CatalogName = "IND_RADAR";	// カタログで取得しているカメラ種類かを判断できるようにするためにしている
                }
                else if (CapabilityInfoCommon.Check4K2KCameraFunction(
                    getInfoData.Item.DispCatalogName, getInfoData.Item.Version))
                {
                    getInfoData.Item.CatalogName = "IND_CAMERA_4K2K";
                }
                else if (CapabilityInfoCommon.CheckH265Function(
                    getInfoData.Item.DispCatalogName, getInfoData.Item.Version))
                {
                    getInfoData.Item.CatalogName = "IND_H265_CAMERA";
                }
                else
                {
                    getInfoData.Item.CatalogName = "IND_CAPABILITY_CAMERA";
                }
            }
            // 機器判定
            Collection<EquipmentType> typeCollection = EquipmentManager.Instance.FindEquipmentTypeCollection(
                equipmentTypeName);

            // The equipment types registered under the name chosen at the top are searched in
            // order, and the first one whose catalog name equals the item's catalog name and that
            // has a "CatalogInfo" command supplies the object that fetches the remaining sections.
            ICatalogInfo catalogInfo = null;

            // 機能取得コンポーネント生成
            for (int i = 0; i < typeCollection.Count; i++)
                if (typeCollection[i].CatalogName == getInfoData.Item.CatalogName &&
                    typeCollection[i].ContainsTypeCommandName("CatalogInfo"))
                {
                    catalogInfo = (ICatalogInfo)typeCollection[i].NewTypeCommand("CatalogInfo");
                    break;
                }

            // Without a matching command object none of the later requests can be made, so this is
            // the one stop that reports NotSupport instead of NG.
            if (catalogInfo == null)
            {
                // ここに来てしまった時は、開発者がシステムで機種が判定しきれてない時のみ。もしくは接続先が間違え。
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★CatalogInfoComponent生成できない為終了");
                _result = EquipmentCatalogSetting.ResultType.NotSupport;
                return null;
            }

            // bFind and the HDR result are needed after the loop: bFind goes to the network
            // microphone request as well, and the HDR items drive the per-channel processing for
            // recorders.
            bool bFind = false;
            HdrInfoData hdrInfo = null;
            //HDR情報
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                // The loop counter in the log starts at 0, so the first attempt logs 0.
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "HdrInfo ループ:" + i);

                // エラー時ダイアログ側でのFormCloseが行われている場合、処理を抜ける。
                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                    return null;
                }

                if (getInfoData != null)
                {
                    // bFind is true when any extended function name ends with the fixed suffix;
                    // with no item the null-conditional count is null, and null > 0 is false. The
                    // flag is recomputed on every attempt, with the same result each time.
                    if (getInfoData.Item?.ExtFunctions.Count(item => item.EndsWith("FUNCTION_20200601-SEC")) > 0)
                        bFind = true;
                }

                // The HDR request receives the identity names, the secure info, the requested
                // camera name, bFind and the MAC address; its items describe the devices attached
                // to the queried device.
                hdrInfo = catalogInfo.GetHdrInfo(con,
                                                getInfoData.Item.DispCatalogName,
                                                getInfoData.Item.BaseCatalogName,
                                                getInfoData.Item.CatalogName,
                                                getSecureInfoData,
                                                param.CameraName, bFind, getInfoData.Item.MacAddress);

                // These four results end the retries without a status change. A BusyError or an
                // unsupported-camera result is not retried even though the device answered, and
                // whether it stops the method is decided by CheckResult after the loop.
                if (hdrInfo.Result == CatalogInfoCallCgiResult.Ok ||
                    hdrInfo.Result == CatalogInfoCallCgiResult.Recorder_202002_3_EC_42153 ||
                    hdrInfo.Result == CatalogInfoCallCgiResult.UnsupportCameraError ||
                    hdrInfo.Result == CatalogInfoCallCgiResult.BusyError)
                {
                    break;
                }
                else if (hdrInfo.Result == CatalogInfoCallCgiResult.CertificateError)
                {
                    // Certificate and HTTPS refusal results are written straight onto param's
                    // DeviceStatus, not into dStatus, and end the loop; ErrorColor is not changed
                    // here.
                    param.DeviceStatus = DeviceStatus.CertificateError;
                    break;
                }
                else if (hdrInfo.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate)
                {
                    param.DeviceStatus = DeviceStatus.CertificateErrorExpiredDate;
                    break;
                }
                else if (hdrInfo.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch)
                {
                    param.DeviceStatus = DeviceStatus.CertificateErrorNameMismatch;
                    break;
                }
                else if (hdrInfo.Result == CatalogInfoCallCgiResult.HttpsConnectionRefused)
                {
                    param.DeviceStatus = DeviceStatus.HttpsConnectionRefused;
                    break;
                }
                else
                {
                    // 失敗した場合、キャンセル押されていないか確認する。
                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                        return null;
                    }
                }
                Thread.Sleep(_retryWaitTime);
            }

            // Reached only if GetHdrInfo itself returned null.
            if (hdrInfo == null)
            {
                throw new ArgumentNullException("hdrInfo");
            }

            // Unlike the info-request stage, an HDR failure changes no status on param here; only
            // the certificate and HTTPS cases in the loop above have written one.
            if (!CheckResult(hdrInfo.Result))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★HdrInfo取得失敗の為終了");
                return null;
            }

            // The daylight-saving, terminal alarm, node and network microphone stages share one
            // pattern: only an Ok result stops the retries, and every other result is retried
            // until the attempts run out.
            SummerInfoData summerInfoData = null;

            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "SummerInfo ループ:" + i);
                // エラー時ダイアログ側でのFormCloseが行われている場合、処理を抜ける。
                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                    return null;
                }
                // サマータイム情報取得CGI送信
                summerInfoData = catalogInfo.GetSummerInfo(con);
                if (summerInfoData.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }
                else
                {
                    // 失敗した場合、キャンセル押されていないか確認する。
                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                        return null;
                    }
                }
                Thread.Sleep(_retryWaitTime);
            }

            // Summer and terminal data must pass CheckResult after their loops; a failure returns
            // null with _result still NG.
            if (summerInfoData == null)
            {
                throw new ArgumentNullException("summerInfo");
            }

            if (!CheckResult(summerInfoData.Result))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★サマータイム情報取得失敗の為終了");
                return null;
            }

            TerminalInfoData terminalInfo = null;

            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "terminalInfo ループ:" + i);
                // エラー時ダイアログ側でのFormCloseが行われている場合、処理を抜ける。
                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                    return null;
                }
                // 端子アラーム情報取得CGI送信
                terminalInfo = catalogInfo.GetTerminalInfo(con);
                if (terminalInfo.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }
                else
                {
                    // 失敗した場合、キャンセル押されていないか確認する。
                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                        return null;
                    }
                }
                Thread.Sleep(_retryWaitTime);
            }

            if (terminalInfo == null)
            {
                throw new ArgumentNullException("terminalInfo");
            }

            if (!CheckResult(terminalInfo.Result))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★端子アラーム情報取得失敗の為終了");
                return null;
            }

            // Fail-over data is fetched once through GetFailOverInfoData, with no retry loop and
            // no result check here.
            FailOverInfoData failOverInfo = GetFailOverInfoData(getInfoData, catalogInfo, con);

            // After its retries the node info is only checked for null, not with CheckResult, so
            // the final result, successful or not, is placed into the catalog object as it is.
            ServerNodeInfoData svrInfo = null;

            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "svrInfo ループ:" + i);
                // エラー時ダイアログ側でのFormCloseが行われている場合、処理を抜ける。
                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                    return null;
                }
                // サーバI機能取得CGI送信
                svrInfo = catalogInfo.GetNodeInfo(con);
                if (svrInfo.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }
                else
                {
                    // 失敗した場合、キャンセル押されていないか確認する。
                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                        return null;
                    }
                }
                Thread.Sleep(_retryWaitTime);
            }

            if (svrInfo == null)
            {
                throw new ArgumentNullException("svrInfo");
            }

            //クラスタ化対応
            NetworkMicInfoData networkMicInfo = null;

            // The network microphone data is handled like the node data: retried until Ok, checked
            // only for null, and passed on whatever its final result.
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "networkMicInfo ループ:" + i);

                if (CheckCancel())
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                    return null;
                }
                // Takes the same secure info, bFind flag and MAC address that were given to the
                // HDR request.
                networkMicInfo = catalogInfo.GetNetworkMicInfo(con,getSecureInfoData,bFind, getInfoData.Item.MacAddress);
                if (networkMicInfo.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }
                else
                {
                    // 失敗した場合、キャンセル押されていないか確認する。
                    if (CheckCancel())
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                        return null;
                    }
                }
                Thread.Sleep(_retryWaitTime);
            }

            if (networkMicInfo == null)
            {
                throw new ArgumentNullException("networkMicInfo");
            }

            // レコーダーは下位機器を取得
            if (tmpEquipmentType == EquipmentHardwareType.Recorder)
            {
                // editモードによって条件分岐処理。
                if (_editType == EquipmentCatalogSetting.EditType.AddType)
                {
                    // Add mode processes every attached channel. For the recorder models in the
                    // status-capable set (two fixed catalog names plus the three NxSeriesCommon
                    // families) it first asks which camera channels are connected; for any other
                    // recorder status stays null, so no per-camera request is ever sent.
                    status = null;
                    //ND400,NV200 / NXT対応 statusを取得

                    if (getInfoData.Item.CatalogName == "ND400" ||
                        getInfoData.Item.CatalogName == "NV200" ||
                        NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                        NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                        NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                    {
                        status = RecorderConnectionStatusCgiSender.Instance.Send(con);
                    }

                    //HdrInfo項目番目
                    int i = 0;
                    // Only channels the recorder reports with the catalog name "other" are
                    // examined; channels with any other catalog name are left exactly as the
                    // recorder described them. i counts channels for the log lines only, starting
                    // at 1.
                    foreach (HdrInfoItem hdrItem in hdrInfo.Items)
                    {
                        // エラー時ダイアログ側でのFormCloseが行われている場合、処理を抜ける。
                        if (CheckCancel())
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, "workProgressDialog_DoWork ★キャンセルの為終了");
                            return null;
                        }

                        i++;
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                            "workProgressDialog_DoWork Count={0}, Ch={1} Start",i, hdrItem.Channel));

                        // An "other" channel is treated as a capability camera when its display
                        // name starts with one of the listed prefixes, including a bare "*", or
                        // when its base name is a recording-capability name; otherwise it stays
                        // "other".
                        if (hdrItem.CatalogName.Equals("other"))
                        {
                            if (hdrItem.DispCatalogName.StartsWith("DG-") ||
                                hdrItem.DispCatalogName.StartsWith("WV-") ||
                                hdrItem.DispCatalogName.StartsWith("BB-") ||
                                hdrItem.DispCatalogName.StartsWith("**-") ||
                                hdrItem.DispCatalogName.StartsWith("garsaVik") ||
                                hdrItem.DispCatalogName.StartsWith("*") || RecCapabilityInfoManager.Instance.IsRecCapabilityName(hdrItem.BaseCatalogName))
                            {
                                // This name may be set back to "other" by the camera checks below,
                                // or replaced later by DecideCatalogName for status-capable
                                // recorders.
                                hdrItem.CatalogName = "CAPABILITY_CAMERA";

                                // In add mode the fetch target for every channel comes from
                                // _defaultGetTarget: Camera talks to each camera directly; any
                                // other value goes through the recorder.
                                if (_defaultGetTarget == EquipmentCatalogSetting.GetTarget.Camera)
                                {
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                        "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラのCapability情報取得開始", i, hdrItem.Channel));

                                    // Stays true unless a capability request was made and returned
                                    // no usable reply; it gates the recording-capability request
                                    // below.
                                    bool isCapabilityInfoItem = true;
                                    // Each camera gets its own connection built from the HDR
                                    // item's address, port, credentials, SSL and authentication
                                    // settings, with no proxy, independent of how the recorder
                                    // itself was reached.
                                    HttpConnection cameraCon = new HttpConnection(hdrItem.IPAddress,
                                                                                    hdrItem.Port,
                                                                                    null, 0, false, hdrItem.UserId,
                                                                                    hdrItem.Password, hdrItem.Ssl,
                                                                                    hdrItem.Authentication, false);
                                    // When the HDR data marks the recorder as secured, no
                                    // capability check is made; isCapabilityInfoItem stays true,
                                    // so a connected channel still goes on to the
                                    // recording-capability request.
                                    if (hdrInfo.Security)
                                    {
                                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Info, "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                    }
                                    else
                                    {
                                        // Same selection as for a single camera, except that
                                        // capability existence is looked up by display name only
                                        // and the special-name check is given the camera
                                        // connection. A failed camera check here only marks the
                                        // channel "other" and does not stop the loop.
                                        if (CapabilityInfoCommon.ExistCapabilityInfo(hdrItem.DispCatalogName) &&
                                            !_eqCatalogSetteing.checkRS485Camera(hdrItem.DispCatalogName) &&
                                            !_eqCatalogSetteing.CheckSpecialDispCatalogName(hdrItem,cameraCon) &&
                                            !RecCapabilityInfoManager.Instance.IsRecCapabilityName(hdrItem.BaseCatalogName) &&
                                            hdrItem?.DispCatalogName?.Contains("U61300") == false)
                                        {
                                            if (!CapabilityInfoCommon.CheckCamera(hdrItem.DispCatalogName, hdrItem.Version))
                                            {
                                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug,string.Format(
                                                    "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了", i, hdrItem.Channel));

                                                hdrItem.CatalogName = "other";
                                            }
                                        }
                                        else
                                        {
                                            // 5M全方位カメラ用
                                            if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(hdrItem.DispCatalogName))
                                            {
                                                APLog.PrintEx("※※※", APLog.LogLevel.Info, "5M全方位カメラ用暫定処理");

                                                // Capability情報は現状は取りに行かないようにする。
                                            }
                                            else if (DeviceSettingCommon.IsI_PRO_Old(hdrItem?.DispCatalogName))
                                            {
                                                APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Info, "過去機種カメラの為、Capabilityを取得しない");
                                            }
                                            else
                                            {

                                                CapabilityInfoItem item = null;
                                                // The capability request is sent only when the
                                                // status reply lists the channel with the value 1. A
                                                // missing status, a missing channel key or any other
                                                // value only logs an error, and item stays null.
                                                if (status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                                    status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                                {
                                                    item = CapabilityCgiSender.Instance.Send(cameraCon);
                                                }
                                                else
                                                {
                                                    //「カメラ未接続」時ではケーブル外れていた場合、バスエラー等が返ってくる
                                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error,
                                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                                }

                                                // A null or failed reply clears
                                                // isCapabilityInfoItem. A reply that is not a camera
                                                // marks the channel "other"; a camera that fails the
                                                // pan-tilt or compression checks is left as it is,
                                                // with nothing stored.
                                                if (item != null && item.Result == CapabilityCgiResult.Ok)
                                                {
                                                    if (!CapabilityInfoCommon.CheckCamera(
                                                            item.ConvertedData))
                                                    {
                                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug,string.Format(
                                                            "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了", i, hdrItem.Channel));

                                                        hdrItem.CatalogName = "other";
                                                    }
                                                    else if (CapabilityInfoCommon.CheckDefaultPanTiltType(
                                                         item.ConvertedData) &&
                                                         CapabilityInfoCommon.CheckDefaultCompressType(
                                                         item.ConvertedData))
                                                    {
                                                        // RS485接続カメラのカメラ判定
                                                        if (_eqCatalogSetteing.checkRS485Camera(hdrItem.DispCatalogName) &&
                                                        item.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                                                        {
                                                            // As for a single camera, a matching RS485 camera
                                                            // gets the suffix before its data is stored, so the
                                                            // stored entry and the channel's display name stay
                                                            // in step.
                                                            hdrItem.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                                                        }
                                                        CapabilityInfoManager.Instance.AddTemp(
                                                            hdrItem.DispCatalogName, hdrItem.Version, item.Data);
                                                    }
                                                }
                                                else
                                                {
                                                    isCapabilityInfoItem = false;
                                                }

                                            }
                                        }
                                    }
                                    // The recording-capability request goes straight to the camera
                                    // only when the capability stage did not fail and the channel
                                    // is connected. A camera marked "other" above still passes
                                    // this test, since only a missing capability reply clears the
                                    // flag.
                                    if (isCapabilityInfoItem &&
                                        status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                        status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                            "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(カメラ直接)のRecCapability情報取得開始", i, hdrItem.Channel));

                                        //EC-42153対応
                                        GetRecCapabilityFromCamera(hdrItem.DispCatalogName, hdrItem.BaseCatalogName, hdrItem.Version, cameraCon);
                                    }
                                    else
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error, string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                    }
                                }
                                else
                                {
                                    //「カメラ未接続」時ではケーブル外れていた場合、バスエラー等が返ってくる
                                    if (status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                        status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format("workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のCapability情報取得開始", i, hdrItem.Channel));
                                        // When fetching through the recorder, the recorder's own
                                        // address, port, proxy settings and credentials are
                                        // passed; the recording-capability request follows only
                                        // when GetCapabilityFromRecorder returns true.
                                        if (GetCapabilityFromRecorder(hdrItem, param, getInfoData,
                                                                _proxyHostName, _proxyPort, tmpProxyFlag,
                                                                tmpIpAddress, tmpHttpPort, tmpUserId, tmpPassword))
                                        {
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                            "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のRecCapability情報取得開始", i, hdrItem.Channel));
                                            //EC-42153対応
                                            GetRecCapabilityFromRecorder(hdrItem, param, getInfoData,
                                                                                    _proxyHostName, _proxyPort, tmpProxyFlag,
                                                                                    tmpIpAddress, tmpHttpPort, tmpUserId, tmpPassword);
                                        }
                                    }
                                    else
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error, string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                    }
                                }

                                // For status-capable recorders the catalog name is then recomputed
                                // from the display name, or, if that gives no answer, from the
                                // base name. DeciCatalogName starts as the current name and is
                                // written back only when a lookup succeeds; for example, a channel
                                // marked "other" above can be given a new name here.
                                if (getInfoData.Item.CatalogName == "ND400" ||
                                    getInfoData.Item.CatalogName == "NV200" ||
                                    NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                                    NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                                    NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                                {
                                    string DeciCatalogName = hdrItem.CatalogName;
                                    if (DecideCatalogName(hdrItem.DispCatalogName, hdrItem.Version,
                                    ref DeciCatalogName))
                                    {
                                        hdrItem.CatalogName = DeciCatalogName;
                                        APLog.PrintEx("Setting", APLog.LogLevel.Info, "★DispCatalogNameで決定");
                                    }
                                    else if (DecideCatalogName(hdrItem.BaseCatalogName, hdrItem.Version,
                                        ref DeciCatalogName))
                                    {
                                        hdrItem.CatalogName = DeciCatalogName;
                                        APLog.PrintEx("Setting", APLog.LogLevel.Error, "★BaseCatalogNameで決定");
                                    }
                                }
                            }
                        }
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                              "workProgressDialog_DoWork Count={0}, Ch={1} End", i,hdrItem.Channel));

                    }

                }
                // 登録済みの機種と同じ場合
                else if (tmpEquipmentInfo.DispCatalogName.Equals(getInfoData.Item.DispCatalogName))
                {
                    //ND400,NV200 / NXT対応 statusを取得
                    status = null;
                    // Edit mode runs only when the device still reports the same display name as
                    // the stored record. If the model has changed, no attached channel is examined
                    // and the HDR items are returned as received.
                    if (getInfoData.Item.CatalogName == "ND400" ||
                        getInfoData.Item.CatalogName == "NV200" ||
                        NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                        NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                        NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                    {
                        //レコーダー下にあるカメラとの接続可否状態を取得する
                        status = RecorderConnectionStatusCgiSender.Instance.Send(con);
                    }

                    //HdrInfo項目番目
                    int i = 0;
                    // The same per-channel walk as in add mode, except that a channel matching the
                    // stored record can use the stored credentials and the stored fetch target.
                    foreach (HdrInfoItem hdrItem in hdrInfo.Items)
                    {
                        // エラー時ダイアログ側でのFormCloseが行われている場合、処理を抜ける。
                        if (CheckCancel())
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                            return null;
                        }

                        i++;
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                            "workProgressDialog_DoWork Count={0}, Ch={1} Start", i, hdrItem.Channel));

                        if (hdrItem.CatalogName.Equals("other"))
                        {
                            if (hdrItem.DispCatalogName.StartsWith("DG-") ||
                                hdrItem.DispCatalogName.StartsWith("WV-") ||
                                hdrItem.DispCatalogName.StartsWith("BB-") ||
                                hdrItem.DispCatalogName.StartsWith("**-") ||
                                hdrItem.DispCatalogName.StartsWith("garsaVik") ||
                                hdrItem.DispCatalogName.StartsWith("*") ||
                                RecCapabilityInfoManager.Instance.IsRecCapabilityName(hdrItem.BaseCatalogName))
                            {
                                // The stored settings are used only when the stored camera list
                                // has this channel and both its IP address and its display name
                                // equal what the recorder reports now; a camera that was moved or
                                // replaced falls back to the default target below.
                                hdrItem.CatalogName = "CAPABILITY_CAMERA";

                                // 選択値に含まれていて、IPアドレスと機種が一致する場合は登録済みの設定を使う
                                if (tmpEquipmentInfo.CameraList.ContainsKey((int)hdrItem.Channel) &&
                                    tmpEquipmentInfo.CameraList[(int)hdrItem.Channel].IPAddress.Equals(hdrItem.IPAddress) &&
                                    tmpEquipmentInfo.CameraList[(int)hdrItem.Channel].DispCatalogName.Equals(hdrItem.DispCatalogName))
                                {
                                    // 暗号化形式を調整
                                    if (hdrInfo.Security)
                                    {
                                        // On a secured recorder the HDR item has no usable
                                        // credentials, so the stored login and password are copied
                                        // in before the camera connection is built; the password
                                        // is turned back into a SecureString.
                                        hdrItem.UserId = tmpEquipmentInfo.CameraList[(int)hdrItem.Channel].CameraLogId;
                                        hdrItem.Password =
                                                    SecureStringConverter.Encode(
                                                                tmpEquipmentInfo.CameraList[(int)hdrItem.Channel].CameraLogPass);
                                    }
                                    // The stored per-camera fetch target takes the place of
                                    // _defaultGetTarget for this channel. The direct path below
                                    // repeats the add-mode steps, using the credentials that may
                                    // have just been filled in.
                                    if (tmpEquipmentInfo.CameraList[(int)hdrItem.Channel].GetTarget == (int)EquipmentCatalogSetting.GetTarget.Camera)
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                            "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラのCapability情報取得開始", i, hdrItem.Channel));

                                        bool isCapabilityInfoItem = true;
                                        HttpConnection cameraCon = new HttpConnection(hdrItem.IPAddress,
                                                                                        hdrItem.Port,
                                                                                        null, 0, false, hdrItem.UserId,
                                                                                        hdrItem.Password, hdrItem.Ssl,
                                                                                        hdrItem.Authentication, false);

                                        if (hdrInfo?.Security == true)
                                        {
                                            APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Info, "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                        }
                                        else
                                        {
                                            if (CapabilityInfoCommon.ExistCapabilityInfo(hdrItem.DispCatalogName) &&
                                                !_eqCatalogSetteing.checkRS485Camera(hdrItem.DispCatalogName) &&
                                                !_eqCatalogSetteing.CheckSpecialDispCatalogName(hdrItem, cameraCon) &&
                                                !RecCapabilityInfoManager.Instance.IsRecCapabilityName(hdrItem.BaseCatalogName) &&
                                                hdrItem?.DispCatalogName?.Contains("U61300") == false)
                                            {
                                                if (!CapabilityInfoCommon.CheckCamera(
                                                            hdrItem.DispCatalogName, hdrItem.Version))
                                                {
                                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                                            "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了", i, hdrItem.Channel));

                                                    hdrItem.CatalogName = "other";
                                                }
                                            }
                                            else
                                            {
                                                // 5M全方位カメラ用
                                                if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(hdrItem.DispCatalogName))
                                                {
                                                    APLog.PrintEx("※※※", APLog.LogLevel.Info, "5M全方位カメラ用暫定処理");

                                                    // Capability情報は現状は取りに行かないようにする。
                                                }
                                                else if (DeviceSettingCommon.IsI_PRO_Old(hdrItem?.DispCatalogName))
                                                {
                                                    APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Info, "過去機種カメラの為、Capabilityを取得しない");
                                                }
                                                else
                                                {
                                                    CapabilityInfoItem item = null;

                                                    if (status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                                        status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                                    {
                                                        item = CapabilityCgiSender.Instance.Send(cameraCon);
                                                    }
                                                    else
                                                    {
                                                        //「カメラ未接続」時ではケーブル外れていた場合、バスエラー等が返ってくる
                                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error,
                                                        string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                                    }

                                                    if (item != null && item.Result == CapabilityCgiResult.Ok)
                                                    {
                                                        if (!CapabilityInfoCommon.CheckCamera(
                                                                item.ConvertedData))
                                                        {
                                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                                                "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了", i, hdrItem.Channel));

                                                            hdrItem.CatalogName = "other";
                                                        }
                                                        else if (CapabilityInfoCommon.CheckDefaultPanTiltType(
                                                             item.ConvertedData) &&
                                                             CapabilityInfoCommon.CheckDefaultCompressType(
                                                             item.ConvertedData))
                                                        {
                                                            // RS485接続カメラのカメラ判定
                                                            if (_eqCatalogSetteing.checkRS485Camera(hdrItem.DispCatalogName) &&
                                                            item.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                                                            {
                                                                hdrItem.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                                                            }
                                                            CapabilityInfoManager.Instance.AddTemp(
                                                                hdrItem.DispCatalogName, hdrItem.Version, item.Data);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        isCapabilityInfoItem = false;
                                                    }

                                                }
                                            }
                                        }
                                        if (isCapabilityInfoItem &&
                                            status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                            status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                        {
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                                "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(カメラ直接)のRecCapability情報取得開始", i, hdrItem.Channel));

                                            //EC-42153対応
                                            GetRecCapabilityFromCamera(hdrItem.DispCatalogName, hdrItem.BaseCatalogName, hdrItem.Version, cameraCon);
                                        }
                                        else
                                        {
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error,
                                            string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                        }
                                    }
                                    else
                                    {
                                        //「カメラ未接続」時ではケーブル外れていた場合、バスエラー等が返ってくる
                                        if (status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                            status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                        {
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                                "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のCapability情報取得開始", i, hdrItem.Channel));
                                            if (GetCapabilityFromRecorder(hdrItem, param, getInfoData,
                                                                    _proxyHostName, _proxyPort, tmpProxyFlag,
                                                                    tmpIpAddress, tmpHttpPort, tmpUserId, tmpPassword))
                                            {
                                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                                "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のRecCapability情報取得開始", i, hdrItem.Channel));
                                                //EC-42153対応
                                                GetRecCapabilityFromRecorder(hdrItem, param, getInfoData,
                                                                                        _proxyHostName, _proxyPort, tmpProxyFlag,
                                                                                        tmpIpAddress, tmpHttpPort, tmpUserId, tmpPassword);
                                            }
                                        }
                                        else
                                        {
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error,
                                            string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                        }
                                    }
                                }
                                else if (_defaultGetTarget == EquipmentCatalogSetting.GetTarget.Camera)
                                {
                                    // カメラを直接参照
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                        "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラのCapability情報取得開始", i, hdrItem.Channel));

                                    // A channel without a matching stored record follows the
                                    // default target. In this direct path the credentials come
                                    // from the HDR item only, so on a secured recorder the
                                    // capability check is skipped just as in add mode.
                                    bool isCapabilityInfoItem = true;
                                    HttpConnection cameraCon = new HttpConnection(hdrItem.IPAddress,
                                                                                    hdrItem.Port,
                                                                                    null, 0, false, hdrItem.UserId,
                                                                                    hdrItem.Password, hdrItem.Ssl,
                                                                                    hdrItem.Authentication, false);

                                    if (hdrInfo?.Security == true)
                                    {
                                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Info, "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                    }
                                    else
                                    {
                                        if (CapabilityInfoCommon.ExistCapabilityInfo(hdrItem.DispCatalogName) &&
                                            !_eqCatalogSetteing.checkRS485Camera(hdrItem.DispCatalogName) &&
                                            !_eqCatalogSetteing.CheckSpecialDispCatalogName(hdrItem, cameraCon) &&
                                            !RecCapabilityInfoManager.Instance.IsRecCapabilityName(hdrItem.BaseCatalogName) &&
                                            hdrItem?.DispCatalogName?.Contains("U61300") == false)
                                        {
                                            if (!CapabilityInfoCommon.CheckCamera(
                                                        hdrItem.DispCatalogName, hdrItem.Version))
                                            {
                                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                                        "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了", i, hdrItem.Channel));

                                                hdrItem.CatalogName = "other";
                                            }
                                        }
                                        else
                                        {
                                            // 5M全方位カメラ用
                                            if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(hdrItem.DispCatalogName))
                                            {
                                                APLog.PrintEx("※※※", APLog.LogLevel.Info, "5M全方位カメラ用暫定処理");

                                                // Capability情報は現状は取りに行かないようにする。
                                            }
                                            else if (DeviceSettingCommon.IsI_PRO_Old(hdrItem?.DispCatalogName))
                                            {
                                                APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Info, "過去機種カメラの為、Capabilityを取得しない");
                                            }
                                            else
                                            {
                                                CapabilityInfoItem item = null;

                                                if (status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                                    status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                                {
                                                    item = CapabilityCgiSender.Instance.Send(cameraCon);
                                                }
                                                else
                                                {
                                                    //「カメラ未接続」時ではケーブル外れていた場合、バスエラー等が返ってくる
                                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error,
                                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                                }

                                                if (item != null && item.Result == CapabilityCgiResult.Ok)
                                                {
                                                    if (!CapabilityInfoCommon.CheckCamera(
                                                            item.ConvertedData))
                                                    {
                                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                                            "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了", i, hdrItem.Channel));

                                                        hdrItem.CatalogName = "other";
                                                    }
                                                    else if (CapabilityInfoCommon.CheckDefaultPanTiltType(
                                                         item.ConvertedData) &&
                                                         CapabilityInfoCommon.CheckDefaultCompressType(
                                                         item.ConvertedData))
                                                    {
                                                        // RS485接続カメラのカメラ判定
                                                        if (_eqCatalogSetteing.checkRS485Camera(hdrItem.DispCatalogName) &&
                                                        item.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                                                        {
                                                            hdrItem.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                                                        }
                                                        CapabilityInfoManager.Instance.AddTemp(
                                                            hdrItem.DispCatalogName, hdrItem.Version, item.Data);
                                                    }
                                                }
                                                else
                                                {
                                                    isCapabilityInfoItem = false;
                                                }

                                            }
                                        }
                                    }
                                    if (isCapabilityInfoItem &&
                                        status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                        status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                            "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(カメラ直接)のRecCapability情報取得開始", i, hdrItem.Channel));

                                        //EC-42153対応
                                        GetRecCapabilityFromCamera(hdrItem.DispCatalogName, hdrItem.BaseCatalogName, hdrItem.Version, cameraCon);
                                    }
                                    else
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error,
                                        string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                    }
                                }
                                else
                                {
                                    // カメラ取得先がレコーダーの場合
                                    //「カメラ未接続」時ではケーブル外れていた場合、バスエラー等が返ってくる
                                    if (status?.CamConnectChannel.ContainsKey((int)hdrItem.Channel) == true &&
                                        status?.CamConnectChannel[(int)hdrItem.Channel] == 1)
                                    {
                                        // Through-recorder fetch for a channel without a stored
                                        // record, or whose stored target is not Camera; it needs
                                        // the same connected-channel status as the direct path.
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                            "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のCapability情報取得開始", i, hdrItem.Channel));
                                        if (GetCapabilityFromRecorder(hdrItem, param, getInfoData,
                                                                _proxyHostName, _proxyPort, tmpProxyFlag,
                                                                tmpIpAddress, tmpHttpPort, tmpUserId, tmpPassword))
                                        {
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                                             "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のRecCapability情報取得開始", i, hdrItem.Channel));
                                            //EC-42153対応
                                            GetRecCapabilityFromRecorder(hdrItem, param, getInfoData,
                                                                                    _proxyHostName, _proxyPort, tmpProxyFlag,
                                                                                    tmpIpAddress, tmpHttpPort, tmpUserId, tmpPassword);
                                        }
                                    }
                                    else
                                    {
                                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Error,
                                        string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", i, hdrItem.Channel));
                                    }
                                }

                                // Same name recomputation as in add mode; only the base-name
                                // fallback writes a log line in this branch.
                                if (getInfoData.Item.CatalogName == "ND400" ||
                                    getInfoData.Item.CatalogName == "NV200" ||
                                    NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                                    NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                                    NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                                {
                                    string DeciCatalogName = hdrItem.CatalogName;
                                    if (DecideCatalogName(hdrItem.DispCatalogName, hdrItem.Version,
                                    ref DeciCatalogName))
                                    {
                                        hdrItem.CatalogName = DeciCatalogName;
                                    }
                                    else if (DecideCatalogName(hdrItem.BaseCatalogName, hdrItem.Version,
                                        ref DeciCatalogName))
                                    {
                                        hdrItem.CatalogName = DeciCatalogName;
                                        APLog.PrintEx("Setting", APLog.LogLevel.Error, "★BaseCatalogNameで決定");
                                    }
                                }
                            }
                        }

                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Debug, string.Format(
                            "workProgressDialog_DoWork Count={0}, Ch={1} End", i, hdrItem.Channel));

                    }
                }
            }

            // A last cancellation check, so a cancel that came during the per-channel walk does
            // not produce a result.
            if (CheckCancel())
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Info, "workProgressDialog_DoWork ★キャンセルの為終了");
                return null;
            }

            // Combines the identity item, the full HDR data, the summer item, both terminal item
            // lists, the node, network microphone and fail-over data into the object returned to
            // the caller; the recorder paths above may have changed HDR items in place.
            EquipmentCatalogInfo catalogInfoData = new EquipmentCatalogInfo(
                getInfoData.Item, hdrInfo, summerInfoData.Item, terminalInfo.Items,
                terminalInfo.ItemsOver64, svrInfo, networkMicInfo,
                failOverInfo);


            // The only assignment of Ok, so _result reads Ok exactly when a non-null catalog
            // object is returned.
            _result = EquipmentCatalogSetting.ResultType.Ok;

            return catalogInfoData;
        }
    }
}
