/*
 * Fetches a networked device's catalog data on a background worker and exposes the outcome through
 * the Result and EquipmentCatalogInfo properties. BeginGetEquipmentCatalogSetting copies the host,
 * credentials, edit mode and target into fields, then hooks workProgressDialog_DoWork to the
 * dialog's DoWork event; the handler reads only those fields. The handler runs a fixed chain of
 * retried queries: device identity, capability checks for standalone cameras, the CatalogInfo
 * lookup, then HDR, daylight-saving, terminal, node and network-mic data, and finally a pass over
 * a recorder's cameras. CheckResult, CheckCatalogName and the inline checks turn failures into a
 * ResultType and end the run early. EquipmentCatalogInfo is filled, and Result set to Ok, only
 * when the whole chain reaches its end.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Web;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting;

/// <summary>
/// One instance holds the state of one run. Starting another run on the same instance overwrites
/// the fields the worker reads, apart from the proxy fields when no proxy is requested.
/// </summary>
public class EquipmentCatalogSetting
{
    /// <summary>
    /// Only returned through GetRS485CamCatalogName; no logic in this class compares against it.
    /// </summary>
    private const string RS485CamCatalogName = "SPN6";
    /// <summary>
    /// Appended to a camera's DispCatalogName when checkRS485Camera matches the name and the
    /// capability text holds RS485CapabilityCondition. The suffixed name is also the key passed to
    /// CapabilityInfoManager.AddTemp, so later lookups in the same run must use it.
    /// </summary>
    private const string RS485CamCatalogNameSub = "(RS485)";
    /// <summary>
    /// Matched as a plain substring of the raw capability text (capa.Data), not of the parsed
    /// ConvertedData, so the device's reply must contain exactly this text.
    /// </summary>
    private const string RS485CapabilityCondition = "video_server.cam_ctrl.ptz.supported=yes";

    /// <summary>
    /// _hostName through _proxyPort are copied in by BeginGetEquipmentCatalogSetting and handed to
    /// the main device's HttpConnection and to the ASM970 API objects; the proxy pair is filled
    /// only when useProxy is true.
    /// </summary>
    private string _hostName;
    private int _port;
    private bool _useProxy;
    private string _proxyHostName;
    private int _proxyPort;

    /// <summary>
    /// Static, so every instance shares this one lock; it guards the clearing and reading of
    /// _equipmentCatalogInfo between the worker thread and callers of the EquipmentCatalogInfo
    /// property.
    /// </summary>
    private static object _syncRoot = new();
    /// <summary>
    /// Null from the start of each run until the worker has passed every step; only then is it
    /// built from the collected query results.
    /// </summary>
    private EquipmentCatalogInfo _equipmentCatalogInfo;
    /// <summary>
    /// Set to NG at the start of each run. Some mappers overwrite it outright and others only lower
    /// its numeric value, so the enum order decides which failure the caller finally reads.
    /// </summary>
    private ResultType _result;
    /// <summary>
    /// The dialog whose DoWork event runs the worker; also the target of progress reports and the
    /// source of CancellationPending.
    /// </summary>
    private WorkProgressDialog _workProgressDialog;

    /// <summary>
    /// Recorder enables the ASM970 fallbacks and the recorder-camera pass; Camera lets an unknown
    /// catalog name continue into the capability checks instead of ending the run.
    /// </summary>
    private EquipmentHardwareType _equipmentType;
    /// <summary>
    /// Text form of _equipmentType, used as the key for
    /// EquipmentManager.FindEquipmentTypeCollection when the CatalogInfo implementation is looked
    /// up.
    /// </summary>
    private string _equipmentTypeString;
    /// <summary>
    /// Chooses the recorder-camera pass: AddType walks every camera, UpdateType walks them only
    /// when the stored model's display name equals the fetched one, and NoEdit skips the pass.
    /// </summary>
    private EditType _editType;

    /// <summary>
    /// When Camera, recorder cameras without a matching stored entry have their capability fetched
    /// directly from each camera.
    /// </summary>
    private GetTarget _defaultGetTarget;
    /// <summary>
    /// Stored model of the device being edited; in UpdateType its DispCatalogName and CameraList
    /// decide which recorder cameras are queried again.
    /// </summary>
    private EquipmentModel _datEquipmentInfo;

    /// <summary>
    /// Login for the main device. The password beside it is kept as a SecureString and decoded only
    /// when it is handed to the ASM970 API objects.
    /// </summary>
    private string _equipmentLoginId;

    private SecureString _equipmentLoginPass;

    // using HTTPS communication Append 2011-10-24 #1212
    private bool _ssl;

    // Certificate authentication Append 2011-10-24 #1212
    private HttpConnection.AuthenticationType _authentication;

    /// <summary>
    /// 編集タイプ
    /// </summary>
    public enum EditType
    {
        /// <summary>
        /// New and Update are aliases with the values of AddType and UpdateType, so a comparison
        /// against either name gives the same result.
        /// </summary>
        AddType = 0,
        UpdateType = 1,
        NoEdit = 2,
        New = AddType,
        Update = UpdateType,
    }

    /// <summary>
    /// 取得対象
    /// </summary>
    public enum GetTarget
    {
        /// <summary>
        /// Only Camera changes behaviour: it lets the worker contact cameras under a recorder
        /// directly.
        /// </summary>
        Recorder = 0,
        Camera = 1,
    }

    /// <summary>
    /// 取得結果
    /// </summary>
    public enum ResultType
    {
        /// <summary>
        /// Numeric order matters, because CheckResult and CheckCatalogName use &gt; so that a
        /// smaller value already set survives. For example, with _result at NotSupport (2) a later
        /// BadRequest keeps 2, while starting from NG (3) a ServerTimeout lowers it to 2 and an
        /// Unauthorized overwrites it with 4.
        /// </summary>
        Ok = 0,
        BadVersion = 1,
        NotSupport = 2,
        NG = 3,
        Unauthorized = 4,
        TerminalError = 5,
        ServerSettingError = 6,
        POSTerminalMatchError = 7,
        POSTerminalUnregisteredError = 8,
        POSTerminalInvalidError = 9,
        RecorderSetbinFaild = 10,
        Cancel = 11,
        ConnectionError = 12,
        DeviceChangeError = 13,
        ResistMaxError = 14,
        EquipmentTypeError = 15,
        AuthenticationErr = 16,
        MACAddressError = 17,
        CertificateError = 18,
        CertificateErrorExpiredDate = 19,
        CertificateErrorNameMismatch = 20,
        CertificateErrorHttpsConnectionRefused = 21,
        CertificateCheckExpiredDate = 22,
        CertificateCheckExpiredDateError = 23,

        // 機器接続終了の通知(DeviceSettingAssistant.ConnectionCompleted)が使う名前。同じ結果は同じ値。
        Success = Ok,
        TerminalInfo = TerminalError,
        Application_cancel = Cancel,
        Network_unavailable = ConnectionError,
        Authentication = AuthenticationErr,
        MacAddress = MACAddressError,
        RETRY_MACADDRESS_DIFF = MACAddressError,
        AuthenticationCertificate = CertificateError,
        AuthenticationCertificateExpiredDate = CertificateErrorExpiredDate,
        AuthenticationCertificateNameMismatch = CertificateErrorNameMismatch,
        AuthenticationCertificateConnectionRefused = CertificateErrorHttpsConnectionRefused,
        /// <summary>
        /// From here on the names take new values 24 to 35 instead of aliasing earlier results;
        /// neither CheckResult nor the worker assigns any of them.
        /// </summary>
        APLogFlush = 24,
        ResultSet = 25,
        ResultValid = 26,
        ResultConnected = 27,
        Start_connection = 28,
        ResultTimeOut = 29,
        AuthenticationType = 30,
        ControltypeWarning = 31,
        SupportingConstructionWarning = 32,
        OSVersionWarning = 33,
        GUIVersionWarning = 34,
        ASMVersionWarning = 35,
    }

    /// <summary>
    /// RS485カメラ　カタログ名を取得する
    /// </summary>
    public string GetRS485CamCatalogName
        => RS485CamCatalogName;

    /// <summary>
    /// RS485カメラ　カタログ名の後置文字列を取得する
    /// </summary>
    public string GetRS485CamCatalogNameSub
        => RS485CamCatalogNameSub;

    /// <summary>
    /// RS485カメラの場合に付与するケーパビリティとなる条件文字列を取得する
    /// </summary>
    public string GetRS485CapabilityCondition
        => RS485CapabilityCondition;

    /// <summary>
    /// ネット上から機器のカタログ情報を取得する。非同期処理をするので、resultsettingdialogのOKイベントで結果を取得する。
    /// </summary>
    /// <param name="type">機器タイプ</param>
    /// <param name="workProgressDialog">進捗ダイアログ</param>
    /// <param name="hostName">ホスト名</param>
    /// <param name="port">ポート</param>
    /// <param name="useProxy">プロキシ利用の有無</param>
    /// <param name="equipmentInfo">機器情報</param>
    /// <param name="edit">編集タイプ</param>
    /// <param name="defaultGetTarget">デフォルト取得対象</param>
    /// <param name="userName">ユーザー名</param>
    /// <param name="password">パスワード</param>
    /// <param name="ssl">SSLありの場合はTrue</param>
    /// <param name="authenticationType">認証方式</param>
    public void BeginGetEquipmentCatalogSetting(EquipmentHardwareType type, WorkProgressDialog workProgressDialog, string hostName, int port, bool useProxy, EquipmentModel equipmentInfo, GetTarget defaultGetTarget, EditType edit, string userName, string password, bool ssl = false, HttpConnection.AuthenticationType authenticationType = HttpConnection.AuthenticationType.Auto)
    {
        // 初期化
        _hostName = hostName;
        // Every call overwrites the stored settings. Nothing is contacted here, so an unreachable
        // host or wrong credentials only show up as a ResultType after the worker has run.
        _port = port;
        _useProxy = useProxy;
        _equipmentType = type;
        _datEquipmentInfo = equipmentInfo;
        _defaultGetTarget = defaultGetTarget;
        _editType = edit;
        _equipmentLoginId = userName;
        _equipmentLoginPass = SecureStringConverter.Encode(password);
        _authentication = authenticationType;
        _ssl = ssl;
        // An unsupported hardware type throws here, before DoWork is hooked, so a failed call
        // leaves the dialog without a handler.
        switch (type)
        {
            case EquipmentHardwareType.Recorder:
                _equipmentTypeString = "Recorder";
                break;
            case EquipmentHardwareType.Encoder:
                _equipmentTypeString = "Encoder";
                break;
            case EquipmentHardwareType.Camera:
                _equipmentTypeString = "Camera";
                break;
            case EquipmentHardwareType.Decoder:
                _equipmentTypeString = "Decoder";
                break;
            case EquipmentHardwareType.FMServer:
                _equipmentTypeString = "FMServer";
                break;
            case EquipmentHardwareType.NetworkMic:
                _equipmentTypeString = "NetworkMic";
                break;
            case EquipmentHardwareType.POS:
                _equipmentTypeString = "POS";
                break;
            default:
                throw new ArgumentException("EquipmentHardwareType Error type=" + type);
        }

        // Proxy host and port come from the system settings, not from the parameters. When
        // useProxy is false these two fields are not touched and keep whatever an earlier call
        // stored; the connection is then built with useProxy false.
        if (useProxy)
        {
            SystemSettingModel systemSettingModel = null;
            // A nonzero return from GetSystemSetting counts as failure: it is logged and
            // IllegalDBDataException is thrown, again before DoWork is hooked.
            if (ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSettingModel) != 0)
            {
                APLog.Print("EquipmentCatalogSetting.GetEquipmentCatalogSetting()", APLog.LogLevel.Error, "設定取得失敗");
                throw new IllegalDBDataException("Cannot get data from system setting. at EquipmentCatalogSetting.BeginGetEquipmentCatalogSetting()");
            }

            _proxyHostName = systemSettingModel.HttpProxyAddress;
            _proxyPort = systemSettingModel.HttpProxyPortNo;
        }

        // Hooking the handler does not start the work; it runs when the dialog raises DoWork. Each
        // call adds one more handler, so passing the same dialog twice makes each DoWork run the
        // work twice.
        workProgressDialog.DoWork += workProgressDialog_DoWork;
        _workProgressDialog = workProgressDialog;
    }

    /// <summary>
    /// インストールした言語を取得
    /// </summary>
    /// <returns>おもに "ja" 日本。それ以外は ""</returns>
    public string getInstallLanguage()
    {
        // Stays empty unless the registry value exists and is non-empty. The worker treats the
        // empty string as a reason not to try the ASM970 API fallbacks.
        var value = "";

        RegistryKey rk = null;
        try
        {
            // RegistryMove.FileMoveInstallPass picks which of the two key paths to open. A missing
            // key gives null, and the method then returns the empty string.
            rk = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass("SOFTWARE\\Lorvolin\\ASM300",
                    "SOFTWARE\\garsaVik\\ASM300"));
            if (rk != null)
            {
                // If LanguageDefault is missing, GetValue returns null and ToString throws
                // NullReferenceException; the catch below logs it and the empty string is still
                // returned.
                var lang = rk.GetValue("LanguageDefault").ToString();
                if (!string.IsNullOrEmpty(lang))
                {
                    value = lang;
                    APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 成功(通常)");
                }
                else
                {
                    APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 値なし(通常)");
                }
            }
        }
        catch (Exception e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Information, "ReadRegistryKey() 失敗 ex=" + e.ToString());
        }
        finally
        {
            // Closed in finally, so the key handle is released after a success, an empty value and
            // an exception alike.
            rk?.Close();
        }

        return value;
    }

    /// <summary>
    /// RS485カメラかを判定する
    /// </summary>
    /// <param name="dispCatalogName">画面表示名</param>
    /// <returns>True:RS485カメラである</returns>
    public bool checkRS485Camera(string dispCatalogName)
    {
        // Load runs on every call, before the collection is read. The test is a substring match,
        // so an entry found anywhere in the display name counts, including a name that already
        // carries the RS485 suffix. A null name throws as soon as the collection has an entry.
        RS485Camera.Instance.Load();

        var judge = false;
        foreach (var item in RS485Camera.Instance.RS485CameraCollection())
        {
            if (dispCatalogName.Contains(item))
            {
                judge = true;
                break; // Found it so we can exit now.
            }
        }

        return judge;
    }

    /// <summary>
    /// Runs on the dialog's worker thread and leaves _result, and on success _equipmentCatalogInfo,
    /// for the caller to read afterwards. Each query step loops 1 + retryCount times, checks
    /// cancellation before and after the call and sleeps between tries. Any early return leaves
    /// _result at NG unless a mapper or check has lowered or replaced it.
    /// </summary>
    private void workProgressDialog_DoWork(object sender, DoWorkEventArgs e)
    {
        // 機器型式情報をキャッシュさせておく
        ProductType.Instance.Load();

        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
            "workProgressDialog_DoWork");

        // Default outcome: any return that sets no more specific value, cancellation included,
        // leaves NG.
        _result = ResultType.NG;

        // retryCount counts extra tries, so each query runs 1 + retryCount times. With 2 that is
        // three attempts, and each failed attempt, the last included, is followed by a sleep of
        // retryWaitTime.
        var retryCount = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryFrequency");
        var retryWaitTime = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryWaitintTime");
        // One connection object is reused for the GetInfo, capability and every CatalogInfo query
        // to the main device, with proxy-authentication renewal turned off.
        var httpConn = new HttpConnection(_hostName, _port, _proxyHostName, _proxyPort, _useProxy,
            _equipmentLoginId, _equipmentLoginPass, /*SSL:*/ _ssl, /*Authentication:*/ _authentication, false
                /*proxyAuthRenewalEnabled*/);
        GetInfoData getInfoData;

        // Cleared under the shared lock so that a caller reading EquipmentCatalogInfo during the
        // run never sees the previous run's data.
        lock (_syncRoot)
        {
            _equipmentCatalogInfo = null;
        }

        getInfoData = null;
        // The licence category and option list choose the identity path. ASRX installs without the
        // ASRX_140CHANNEL option skip the GetInfo CGI and only try the ASM970 event API.
        var objRegistKeyInfoMain = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;
        if ((objRegistKeyInfoMain.Category == (int)LicenceKeyManage.CategoryCode.Entity_ASRX) &&
            (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ASRX_140CHANNEL)))
        {
            ReportProgress(20);

            // Preset to BadXmlData so that, if no attempt succeeds, CheckResult falls into its
            // default branch and the run ends with NG.
            getInfoData = new GetInfoData(CatalogInfoCallCgiResult.BadXmlData, null);

            for (var i = 0; i < 1 + retryCount; i++)
            {
                // Integer division: with retryCount 3 each try adds 20/5 = 4, reporting 4, 8, 12
                // and 16; with retryCount above 18 the step is 0.
                ReportProgress(20 / (retryCount + 2) * (i + 1));

                if (CheckCancel(ref e))
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork[ASR500] ★キャンセルの為終了");
                    return;
                }

                var profileLanguage = getInstallLanguage(); //プロファイルの「表示する言語」
                // Only with a non-empty install language, and only for recorders, is the event API
                // tried. Other device types just sleep and retry until the loop ends with
                // BadXmlData.
                if (profileLanguage != "")
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork[ASR500]");

                    if (_equipmentType == EquipmentHardwareType.Recorder)
                    {
                        // Opens a session with the main device's host, port and decoded
                        // credentials. The port is cast to ushort, so a value above 65535 wraps
                        // around.
                        var userEv = new ASM970.Lib.EvApi.UserEvAPI();
                        userEv.IPAddr = _hostName;
                        userEv.Port = (ushort)_port;
                        userEv.UserName = _equipmentLoginId;
                        userEv.Password = SecureStringConverter.Decode(_equipmentLoginPass);
                        if (userEv.Open() == ASM970.Lib.EvApi.ASM970Err.ERR_NONE)
                        {
                            var obj = userEv.GetServerInfo();
                            userEv.Close();

                            if (obj != null)
                            {
                                // A successful server-info read yields a GetInfoItem built from
                                // the reported serial plus fixed name and version strings; a
                                // failed Open or null info leaves getInfoData as it was.
                                var gii = new GetInfoItem(obj.ServerSerial, "WV-ASR500", "1.00", "1.00");
                                getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, gii);
                            }
                        }

                        // Only Ok stops the retries here; any failure falls through to the cancel
                        // check and the sleep.
                        if (getInfoData.Result == CatalogInfoCallCgiResult.Ok) break;

                        // キャンセルの確認
                        if (CheckCancel(ref e))
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                "workProgressDialog_DoWork[ASR500] ★キャンセルの為終了");
                            return;
                        }
                    }
                }

                Thread.Sleep(retryWaitTime);
            } // end for (int i = 0; i < 1+retryCount; i++)
        }
        else
        {
            for (var i = 0; i < 1 + retryCount; i++)
            {
                ReportProgress(20 / (retryCount + 2) * (i + 1));

                // キャンセルの確認
                if (CheckCancel(ref e))
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★キャンセルの為終了");
                    return;
                }

                // Identity query over HTTP. Its result decides whether to stop, give up without
                // retrying, or try the fallbacks further down.
                getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(httpConn, _equipmentType, 0);
                if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                {
                    // On an ASRX install that has the 140-channel option, any model other than the
                    // one catalog name in this condition ends the run at once. getInfoData is
                    // marked BadRequest, but CheckResult is not reached, so _result stays NG.
                    if ((objRegistKeyInfoMain.Category == (int)LicenceKeyManage.CategoryCode.Entity_ASRX) &&
                        (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ASRX_140CHANNEL)) &&
                        getInfoData.Item.CatalogName != "ASF900")
                    {
                        getInfoData.Result = CatalogInfoCallCgiResult.BadRequest;
                        return;
                    }
                    else
                        break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.BadRequest ||
                         getInfoData.Result == CatalogInfoCallCgiResult.Unauthorized ||
                         getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationErr ||
                         getInfoData.Result == CatalogInfoCallCgiResult.HttpsSSLEnabled ||
                         getInfoData.Result == CatalogInfoCallCgiResult.CertificateError ||
                         getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate ||
                         getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch ||
                         getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                    // 認証失敗　#1155(2次)　証明書エラー追加対応
                {
                    // These answers are not retried: the loop exits and CheckResult maps each one
                    // to its own ResultType.
                    break;
                }

                // キャンセルの確認
                if (CheckCancel(ref e))
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★キャンセルの為終了");
                    return;
                }

                // Recorders get a second identical GetInfo request within the same attempt before
                // any fallback; Ok and the non-retried answers end the loop.
                if (_equipmentType == EquipmentHardwareType.Recorder)
                {
                    // Add 2012-1-6 #778 WV-4の型式取得を可能にするためにB方向アクセスでリトライする
                    getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(httpConn, _equipmentType, 0);

                    if (getInfoData.Result == CatalogInfoCallCgiResult.Ok ||
                        getInfoData.Result == CatalogInfoCallCgiResult.BadRequest ||
                        getInfoData.Result == CatalogInfoCallCgiResult.Unauthorized ||
                        getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationErr ||
                        getInfoData.Result == CatalogInfoCallCgiResult.HttpsSSLEnabled ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateError ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                        // 認証失敗　#1155(2次)　証明書エラー追加対応
                    {
                        break;
                    }

                    // キャンセルの確認
                    if (CheckCancel(ref e))
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                            "workProgressDialog_DoWork ★キャンセルの為終了");
                        return;
                    }
                }

                //プロファイルの「表示する言語」
                var profileLanguage = getInstallLanguage();
                // The ASM970 fallbacks run only for recorders whose GetInfo still failed, and only
                // when an install language is set.
                if (profileLanguage != "" && getInfoData.Result != CatalogInfoCallCgiResult.Ok &&
                    _equipmentType == EquipmentHardwareType.Recorder)
                {
                    //「品番取得エラー」かつレコーダー
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ACCESS_ME))
                    {
                        // With the ACCESS_ME option the VI API is tried first. Its session is
                        // closed and disposed as soon as the server info has been read.
                        var connVI = new ASM970.Lib.VIApi.LibVIAPILight();
                        connVI.IPAddr = _hostName;
                        connVI.Port = (ushort)_port;
                        connVI.UserName = _equipmentLoginId;
                        connVI.Password = SecureStringConverter.Decode(_equipmentLoginPass);
                        if (connVI.Open() == ASM970.Lib.VIApi.ASM970Err.ERR_NONE)
                        {
                            var obj = connVI.GetServerInfo();
                            connVI.Close();
                            connVI.Dispose();
                            connVI = null;

                            if (obj != null)
                            {
                                // The reported version must have exactly four dot-separated parts
                                // and must not fall below the limits; otherwise the run ends with
                                // BadVersion.
                                var versionStr = obj.Version;
                                var wkArry = versionStr.Split('.');
                                APLog.Print("EquipmentCatalogSetting",
                                    APLog.LogLevel.Information,
                                    "workProgressDialog_DoWork ：VI Version = " + versionStr);

                                var limitValues = new[] {6, 2, 18, 1};
                                var ixStart = 0;
                                if (wkArry.Length != limitValues.Length)
                                {
                                    _result = ResultType.BadVersion;
                                    return;
                                }

                                // Parts are compared left to right. The first larger part accepts
                                // the version, and the first smaller part rejects it by setting
                                // ixStart to -1. Equal parts, and parts that are not numbers, move
                                // on to the next part, so an all-equal version (6.2.18.1) is
                                // accepted.
                                for (ixStart = 0; ixStart < limitValues.Length; ixStart++)
                                {
                                    if (!int.TryParse(wkArry[ixStart], out var intValue))
                                        continue;
                                    if (intValue > limitValues[ixStart])
                                        break;
                                    if (intValue < limitValues[ixStart])
                                    {
                                        ixStart = -1;
                                        break;
                                    }
                                }

                                // ixStart is -1 only after a smaller part. A larger part leaves it
                                // at the index where the loop broke, and an all-equal version
                                // leaves it at 4.
                                if (ixStart < 0)
                                {
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                        "workProgressDialog_DoWork ★VIサーバーのバージョン不正の為終了");
                                    _result = ResultType.BadVersion;
                                    return;
                                }

                                // The server serial must parse as a physical address, or
                                // PhysicalAddress.Parse throws FormatException. Substring also
                                // throws for a serial shorter than twelve characters. The catch
                                // below turns both cases into BadVersion.
                                var mac = obj.ServerSerial;
                                string macStr = null;
                                try
                                {
                                    PhysicalAddress.Parse(mac);
                                    // The twelve characters are split into six two-character pairs
                                    // joined by hyphens, with each character kept as received.
                                    macStr =
                                        $"{obj.ServerSerial.Substring(0, 2):X2}-{obj.ServerSerial.Substring(2, 2):X2}-{obj.ServerSerial.Substring(4, 2):X2}-{obj.ServerSerial.Substring(6, 2):X2}-{obj.ServerSerial.Substring(8, 2):X2}-{obj.ServerSerial.Substring(10, 2):X2}";
                                }
                                catch (Exception e_)
                                {
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                        $"workProgressDialog_DoWork ★VIサーバーのMACアドレス不正の為終了 mac={obj.ServerSerial}");
                                    _result = ResultType.BadVersion;
                                    return;
                                }

                                // The hyphenated address becomes the identity's serial; the name
                                // and version strings are constants.
                                var gii = new GetInfoItem(macStr, "VideoInsight IP Server", "1.00", "1.00");
                                getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, gii);
                            }
                        }

                        // As above, Ok or a non-retried answer ends the loop. Otherwise the event
                        // API fallback below is tried within the same attempt.
                        if (getInfoData.Result == CatalogInfoCallCgiResult.Ok ||
                            getInfoData.Result == CatalogInfoCallCgiResult.BadRequest ||
                            getInfoData.Result == CatalogInfoCallCgiResult.Unauthorized ||
                            getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationErr ||
                            getInfoData.Result == CatalogInfoCallCgiResult.HttpsSSLEnabled ||
                            getInfoData.Result == CatalogInfoCallCgiResult.CertificateError ||
                            getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate ||
                            getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch ||
                            getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                            // 認証失敗　#1155(2次)　証明書エラー追加対応
                        {
                            break;
                        }

                        // キャンセルの確認
                        if (CheckCancel(ref e))
                        {
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                            return;
                        }
                    }

                    // Event API fallback, reached when the VI path is not licensed or gave no
                    // final answer. A failed Open leaves getInfoData unchanged for the checks that
                    // follow.
                    var userEv = new ASM970.Lib.EvApi.UserEvAPI();
                    userEv.IPAddr = _hostName;
                    userEv.Port = (ushort)_port;
                    userEv.UserName = _equipmentLoginId;
                    userEv.Password = SecureStringConverter.Decode(_equipmentLoginPass);
                    if (userEv.Open() == ASM970.Lib.EvApi.ASM970Err.ERR_NONE)
                    {
                        var obj = userEv.GetServerInfo();
                        userEv.Close();

                        if (obj != null)
                        {
                            var gii = new GetInfoItem(obj.ServerSerial, "WV-ASR500", "1.00", "1.00");
                            getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, gii);
                        }
                    }

                    if (getInfoData.Result == CatalogInfoCallCgiResult.Ok ||
                        getInfoData.Result == CatalogInfoCallCgiResult.BadRequest ||
                        getInfoData.Result == CatalogInfoCallCgiResult.Unauthorized ||
                        getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationErr ||
                        getInfoData.Result == CatalogInfoCallCgiResult.HttpsSSLEnabled ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateError ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch ||
                        getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                        // 認証失敗　#1155(2次)　証明書エラー追加対応
                    {
                        break;
                    }

                    // キャンセルの確認
                    if (CheckCancel(ref e))
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                            "workProgressDialog_DoWork ★キャンセルの為終了");
                        return;
                    }
                }

                // Sleeps after every failed attempt, including the last one, before the loop ends.
                Thread.Sleep(retryWaitTime);
            } // end for (int i = 0; i < 1+retryCount; i++)
        }

        // Null only when the loop ran zero times, that is when the retry constant is negative.
        // Otherwise CheckResult below maps a failed identity to a ResultType and stops the run.
        if (getInfoData == null)
        {
            throw new ArgumentNullException("getInfoData");
        }

        // エラーチェック
        if (!CheckResult(getInfoData.Result, ref e)) //基本情報の取得失敗
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "workProgressDialog_DoWork ★GetInfo取得失敗の為終了");
            return;
        }

        //取得 CatalogName で HDRInfo.xml を識別し,
        //存在しないときは "OTHER" へ変更する.
        if (!CheckCatalogName(getInfoData.Item))
        {
            //デフォルトタイプが「カメラ」以外のものである場合、品番取得エラー
            if (_equipmentType != EquipmentHardwareType.Camera)
            {
                // A catalog name that EquipmentManager does not know ends the run here for every
                // type except Camera. CheckCatalogName has already lowered _result to NotSupport
                // or BadVersion, and that is the value the caller reads.
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★独立カメラ登録以外の為Capability情報を取得せず終了");
                return;
            }

            // A standalone camera must carry one of the three fixed prefixes or a prefix from the
            // ProductType list loaded at the start of the run. Otherwise the run ends with the
            // value CheckCatalogName left.
            if (!getInfoData.Item.DispCatalogName.StartsWith("DG-") &&
                !getInfoData.Item.DispCatalogName.StartsWith("WV-") &&
                !getInfoData.Item.DispCatalogName.StartsWith("BB-"))
            {
                //更にDGWV判断
                var judge = false;
                var xmls = ProductType.Instance.ProductTypeCollection();
                foreach (var prefix in xmls)
                {
                    if (getInfoData.Item.DispCatalogName.StartsWith(prefix))
                    {
                        judge = true;
                        break;
                    }
                }

                if (!judge)
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★DG,WV品番でない為Capability情報を取得せず終了");
                    return;
                }
            }

            // Models absent from CameraSettingManager get the recorder-capability query. On
            // success the data is staged under the display name and version, and BaseCatalogName
            // is replaced by the name RecCapabilityInfoManager reports.
            if (!CameraSettingManager.Instance.ContainsCamera(getInfoData.Item.DispCatalogName))
            {
                var recCapabilityInfoItem = RecCapabilityCgiSender.Instance.Send(httpConn);
                if (recCapabilityInfoItem != null && recCapabilityInfoItem.Result == RecCapabilityCgiResult.Ok)
                {
                    RecCapabilityInfoManager.Instance.AddTemp(getInfoData.Item.DispCatalogName,
                        getInfoData.Item.Version, recCapabilityInfoItem.Data);
                    getInfoData.Item.BaseCatalogName = RecCapabilityInfoManager.Instance.GetRecCapabilityName();
                }
            }

            // Local capability is used only when stored data exists and the model is not RS485,
            // not special, not a recorder-capability name and has no U61300 in its name. A null
            // display name makes the last test false and sends the model to the other branches.
            if (CapabilityInfoCommon.ExistCapabilityInfo(getInfoData.Item.DispCatalogName,
                    getInfoData.Item.Version) //メインのBIN・XMLが存在
                && !checkRS485Camera(getInfoData.Item
                    .DispCatalogName) //RS485品番でない
                && !CapabilityInfoManager.Instance.CheckSpecialDispCatalogName(getInfoData.Item
                    .DispCatalogName)
                && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(getInfoData.Item
                    .BaseCatalogName) //150905 WV-NF4244が登録できなかったので追加
                && (getInfoData.Item?.DispCatalogName?.Contains("U61300") == false))
            {
                // Checks the locally stored capability for this model and version. Failing any of
                // the three checks ends the run with the value CheckCatalogName left in _result.
                if (!CapabilityInfoCommon.CheckCamera(getInfoData.Item.DispCatalogName, getInfoData.Item.Version))
                {
                    //Capabilityデータにカメラ関連ケーパビリティが存在しない
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                    return;
                }

                if (!CapabilityInfoCommon.CheckDefaultPanTiltType(getInfoData.Item.DispCatalogName,
                        getInfoData.Item.Version))
                {
                    //Capabilityデータが不正
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★Capability情報フォーマット異常(パンチルトタイプ)の為終了");
                    return;
                }

                if (!CapabilityInfoCommon.CheckDefaultCompressType(getInfoData.Item.DispCatalogName,
                        getInfoData.Item.Version))
                {
                    //Capabilityデータが不正
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★Capability情報フォーマット異常(圧縮方式)の為終了");
                    return;
                }
            }
            else if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(getInfoData.Item.DispCatalogName))
            {
                // 5M fisheye models skip every capability fetch and check and go straight to the
                // renaming below.
                APLog.PrintEx("※※※", APLog.LogLevel.Information, "5M全方位カメラ用暫定処理");
            }
            else if (DeviceSettingCommon.IsI_PRO_Old(getInfoData?.Item?.DispCatalogName))
            {
                // Models that IsI_PRO_Old matches also skip the fetch and go straight to the
                // renaming.
                APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "過去機種カメラの為、Capabilityを取得しない");
            }
            else
            {
                //カメラ情報からCapability情報を取得する
                var capa = CapabilityCgiSender.Instance.Send(httpConn);
                // A null reply or a non-Ok result ends the run; nothing has been staged yet.
                if (capa == null || capa.Result != CapabilityCgiResult.Ok)
                {
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★Capability情報取得失敗の為終了");
                    return;
                }

                // The parsed ConvertedData must show camera capabilities and valid default
                // pan-tilt and compression types before anything is staged.
                if (!CapabilityInfoCommon.CheckCamera(capa.ConvertedData))
                {
                    //Capabilityデータにカメラ関連ケーパビリティが存在しない
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                    return;
                }

                //Capabilityデータが不正
                if (!CapabilityInfoCommon.CheckDefaultPanTiltType(capa.ConvertedData))
                {
                    //Capabilityデータが不正
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★Capability情報フォーマット異常(パンチルトタイプ)の為終了");
                    return;
                }

                //Capabilityデータが不正
                if (!CapabilityInfoCommon.CheckDefaultCompressType(capa.ConvertedData))
                {
                    //Capabilityデータが不正
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                        "workProgressDialog_DoWork ★Capability情報フォーマット異常(圧縮方式)の為終了");
                    return;
                }

                // The suffix is appended before AddTemp, so the staged capability and every later
                // check in this run use the suffixed name: a name N becomes N(RS485).
                if (checkRS485Camera(getInfoData.Item.DispCatalogName) &&
                    capa.Data.Contains(RS485CapabilityCondition)) //Capabiliyデータ内に文字列となる条件が含まれていること
                    getInfoData.Item.DispCatalogName = getInfoData.Item.DispCatalogName + RS485CamCatalogNameSub;

                // Staged with an empty fourth argument. This is the entry that the renaming tests
                // below look up by name and version.
                CapabilityInfoManager.Instance.AddTemp(getInfoData.Item.DispCatalogName,
                    getInfoData.Item.Version, capa.Data, "");
            }

            //カタログ名を変更
            if (CapabilityInfoCommon.CheckFishEyeFunction(getInfoData.Item.DispCatalogName,
                    getInfoData.Item.Version) ||
                FishEyeCameraManager.Instance.IsOfflineFishEyeName(getInfoData.Item.DispCatalogName))
            {
                // The tests run in order and the first match wins, so a fisheye model that also
                // supports H.265 becomes IND_FISHEYE_CAMERA. The new CatalogName is what the
                // CatalogInfo lookup below matches against.
                getInfoData.Item.CatalogName = "IND_FISHEYE_CAMERA";
            }
            else if (MultiSensorCameraCommon.IsMultiSensorCamera(getInfoData.Item.DispCatalogName))
            {
                //マルチセンサーカメラ	NNV54
                getInfoData.Item.CatalogName = "IND_MULTISENSOR_CAMERA";
            }
            else if (RadarCommon.IsMillimeterWaveRadar(getInfoData.Item.DispCatalogName))
            {
                //ミリ波レーダー	MULTRA-MRD
                getInfoData.Item.CatalogName = "IND_RADAR";
            }
            else if (CapabilityInfoCommon.Check4K2KCameraFunction(getInfoData.Item.DispCatalogName,
                         getInfoData.Item.Version))
            {
                getInfoData.Item.CatalogName = "IND_CAMERA_4K2K";
            }
            else if (CapabilityInfoCommon.CheckH265Function(getInfoData.Item.DispCatalogName,
                         getInfoData.Item.Version))
            {
                getInfoData.Item.CatalogName = "IND_H265_CAMERA";
            }
            else
            {
                getInfoData.Item.CatalogName = "IND_CAPABILITY_CAMERA";
            }
        }


        // Identity phase finished; progress is set to 20 whatever value the retry steps reached.
        ReportProgress(20);

        // EquipmentType.xml整合ファイルを利用して、CatalogInfoクラス関連のの実装を取得
        var equipmentTypeCollection =
            EquipmentManager.Instance.FindEquipmentTypeCollection(_equipmentTypeString);
        var catalogInfo = default(ICatalogInfo);
        // The first entry of this hardware type whose CatalogName matches and that offers a
        // CatalogInfo command supplies every later query. If there is none, the run ends with
        // NotSupport.
        for (var i = 0; i < equipmentTypeCollection.Count; i++)
            if (equipmentTypeCollection[i].CatalogName == getInfoData.Item.CatalogName &&
                equipmentTypeCollection[i].ContainsTypeCommandName("CatalogInfo"))
            {
                catalogInfo = (ICatalogInfo)equipmentTypeCollection[i].NewTypeCommand("CatalogInfo");
                break;
            }

        if (catalogInfo == null)
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "workProgressDialog_DoWork ★CatalogInfoComponent生成できない為終了");
            _result = ResultType.NotSupport;
            return;
        }

        HdrInfoData hdrInfo = null;

        for (var i = 0; i < 1 + retryCount; i++)
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, "HdrInfo ループ:" + i);

            // Progress spans 20 to 40 over the tries: with retryCount 2 it reports 25, 30 and 35.
            ReportProgress(20 + 20 / (retryCount + 2) * (i + 1));

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            // HDR情報を取得する
            hdrInfo = catalogInfo.GetHdrInfo(httpConn, getInfoData.Item.DispCatalogName,
                getInfoData.Item.BaseCatalogName, getInfoData.Item.CatalogName, null, null, false, null);
            // Ok, POS-terminal and certificate answers stop the retries; CheckResult then maps the
            // non-Ok ones to their specific ResultType values.
            if (hdrInfo.Result == CatalogInfoCallCgiResult.Ok ||
                hdrInfo.Result == CatalogInfoCallCgiResult.PosTerminalUnregistered ||
                hdrInfo.Result == CatalogInfoCallCgiResult.PosTerminalMatchError ||
                hdrInfo.Result == CatalogInfoCallCgiResult.PosTerminalInValid ||
                hdrInfo.Result == CatalogInfoCallCgiResult.CertificateError ||
                hdrInfo.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate ||
                hdrInfo.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch ||
                hdrInfo.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                // 認証失敗　#1155(2次)　証明書エラー追加対応
                break;

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            Thread.Sleep(retryWaitTime);
        } // end for (int i = 0; i < 1+retryCount; i++)

        // Null only if the loop never ran (a negative retry count); every try assigns hdrInfo,
        // even when it fails.
        if (hdrInfo == null)
        {
            throw new ArgumentNullException("hdrInfo");
        }

        // エラーチェック
        if (!CheckResult(hdrInfo.Result, ref e))
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "workProgressDialog_DoWork ★HdrInfo取得失敗の為終了");
            return;
        }

        ReportProgress(40);

        SummerInfoData summerInfo = null;
        for (var i = 0; i < 1 + retryCount; i++)
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, "SummerInfo ループ:" + i);

            // Integer division again: retryCount 2 gives 10/4 = 2 per try (42, 44, 46), and a
            // retryCount of 9 or more gives 0.
            ReportProgress(40 + 10 / (retryCount + 2) * (i + 1));

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            // サマータイム情報を取得する
            summerInfo = catalogInfo.GetSummerInfo(httpConn);
            // Only Ok stops these retries. Every failure is retried until the last try, and
            // CheckResult then decides whether the run goes on.
            if (summerInfo.Result == CatalogInfoCallCgiResult.Ok)
                break;

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            Thread.Sleep(retryWaitTime);
        } // end for (int i = 0; i < 1+retryCount; i++)

        if (summerInfo == null)
        {
            throw new ArgumentNullException("summerInfo");
        }

        // エラーチェック
        if (!CheckResult(summerInfo.Result, ref e))
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "workProgressDialog_DoWork ★サマータイム情報取得失敗の為終了");
            return;
        }

        ReportProgress(50);

        TerminalInfoData terminalInfo = null;
        for (var i = 0; i < 1 + retryCount; i++)
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "terminalInfo ループ:" + i);

            ReportProgress(50 + 10 / (retryCount + 2) * (i + 1));

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            // 端子アラーム情報を取得する
            terminalInfo = catalogInfo.GetTerminalInfo(httpConn);
            if (terminalInfo.Result == CatalogInfoCallCgiResult.Ok)
                break;

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            Thread.Sleep(retryWaitTime);
        } // end for (int i = 0; i < 1+retryCount; i++)

        if (terminalInfo == null)
        {
            throw new ArgumentNullException("terminalInfo");
        }

        // エラーチェック
        if (!CheckResult(terminalInfo.Result, ref e))
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "workProgressDialog_DoWork ★端子アラーム情報取得失敗の為終了");
            return;
        }

        // サーバー情報取得
        ServerNodeInfoData svrInfo = null;
        // The node and network-mic queries have no CheckResult step. After the last failed try the
        // non-Ok data is still kept, and the run goes on with it.
        for (var i = 0; i < 1 + retryCount; i++)
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "svrInfo ループ:" + i);

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            // ノード情報を取得する
            svrInfo = catalogInfo.GetNodeInfo(httpConn);
            if (svrInfo.Result == CatalogInfoCallCgiResult.Ok)
            {
                break;
            }

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            Thread.Sleep(retryWaitTime);
        } // end for (int i = 0; i < 1+retryCount; i++)

        if (svrInfo == null)
        {
            throw new ArgumentNullException("svrInfo");
        }

        // ネットワークマイク情報取得(2016/08/31)
        NetworkMicInfoData networkMicInfo = null;
        for (var i = 0; i < 1 + retryCount; i++)
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "networkMicInfo ループ:" + i);

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            // ネットワークマイク情報を取得する
            networkMicInfo = catalogInfo.GetNetworkMicInfo(httpConn, null, false, null);
            if (networkMicInfo.Result == CatalogInfoCallCgiResult.Ok)
            {
                break;
            }

            // キャンセルの確認
            if (CheckCancel(ref e))
            {
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                    "workProgressDialog_DoWork ★キャンセルの為終了");
                return;
            }

            Thread.Sleep(retryWaitTime);
        } // end for (int i = 0; i < 1+retryCount; i++)

        // As above, only a loop that never ran leaves this null.
        if (networkMicInfo == null)
        {
            throw new ArgumentNullException("networkMicInfo");
        }

        ReportProgress(60);

        // The camera pass is for recorders only: every camera when adding, and when updating only
        // if the fetched display name equals the stored one. In all other cases the HDR data is
        // kept as returned.
        if (_equipmentType == EquipmentHardwareType.Recorder)
        {
            if (_editType == EditType.AddType)
            {
                //取得 CatalogName で HDRInfo.xml を識別し,
                //存在しないときは "OTHER" へ変更する.
                var i = 0;
                // Walks every camera the recorder reported; only entries whose CatalogName is
                // still other are changed.
                foreach (var camerainfo in hdrInfo.Items)
                {
                    if (CheckCancel(ref e))
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                            "workProgressDialog_DoWork ★キャンセルの為終了");
                        return;
                    }

                    // With 4 cameras the step is 30/6 = 5, reporting 65, 70, 75 and 80; this loop
                    // never reaches 90.
                    ReportProgress(60 + 30 / (hdrInfo.Items.Count + 2) * (i + 1));

                    i++;
                    // Case-sensitive match on the lowercase name other.
                    if (camerainfo.CatalogName.Equals("other"))
                    {
                        // The listed prefixes, or a BaseCatalogName that RecCapabilityInfoManager
                        // knows, move the camera to CAPABILITY_CAMERA before any capability is
                        // fetched.
                        if (camerainfo.DispCatalogName.StartsWith("DG-") ||
                            camerainfo.DispCatalogName.StartsWith("WV-") ||
                            camerainfo.DispCatalogName.StartsWith("BB-") ||
                            camerainfo.DispCatalogName.StartsWith("**-") ||
                            camerainfo.DispCatalogName.StartsWith("garsaVik") ||
                            camerainfo.DispCatalogName.StartsWith("*") ||
                            RecCapabilityInfoManager.Instance.IsRecCapabilityName(camerainfo
                                .BaseCatalogName)) //150925 レコーダー配下にNVR-touch登録されていた際のCapability処理
                        {
                            camerainfo.CatalogName = "CAPABILITY_CAMERA";
                            // Only with GetTarget.Camera is each camera contacted directly, using
                            // its own address, port, credentials, SSL and authentication settings
                            // and never a proxy.
                            if (_defaultGetTarget == GetTarget.Camera)
                            {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                    "workProgressDialog_DoWork レコーダー下カメラのCapability情報取得開始");
                                var httpConn2 = new HttpConnection(camerainfo.IPAddress, camerainfo.Port,
                                    /*proxyHostName:*/ null, /*proxyPort:*/ 0, /*useProxy:*/ false,
                                    camerainfo.UserId, camerainfo.Password, //SSL:
                                    camerainfo.Ssl,
                                    //Authentication:
                                    camerainfo.Authentication, false /*proxyAuthRenewalEnabled*/);

                                //「ユーザ名かパスワードが設定されていない場合、ユーザ認証にチェックは入らない」が
                                //ONVIFレコーダー製品は「ユーザ名なしパスワードなし」なのにもかかわらず認証付になるので
                                //IsSetUserNameOrPassword各情報に認証ありなしの情報が入っていることを利用してスルーさせる
                                if (hdrInfo.Security)
                                {
                                    APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                        "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                }
                                else
                                {
                                    // CheckSpecialDispCatalogName runs only when the earlier
                                    // conditions hold. When it returns true it has already
                                    // replaced the camera's Version, and the device fetch below
                                    // uses the newer version.
                                    if (CapabilityInfoCommon.ExistCapabilityInfo(camerainfo.DispCatalogName) //メインのBIN・XMLが存在
                                        && !checkRS485Camera(camerainfo
                                            .DispCatalogName) //RS485品番でない
                                        && !CheckSpecialDispCatalogName(camerainfo, httpConn2) //150925臨時
                                        && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(camerainfo
                                            .BaseCatalogName) //150905 WV-NF4244が登録できなかったので追加
                                        && (camerainfo?.DispCatalogName?.Contains("U61300") == false))
                                    {
                                        if (!CapabilityInfoCommon.CheckCamera(camerainfo.DispCatalogName,
                                                camerainfo.Version))
                                        {
                                            //Capabilityデータにカメラ関連ケーパビリティが存在しない
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                                "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                                            // Reverting to other marks this camera as a non-camera
                                            // for whoever reads the HDR data later.
                                            camerainfo.CatalogName = "other";
                                        }
                                    }
                                    else if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(camerainfo
                                                 .DispCatalogName))
                                    {
                                        APLog.PrintEx("※※※", APLog.LogLevel.Information, "5M全方位カメラ用暫定処理");
                                    }
                                    else if (DeviceSettingCommon.IsI_PRO_Old(camerainfo?.DispCatalogName))
                                    {
                                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                            "過去機種カメラの為、Capabilityを取得しない");
                                    }
                                    else
                                    {
                                        //カメラ情報からCapability情報を取得する
                                        var capa = CapabilityCgiSender.Instance.Send(httpConn2);
                                        // A failed fetch leaves CatalogName at CAPABILITY_CAMERA
                                        // with no capability staged. The same happens when the
                                        // data fails the pan-tilt or compression check.
                                        if (capa != null && capa.Result == CapabilityCgiResult.Ok)
                                        {
                                            if (!CapabilityInfoCommon.CheckCamera(capa.ConvertedData))
                                            {
                                                //Capabilityデータにカメラ関連ケーパビリティが存在しない
                                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                                    "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                                                camerainfo.CatalogName = "other";
                                            }
                                            else if (CapabilityInfoCommon.CheckDefaultPanTiltType(capa.ConvertedData) &&
                                                     CapabilityInfoCommon.CheckDefaultCompressType(capa.ConvertedData))
                                            {
                                                // Same suffix rule as for a standalone camera: the
                                                // suffixed name is the key the capability is staged
                                                // under.
                                                if (checkRS485Camera(camerainfo.DispCatalogName) &&
                                                    capa.Data.Contains(
                                                        RS485CapabilityCondition)) //Capabiliyデータ内に文字列となる条件が含まれていること
                                                    camerainfo.DispCatalogName =
                                                        camerainfo.DispCatalogName + RS485CamCatalogNameSub;

                                                CapabilityInfoManager.Instance.AddTemp(camerainfo.DispCatalogName,
                                                    camerainfo.Version, capa.Data, "");
                                            }
                                        }
                                    }
                                }
                            } //Capability情報取得終了

                            //NDシリーズ　2013/08/30
                            if (getInfoData.Item.CatalogName == "ND400" || getInfoData.Item.CatalogName == "NV200" ||
                                NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                                NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                                NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                            {
                                // For the listed recorder catalog names and the Nx, Nu and Nx
                                // high-end families, the camera's name is refined. The display
                                // name is tried first, then the base name, and the current name
                                // stays if neither decides.
                                var catalogName = camerainfo.CatalogName;

                                if (DecideCatalogName(camerainfo.DispCatalogName, camerainfo.Version, ref catalogName))
                                {
                                    camerainfo.CatalogName = catalogName;
                                    APLog.PrintEx("Setting", APLog.LogLevel.Information,
                                        "★DispCatalogNameで決定");
                                }
                                else if (DecideCatalogName(camerainfo.BaseCatalogName, camerainfo.Version,
                                             ref catalogName))
                                {
                                    camerainfo.CatalogName = catalogName;
                                    APLog.PrintEx("Setting", APLog.LogLevel.Error,
                                        "★BaseCatalogNameで決定");
                                }
                            }
                        }
                    }
                }
            }
            else if (_datEquipmentInfo.DispCatalogName.Equals(getInfoData.Item.DispCatalogName))
            {
                // Update pass: the per-camera flow is the same as in the add pass, but the stored
                // model decides which cameras are queried again.
                var i = 0;
                foreach (var camerainfo in hdrInfo.Items)
                {
                    if (CheckCancel(ref e))
                    {
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                            "workProgressDialog_DoWork ★キャンセルの為終了");
                        return;
                    }

                    ReportProgress(60 + 30 / (hdrInfo.Items.Count + 2) * (i + 1));

                    i++;
                    if (camerainfo.CatalogName.Equals("other"))
                    {
                        if (camerainfo.DispCatalogName.StartsWith("DG-") ||
                            camerainfo.DispCatalogName.StartsWith("WV-") ||
                            camerainfo.DispCatalogName.StartsWith("BB-") ||
                            camerainfo.DispCatalogName.StartsWith("**-") ||
                            camerainfo.DispCatalogName.StartsWith("garsaVik") ||
                            camerainfo.DispCatalogName.StartsWith("*") ||
                            RecCapabilityInfoManager.Instance.IsRecCapabilityName(camerainfo
                                .BaseCatalogName)) //150925 レコーダー配下にNVR-touch登録されていた際のCapability処理
                        {
                            camerainfo.CatalogName = "CAPABILITY_CAMERA";
                            // A stored camera on the same channel with the same IP address and
                            // display name counts as unchanged. Channel is cast to int to serve as
                            // the CameraList key.
                            if (_datEquipmentInfo.CameraList.ContainsKey((int)camerainfo.Channel)
                                && _datEquipmentInfo.CameraList[(int)camerainfo.Channel].IPAddress.Equals(camerainfo
                                    .IPAddress)
                                && _datEquipmentInfo.CameraList[(int)camerainfo.Channel].DispCatalogName.Equals(
                                    camerainfo.DispCatalogName))
                            {
                                // For such a camera the capability is fetched only when its stored
                                // GetTarget is 2. Any other value skips the fetch, and
                                // _defaultGetTarget is not consulted.
                                if (_datEquipmentInfo.CameraList[(int)camerainfo.Channel].GetTarget == 2)
                                {
                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                        "workProgressDialog_DoWork レコーダー下カメラのCapability情報取得開始");
                                    var httpConn2 = new HttpConnection(camerainfo.IPAddress, camerainfo.Port,
                                        /*proxyHostName:*/ null, /*proxyPort:*/ 0, /*useProxy:*/ false,
                                        camerainfo.UserId, camerainfo.Password, //SSL:
                                        camerainfo.Ssl,
                                        //Authentication:
                                        camerainfo.Authentication, false /*proxyAuthRenewalEnabled*/);

                                    //「ユーザ名かパスワードが設定されていない場合、ユーザ認証にチェックは入らない」が
                                    //ONVIFレコーダー製品は「ユーザ名なしパスワードなし」なのにもかかわらず認証付になるので
                                    //IsSetUserNameOrPassword各情報に認証ありなしの情報が入っていることを利用してスルーさせる
                                    if (hdrInfo.Security)
                                    {
                                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                            "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                    }
                                    else
                                    {
                                        if (CapabilityInfoCommon.ExistCapabilityInfo(camerainfo
                                                .DispCatalogName) //メインのBIN・XMLが存在
                                            && !checkRS485Camera(camerainfo.DispCatalogName) //RS485品番でない
                                            && !CheckSpecialDispCatalogName(camerainfo, httpConn2) //150925 臨時対応
                                            && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(camerainfo
                                                .BaseCatalogName) //150905 WV-NF4244が登録できなかったので追加
                                            && (camerainfo?.DispCatalogName?.Contains("U61300") == false))
                                        {
                                            if (!CapabilityInfoCommon.CheckCamera(camerainfo.DispCatalogName,
                                                    camerainfo.Version))
                                            {
                                                //Capabilityデータにカメラ関連ケーパビリティが存在しない
                                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                                    "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                                                camerainfo.CatalogName = "other";
                                            }
                                        }
                                        else if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(camerainfo
                                                     .DispCatalogName))
                                        {
                                            APLog.PrintEx("※※※", APLog.LogLevel.Information, "5M全方位カメラ用暫定処理");
                                        }
                                        else if (DeviceSettingCommon.IsI_PRO_Old(camerainfo?.DispCatalogName))
                                        {
                                            APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                                "過去機種カメラの為、Capabilityを取得しない");
                                        }
                                        else
                                        {
                                            //カメラ情報からCapability情報を取得する
                                            var capa = CapabilityCgiSender.Instance.Send(httpConn2);
                                            if (capa != null && capa.Result == CapabilityCgiResult.Ok)
                                            {
                                                if (!CapabilityInfoCommon.CheckCamera(capa.ConvertedData))
                                                {
                                                    //Capabilityデータにカメラ関連ケーパビリティが存在しない
                                                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                                        "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                                                    camerainfo.CatalogName = "other";
                                                }
                                                else if (CapabilityInfoCommon.CheckDefaultPanTiltType(capa
                                                             .ConvertedData) &&
                                                         CapabilityInfoCommon.CheckDefaultCompressType(capa
                                                             .ConvertedData))
                                                {
                                                    if (checkRS485Camera(camerainfo.DispCatalogName) &&
                                                        capa.Data.Contains(
                                                            RS485CapabilityCondition)) //Capabiliyデータ内に文字列となる条件が含まれていること
                                                        camerainfo.DispCatalogName =
                                                            camerainfo.DispCatalogName + RS485CamCatalogNameSub;

                                                    CapabilityInfoManager.Instance.AddTemp(camerainfo.DispCatalogName,
                                                        camerainfo.Version, capa.Data, "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (_defaultGetTarget == GetTarget.Camera)
                            {
                                // Cameras with no matching stored entry fall back to
                                // _defaultGetTarget, as in the add pass.
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                    "workProgressDialog_DoWork レコーダー下カメラのCapability情報取得開始");
                                var httpConn3 = new HttpConnection(camerainfo.IPAddress, camerainfo.Port,
                                    /*proxyHostName:*/ null, /*proxyPort:*/ 0, /*useProxy:*/ false,
                                    camerainfo.UserId, camerainfo.Password, //SSL:
                                    camerainfo.Ssl,
                                    //Authentication:
                                    camerainfo.Authentication, false /*proxyAuthRenewalEnabled*/);

                                if (hdrInfo.Security)
                                {
                                    APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                        "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                }
                                else
                                {
                                    if (CapabilityInfoCommon.ExistCapabilityInfo(camerainfo
                                            .DispCatalogName) //メインのBIN・XMLが存在
                                        && !checkRS485Camera(camerainfo.DispCatalogName) //RS485品番でない
                                        && !CheckSpecialDispCatalogName(camerainfo, httpConn3)
                                        && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(camerainfo
                                            .BaseCatalogName)
                                        && (camerainfo?.DispCatalogName?.Contains("U61300") == false))
                                    {
                                        if (!CapabilityInfoCommon.CheckCamera(camerainfo.DispCatalogName,
                                                camerainfo.Version))
                                        {
                                            //Capabilityデータにカメラ関連ケーパビリティが存在しない
                                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                                "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                                            camerainfo.CatalogName = "other";
                                        }
                                    }
                                    else if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(camerainfo
                                                 .DispCatalogName))
                                    {
                                        APLog.PrintEx("※※※", APLog.LogLevel.Information, "5M全方位カメラ用暫定処理");
                                    }
                                    else if (DeviceSettingCommon.IsI_PRO_Old(camerainfo?.DispCatalogName))
                                    {
                                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                            "過去機種カメラの為、Capabilityを取得しない");
                                    }
                                    else
                                    {
                                        //カメラ情報からCapability情報を取得する
                                        var capa = CapabilityCgiSender.Instance.Send(httpConn3);
                                        if (capa != null && capa.Result == CapabilityCgiResult.Ok)
                                        {
                                            if (!CapabilityInfoCommon.CheckCamera(capa.ConvertedData))
                                            {
                                                //Capabilityデータにカメラ関連ケーパビリティが存在しない
                                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                                                    "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                                                camerainfo.CatalogName = "other";
                                            }
                                            else if (CapabilityInfoCommon.CheckDefaultPanTiltType(capa
                                                         .ConvertedData) &&
                                                     CapabilityInfoCommon.CheckDefaultCompressType(capa
                                                         .ConvertedData))
                                            {
                                                if (checkRS485Camera(camerainfo.DispCatalogName) &&
                                                    capa.Data.Contains(
                                                        RS485CapabilityCondition)) //Capabiliyデータ内に文字列となる条件が含まれていること
                                                    camerainfo.DispCatalogName =
                                                        camerainfo.DispCatalogName + RS485CamCatalogNameSub;

                                                CapabilityInfoManager.Instance.AddTemp(camerainfo.DispCatalogName,
                                                    camerainfo.Version, capa.Data, "");
                                            }
                                        }
                                    }
                                }
                            } //Capability情報取得終了

                            //NDシリーズ　2013/08/30
                            if (getInfoData.Item.CatalogName == "ND400" || getInfoData.Item.CatalogName == "NV200" ||
                                NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                                NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                                NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                            {
                                var catalogName = camerainfo.CatalogName;

                                if (DecideCatalogName(camerainfo.DispCatalogName, camerainfo.Version, ref catalogName))
                                {
                                    camerainfo.CatalogName = catalogName;
                                    APLog.PrintEx("Setting", APLog.LogLevel.Information,
                                        "★DispCatalogNameで決定");
                                }
                                else if (DecideCatalogName(camerainfo.BaseCatalogName, camerainfo.Version,
                                             ref catalogName))
                                {
                                    camerainfo.CatalogName = catalogName;
                                    APLog.PrintEx("Setting", APLog.LogLevel.Error,
                                        "★BaseCatalogNameで決定");
                                }
                            }
                        }
                    }
                }
            }
        }

        // Last cancel check before the result object is built, so a cancel during the camera pass
        // still leaves EquipmentCatalogInfo null.
        if (CheckCancel(ref e))
        {
            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information,
                "workProgressDialog_DoWork ★キャンセルの為終了");
            return;
        }

        ReportProgress(90);

        // Fail-over data is not queried; the catalog info is built with null in its place.
        FailOverInfoData cameraFailInfo = null;

        // Built only after every step above has passed or been allowed through. The terminal data
        // contributes both its base and its over-64 item lists.
        _equipmentCatalogInfo = new EquipmentCatalogInfo(getInfoData.Item, hdrInfo, summerInfo.Item,
            terminalInfo.Items, terminalInfo.ItemsOver64, svrInfo, networkMicInfo, cameraFailInfo);
        ReportProgress(100);

        // Ok is set last, so Result reads Ok only when EquipmentCatalogInfo holds this run's data.
        _result = ResultType.Ok;
    }

    /// <summary>
    /// Returns true and sets catalogName only when a category is found. On false the ref value is
    /// left as it was passed, and the callers then keep the camera's current name.
    /// </summary>
    private bool DecideCatalogName(string dispCatalogName, string version, ref string catalogName)
    {
        var result = false;
        // Capability tests come first and run in order: fisheye, multi-sensor, radar, 4K2K, then
        // H.265, and the first match wins. Multi-sensor and radar are judged by the name alone,
        // the rest by the stored capability for this version.
        if (CapabilityInfoCommon.ExistCapabilityInfo(dispCatalogName) &&
            CapabilityInfoCommon.CheckCamera(dispCatalogName, version))
        {
            if (CapabilityInfoCommon.CheckFishEyeFunction(dispCatalogName, version))
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Information,
                    "★Capability情報(全方位カメラ) name=" + dispCatalogName);
                catalogName = "FISHEYE_CAMERA";
                result = true;
            }
            else if (MultiSensorCameraCommon.IsMultiSensorCamera(dispCatalogName))
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Information,
                    "★Capability情報(マルチセンサーカメラ) name=" + dispCatalogName);
                catalogName = "MULTISENSOR_CAMERA";
                result = true;
            }
            else if (RadarCommon.IsMillimeterWaveRadar(dispCatalogName))
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Information,
                    "★Capability情報(ミリ波レーダー) name=" + dispCatalogName);
                catalogName = "RADAR";
                result = true;
            }
            else if (CapabilityInfoCommon.Check4K2KCameraFunction(dispCatalogName, version))
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Information,
                    "★Capability情報(4K2Kカメラ) name=" + dispCatalogName);
                catalogName = "CAMERA_4K2K";
                result = true;
            }
            else if (CapabilityInfoCommon.CheckH265Function(dispCatalogName, version))
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Information,
                    "★Capability情報(H.265カメラ) name=" + dispCatalogName);
                catalogName = "H265_CAMERA";
                result = true;
            }
        }

        // 2016 H.265判定を暫定追加（Capability変更前に適用）
        if (CameraSettingManager.Instance.ContainsCamera(dispCatalogName) && !result &&
            CameraSettingManager.Instance.CheckH265Function(dispCatalogName, null))
        {
            // Fallback: when the capability gave no answer but CameraSettingManager knows the
            // model and reports H.265, it becomes H265_CAMERA. The !result test stops it from
            // overriding a capability decision.
            APLog.PrintEx("Setting", APLog.LogLevel.Error, "★CameraSetting情報(H.265カメラ) name=" + dispCatalogName);
            APLog.PrintEx("Setting", APLog.LogLevel.Error,
                "★Capability情報で確定していない為、暫定で(H.265カメラ)としている。Capability情報で確定する必要あり");
            catalogName = "H265_CAMERA";
            result = true;
        }

        // Only logs at error level; catalogName is left unchanged.
        if (!result)
        {
            APLog.PrintEx("Setting", APLog.LogLevel.Error, "★Capability＆CameraSetting情報なし name=" + dispCatalogName);
            APLog.PrintEx("Setting", APLog.LogLevel.Error,
                "★Capability＆CameraSetting情報なしの為、内部品番未確定。Capability情報で確定する必要あり");
        }

        return result;
    }

    /// <summary>
    /// EquipmentCatalogInfo を取得できます。
    /// </summary>
    public EquipmentCatalogInfo EquipmentCatalogInfo
    {
        // A locked read. It returns null before the first run, while a run is in progress, and
        // after a failed or cancelled run.
        get
        {
            lock (_syncRoot)
            {
                return _equipmentCatalogInfo;
            }
        }
    }

    /// <summary>
    /// Meaningful only after the worker has finished. During a run it can read NG or an interim
    /// lowered value.
    /// </summary>
    public ResultType Result
        => _result;

    /// <summary>
    /// 処理がキャンセルされているかどうかをチェックする
    /// </summary>
    /// <returns>true ならば処理（スレッド）を停止する</returns>
    private bool CheckCancel(ref DoWorkEventArgs e)
    {
        // CancellationPending is set on the dialog's side; this method only reports it and sets
        // e.Cancel, and each caller then returns straight away.
        if (_workProgressDialog.CancellationPending)
        {
            e.Cancel = true;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Cgi から返された結果をチェックする。エラーの場合は処理（スレッド）を停止する。<br></br>
    /// CatalogInfoComponent.CatalogInfoCallResult と GetInfoCgiSender.CgiResult
    /// を混合まとめて扱う。
    /// </summary>
    /// <returns>true ならば処理を続ける。false ならば処理を停止する。</returns>
    private bool CheckResult(CatalogInfoCallCgiResult result, ref DoWorkEventArgs e)
    {
        // Ok lets the run continue and every other value stops it. Specific errors overwrite
        // _result outright. BadRequest and unlisted values only lower it to NG, while
        // ServerTimeout, HttpsSSLEnabled and Unknown lower it to NotSupport. Example: starting
        // from NG, Unauthorized sets 4 and ServerTimeout sets 2.
        switch (result)
        {
            case CatalogInfoCallCgiResult.Ok:
                return true;

            case CatalogInfoCallCgiResult.BadRequest:
                //情報収集モードに移行するので、エラー表示しない
                if (_result > ResultType.NG) _result = ResultType.NG;
                return false;

            case CatalogInfoCallCgiResult.ServerTimeout:
                if (_result > ResultType.NotSupport) _result = ResultType.NotSupport;
                return false;

            case CatalogInfoCallCgiResult.HttpsSSLEnabled:
                if (_result > ResultType.NotSupport) _result = ResultType.NotSupport;
                return false;

            case CatalogInfoCallCgiResult.Unknown:
                if (_result > ResultType.NotSupport) _result = ResultType.NotSupport;
                return false;

            case CatalogInfoCallCgiResult.Unauthorized:
                _result = ResultType.Unauthorized;
                return false;

            case CatalogInfoCallCgiResult.AuthenticationErr:
                _result = ResultType.AuthenticationErr;
                return false;

            case CatalogInfoCallCgiResult.CertificateError:
                _result = ResultType.CertificateError;
                return false;

            case CatalogInfoCallCgiResult.CertificateErrorExpiredDate:
                _result = ResultType.CertificateErrorExpiredDate;
                return false;

            case CatalogInfoCallCgiResult.CertificateErrorNameMismatch:
                _result = ResultType.CertificateErrorNameMismatch;
                return false;

            case CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused: //2011-08-23 
                _result = ResultType.CertificateErrorHttpsConnectionRefused;
                return false;

            case CatalogInfoCallCgiResult.TerminalError:
                _result = ResultType.TerminalError;
                return false;

            case CatalogInfoCallCgiResult.ServerSettingError:
                _result = ResultType.ServerSettingError;
                return false;

            case CatalogInfoCallCgiResult.PosTerminalMatchError:
                _result = ResultType.POSTerminalMatchError;
                return false;

            case CatalogInfoCallCgiResult.PosTerminalUnregistered:
                _result = ResultType.POSTerminalUnregisteredError;
                return false;

            case CatalogInfoCallCgiResult.PosTerminalInValid:
                _result = ResultType.POSTerminalInvalidError;
                return false;

            default:
                if (_result > ResultType.NG) _result = ResultType.NG;
                return false;
        }
    }

    /// <summary>
    /// CatalogInfoクラスから、取得したカタログ情報を元に処理対象とそうでないかの判定を行う。
    /// </summary>
    /// <param name="item">カタログ情報</param>
    /// <returns>処理対象：true　処理対象でない：false</returns>
    public bool CheckCatalogName(GetInfoItem item)
    {
        // A null catalog name lowers _result to NotSupport, and a name that EquipmentManager
        // rejects with ArgumentException lowers it to BadVersion. Lowering keeps a smaller value
        // already present, so BadVersion (1) survives a later NotSupport (2). Any other exception
        // from GetEquipmentType propagates.
        if (item.CatalogName == null)
        {
            if (_result > ResultType.NotSupport)
                _result = ResultType.NotSupport;
            return false;
        }

        try
        {
            // Called only for its exception; the returned type is discarded.
            EquipmentManager.Instance.GetEquipmentType(item.CatalogName, item.Version);
            return true;
        }
        catch (ArgumentException)
        {
            if (_result > ResultType.BadVersion)
                _result = ResultType.BadVersion;
            return false;
        }
    }

    /// <summary>
    /// CatalogInfoクラスから、取得したカタログ情報を元に処理対象とそうでないかの判定を行う。
    /// </summary>
    /// <param name="item">カタログ情報</param>
    /// <param name="resultType">取得結果</param>
    /// <returns>処理対象：true　処理対象でない：false</returns>
    public bool CheckCatalogName(GetInfoItem item, ref ResultType resultType)
    {
        // The same test as the overload above, but the lowered value goes to the caller's
        // resultType and _result is left untouched.
        if (item.CatalogName == null)
        {
            if (resultType > ResultType.NotSupport)
                resultType = ResultType.NotSupport;
            return false;
        }

        try
        {
            EquipmentManager.Instance.GetEquipmentType(item.CatalogName, item.Version);
            return true;
        }
        catch (ArgumentException)
        {
            if (resultType > ResultType.BadVersion)
                resultType = ResultType.BadVersion;
            return false;
        }
    }

    /// <summary>
    /// 進捗を報告する
    /// </summary>
    /// <param name="percent">進捗率</param>
    private void ReportProgress(int percent)
    {
        // Every report is also logged. The percent goes to the dialog unchanged, with null user
        // state.
        APLog.Print("EquipmentCatalogSetting.ReportProgress()", APLog.LogLevel.Information,
            "進捗:" + percent);
        _workProgressDialog.ReportProgress(percent, null);
    }

    #region 指定品番カメラのバージョン確認

    /// <summary>
    /// 指定品番のカメラについて、本体のバージョンがローカルのCapability情報より新しいかを確認する。
    /// 新しい場合はカメラ情報のバージョンを本体のバージョンに更新する。
    /// </summary>
    /// <param name="camera">レコーダー配下のカメラ情報</param>
    /// <param name="httpConn">カメラへの接続</param>
    /// <returns>true:本体のバージョンが新しい</returns>
    public bool CheckSpecialDispCatalogName(HdrInfoItem camera, HttpConnection httpConn)
    {
        // Only names that contain one of the two model strings are checked; all others return
        // false without contacting the device.
        APLog.Print("EquipmentCatalogSetting.CheckSpecialDispCatalogName()", APLog.LogLevel.Information,
            camera.DispCatalogName);
        if (camera.DispCatalogName.Contains("SFN480") || camera.DispCatalogName.Contains("SFV481"))
        {
            // Asks the camera for its version through the capability-specific GetInfo request on
            // the connection the caller passes.
            var getInfo = GetInfoCgiSender.Instance.SendGetInfoCgiForCapability(httpConn);
            if (getInfo != null && getInfo.Result == CatalogInfoCallCgiResult.Ok)
            {
                // Compares the local XML version with the device version, which is parsed with the
                // invariant culture after AdjustVersion. If parsing fails the device version is 0,
                // so the method returns false unless the local version is negative.
                float localversion =
                    CapabilityInfoManager.Instance.GetXmlVersion(camera.DispCatalogName);

                float.TryParse(EquipmentManager.AdjustVersion(getInfo.Item.Version),
                    NumberStyles.Any, CultureInfo.InvariantCulture, out var versionOfCamera);

                // Example: a local 1.2 against a device 1.5 returns true and copies the device's
                // version string into camera.Version, a side effect the callers rely on; equal
                // versions return false.
                if (localversion < versionOfCamera)
                {
                    camera.Version = getInfo.Item.Version;
                    return true;
                }
            }
        }

        return false;
    }

    #endregion
}
