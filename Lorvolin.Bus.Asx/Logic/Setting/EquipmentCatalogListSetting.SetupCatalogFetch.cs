/*
 * Probes one device during setup over HTTP and, as fallbacks, through vendor libraries, then turns
 * the answers into an EquipmentCatalogInfo; on failure it returns null and the ref result explains
 * why. The stages run in a fixed order: an authorization check, identification through GetInfo
 * with library fallbacks, capability validation and classification for standalone cameras,
 * selection of an ICatalogInfo component by catalog name, then HDR, summer-time, terminal,
 * failover, node and network-mic queries. Recorders also get a walk over their channels to gather
 * per-camera capability data. Every stage shares the class retry settings, the cancellation flags
 * and the background worker's progress reporting.
 */
namespace Lorvolin.Bus.Asx.Logic.Setting
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Security;
    using System.Threading;
    using ASM970.Lib.EvApi;
    using ASM970.Lib.VIApi;
    using FW;
    using FW.APLogLib;
    using FW.CgiLib;
    using FW.Common;
    using FW.Equipments;
    using Logic.DataModel.DeviceEditorDataModel;
    using Logic.DataModel.OperationDataModel;
    using Logic.Equipments;
    using Logic.Equipments.Common;

    public partial class EquipmentCatalogListSetting
    {
        /// <summary>
        /// Runs the whole setup probe for the device described by param. On success it returns the
        /// assembled info, with result set to Ok and param.DeviceStatus set to Success. On failure
        /// or cancellation it returns null, in most paths after writing result. param is changed in
        /// place (DeviceStatus, ErrorColor). dbEquipmentInfo supplies stored channel data for
        /// non-update edits. status receives the recorder connection data when one is fetched for
        /// the channel stage.
        /// </summary>
        private EquipmentCatalogInfo GetEquipmentCatalogSettingForSetup(EquipmentSettingDataModel param, EquipmentModel dbEquipmentInfo, GetSecureInfoData getSecureInfoData, EquipmentCatalogSetting.EditType editType, ref EquipmentCatalogSetting.ResultType result, out RecorderConnectionStatusData status)
        {
            APLog.Print(nameof(EquipmentCatalogListSetting),
                        APLog.LogLevel.DEBUG,
                        string.Format("GetEquipmentCatalogSetting. IPAddress:{0}", param.IpAddress));

            // status is an out parameter, so it is assigned before any return can happen. Every
            // early return leaves it null; only the recorder channel stage near the end can give
            // it a fetched value.
            status = null;

            var ipAddress = param.IpAddress;
            var httpPort = param.HttpPort;
            var equipmentType = (EquipmentHardwareType)param.EquipmentType;
            // Kept under this name for the non-update recorder path. That path compares its
            // DispCatalogName and CameraList entries against the freshly fetched data to decide
            // whether stored per-camera settings can be reused.
            var beforeEquipmentInfo = dbEquipmentInfo;
            var userId = param.UserName;
            // From here on the password is held in encoded form. HttpConnection and the recorder
            // helper calls receive it encoded. It is decoded back to plain text only where the
            // EvApi and VIApi objects take a Password property.
            var password = SecureStringConverter.Encode(param.Password);
            var proxyFlg = param.ProxyFlag;

            string hardwareName = "";
            // Maps the hardware type to its enum name. FindEquipmentTypeCollection later uses that
            // name to list the catalog components. Example: Camera yields "Camera". Any value
            // outside the seven listed types throws ArgumentException before any network request
            // is made.
            switch (equipmentType)
            {
                case EquipmentHardwareType.Recorder:
                    hardwareName = EquipmentHardwareType.Recorder.ToString();
                    break;
                case EquipmentHardwareType.Encoder:
                    hardwareName = EquipmentHardwareType.Encoder.ToString();
                    break;
                case EquipmentHardwareType.Camera:
                    hardwareName = EquipmentHardwareType.Camera.ToString();
                    break;
                case EquipmentHardwareType.Decoder:
                    hardwareName = EquipmentHardwareType.Decoder.ToString();
                    break;
                case EquipmentHardwareType.FMServer:
                    hardwareName = EquipmentHardwareType.FMServer.ToString();
                    break;
                case EquipmentHardwareType.NetworkMic:
                    hardwareName = EquipmentHardwareType.NetworkMic.ToString();
                    break;
                case EquipmentHardwareType.POS:
                    hardwareName = EquipmentHardwareType.POS.ToString();
                    break;
                default:
                    throw new ArgumentException("EquipmentHardwareType Error type=" + equipmentType);
            }
            // DeviceStatus is preset to SearchErr so that every early return leaves the device
            // marked as failed unless a later step writes a more specific status. It is set to
            // Success only after the final info object has been built.
            param.DeviceStatus = DeviceStatus.SearchErr;
            // Product types are loaded before any request. The prefix scan over
            // ProductTypeCollection in the standalone-camera branch reads this data.
            ProductType.Instance.Load();

            // The connection built here carries the device address, the class proxy settings, the
            // credentials, the SSL flag and the authentication type cast from param. It is reused
            // by the authorization check, every GetInfo and capability CGI, and every
            // catalog-component query in this method.
            HttpConnection httpConnection;
            if (getSecureInfoData != null)
            {
        　　　　httpConnection = new HttpConnection(ipAddress,
                                                  httpPort,
                                                  _proxyHostName,
                                                  _proxyPort,
                                                  proxyFlg,
                                                  userId,
                                                  password,
                                                  param.SslFlag,
                                                  (HttpConnection.AuthenticationType)param.Authentication);
            }
            else
            {
                httpConnection = new HttpConnection(ipAddress,
                                                  httpPort,
                                                  _proxyHostName,
                                                  _proxyPort,
                                                  proxyFlg,
                                                  userId,
                                                  password,
                                                  param.SslFlag,
                                                  (HttpConnection.AuthenticationType)param.Authentication);
            }
            
            // Starts as SearchErr and is replaced by one of three routes. Recorders are checked
            // with CheckAuthorizationRecorderSetup unless SecureModelName equals one fixed model
            // string. Models known to VSeriesLiveImageSourceModeManager skip the check. All other
            // devices go through CheckAuthorizationCameraSetup. The recorder test reads
            // param.EquipmentType as an EquipmentSettingType, not the hardware-type cast made
            // above.
            var resultCheckAuth = DeviceStatus.SearchErr;
            if (param.EquipmentType == EquipmentSettingType.Recorder)
            {
                // A SecureModelName equal to the fixed string skips the HTTP authorization request
                // and counts as Success. Such a device is still identified through the retry loops
                // below.
                if (param.SecureModelName != "VideoInsight IP Server")
                {
                    resultCheckAuth = CheckAuthorizationRecorderSetup(httpConnection, param);
                }
                else
                {
                    resultCheckAuth = DeviceStatus.Success;
                }
            }
            else if(VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(param.ModelName))
            {
                resultCheckAuth = DeviceStatus.Success;
            }
            else
            {
                resultCheckAuth = CheckAuthorizationCameraSetup(httpConnection);
            }

            // Success only clears ErrorColor. Any other status is copied to param.DeviceStatus and
            // translated into a ResultType before the method stops.
            if (resultCheckAuth == DeviceStatus.Success)
            {
                param.ErrorColor = false;
            }
            else
            {
                // The failing status stays on param so the caller can show it. The chain below
                // translates it case by case: for example, UnauthorizedAccessErr becomes
                // Unauthorized and UnauthorizedErr becomes AuthenticationErr. Any status not
                // listed, including SearchErr, falls to NG.
                param.DeviceStatus = resultCheckAuth;

                if (param.DeviceStatus == DeviceStatus.ConnectionErr)
                {
                    result = EquipmentCatalogSetting.ResultType.ConnectionError;
                }
                else if (param.DeviceStatus == DeviceStatus.UnauthorizedAccessErr)
                {
                    result = EquipmentCatalogSetting.ResultType.Unauthorized;
                }
                else if (param.DeviceStatus == DeviceStatus.UnauthorizedErr)
                {
                    result = EquipmentCatalogSetting.ResultType.AuthenticationErr;
                }
                else if (param.DeviceStatus == DeviceStatus.CertificateErr)
                {
                    result = EquipmentCatalogSetting.ResultType.CertificateError;
                }
                else if (param.DeviceStatus == DeviceStatus.CertificateErrorExpiredDate)
                {
                    result = EquipmentCatalogSetting.ResultType.CertificateErrorExpiredDate;
                }
                else if (param.DeviceStatus == DeviceStatus.CertificateErrorNameMismatch)
                {
                    result = EquipmentCatalogSetting.ResultType.CertificateErrorNameMismatch;
                }
                else if (param.DeviceStatus == DeviceStatus.CertificateErrorHttpsConnectionRefused)
                {
                    result = EquipmentCatalogSetting.ResultType.CertificateErrorHttpsConnectionRefused;
                }
                else
                {
                    result = EquipmentCatalogSetting.ResultType.NG;
                }

                // ErrorColor is raised and null is returned before any identification request is
                // sent. A failed authorization therefore costs no retries and no waits.
                param.ErrorColor = true;
                return null;
            }

            // Stays null only if the identification loop below runs zero times. That happens when
            // _retryCount is negative, because the loop count is 1 + _retryCount. The null check
            // after the loops then throws ArgumentNullException.
            GetInfoData getInfoData = null;

            // A license of category 3 without the NxSeriesCamera option takes a library-only
            // identification path. Every other license goes through the GetInfo CGI first, with
            // the libraries as later fallbacks.
            var code = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;
            if (code.Category == 3 && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.NxSeriesCamera))
            {
                // Seeded with an Ng placeholder so the Result checks in the loop never see null.
                // For non-recorder devices this branch never replaces it, so after all attempts it
                // reaches CheckResult as Ng.
                getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ng, null);

                // Runs 1 + _retryCount attempts; with _retryCount 2 that is three attempts. The
                // sleep sits at the end of each pass, so it also runs once after the last failed
                // attempt before the loop exits.
                for (int i = 0; i < 1 + _retryCount; i++)
                {
                    // Cancellation is polled through both CheckCancel and the _isProgressCanceled
                    // flag before each attempt. Either one ends the method with Cancel and a null
                    // return.
                    if (CheckCancel() || _isProgressCanceled)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    "workProgressDialog_DoWork[ASR500] ★キャンセルの為終了");
                        result = EquipmentCatalogSetting.ResultType.Cancel;
                        return null;
                    }

                    // No identification is tried in a pass where getInstallLanguage returns an
                    // empty string. That pass only waits, and the loop moves on to the next
                    // attempt.
                    var secureInfo = getInstallLanguage();
                    if (secureInfo != "")
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    "workProgressDialog_DoWork[ASR500]");

                        if (equipmentType == EquipmentHardwareType.Recorder)
                        {
                            // Each attempt builds a new EvApi object from the address, the port
                            // narrowed to ushort and the decoded password. The session is closed
                            // right after one GetServerInfo call, so no session outlives an
                            // attempt.
                            var userEvAPI = new UserEvAPI();
                            userEvAPI.IPAddr = ipAddress;
                            userEvAPI.Port = (ushort)httpPort;
                            userEvAPI.UserName = userId;
                            userEvAPI.Password = SecureStringConverter.Decode(password);
                            // Only an ERR_NONE open leads to a server-info read. Any other error
                            // code, or a null server info, leaves getInfoData as the Ng
                            // placeholder for this attempt.
                            if (userEvAPI.Open() == ASM970.Lib.EvApi.ASM970Err.ERR_NONE)
                            {
                                var serverInfo = userEvAPI.GetServerInfo();
                                userEvAPI.Close();
                                if (serverInfo != null)
                                {
                                    // The identity is synthesized. ServerSerial fills the first
                                    // slot, and the catalog name and both version strings are
                                    // fixed literals, not values read from the device.
                                    var item = new GetInfoItem(serverInfo.ServerSerial,
                                                               "WV-ASR500",
                                                               "1.00",
                                                               "1.00");
                                    getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, item);
                                }
                            }

                            // An Ok result ends the retry loop at once and skips the wait.
                            if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                            {
                                break;
                            }

                            // A second cancellation check after the library call lets a cancel
                            // requested during that call end the method before the sleep.
                            if (CheckCancel() || _isProgressCanceled)
                            {
                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                APLog.LogLevel.DEBUG,
                                                "workProgressDialog_DoWork[ASR500] ★キャンセルの為終了");
                                result = EquipmentCatalogSetting.ResultType.Cancel;
                                return null;
                            }
                        }
                    }
                    Thread.Sleep(_retryWaitTime);
                }
            }
            else
            {
                // Uses the same attempt count and end-of-pass sleep as the library path. Each
                // attempt first sends the GetInfo CGI over the shared connection, and only then
                // tries the recorder fallbacks.
                for (int i = 0; i < 1 + _retryCount; i++)
                {
                    if (CheckCancel() || _isProgressCanceled)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    "workProgressDialog_DoWork ★キャンセルの為終了");
                        result = EquipmentCatalogSetting.ResultType.Cancel;
                        return null;
                    }
                    // Each call replaces getInfoData. After the loop it holds the answer to the
                    // last request made, not the best answer seen.
                    getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(httpConnection, equipmentType);
                    if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                    {
                        // With license category 3 plus the NxSeriesCamera option, only a device
                        // whose CatalogName equals one fixed literal is accepted. Any other model
                        // has the local result marked NonSupport, and the method returns null at
                        // once without waiting or retrying.
                        if (code.Category == 3 && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.NxSeriesCamera) && getInfoData.Item.CatalogName != "ASF900")
                        {
                            getInfoData.Result = CatalogInfoCallCgiResult.NonSupport;
                            return null;
                        }
                        // Ok leaves the loop without waiting. NonSupport and VersionMismatch also
                        // stop retrying; CheckResult judges them after the loop.
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.NonSupport || getInfoData.Result == CatalogInfoCallCgiResult.VersionMismatch)
                    {
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.AuthorizationError)
                    {
                        // Authorization, authentication and each certificate failure stop retrying
                        // immediately. The MAC address and host name are logged with the error so
                        // the failing device can be identified. CheckResult later turns the code
                        // into a ResultType.
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    String.Format("[ERROR] Authorization. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress,
                                                  httpConnection.HostName));
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    String.Format("[ERROR] Authorization. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress,
                                                  httpConnection.HostName));
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateError)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    String.Format("[ERROR] CertificateError. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress,
                                                  httpConnection.HostName));
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    String.Format("[ERROR] CertificateErrorExpiredDate. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress,
                                                  httpConnection.HostName));
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    String.Format("[ERROR] CertificateErrorNameMismatch. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress,
                                                  httpConnection.HostName));
                        break;
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    String.Format("[ERROR] HttpsConnectionRefused. MAC Address:{0} Host Name:{1}",
                                                  param.MacAddress,
                                                  httpConnection.HostName));
                        break;
                    }

                    // Reaching this point means the CGI answer was none of the results handled
                    // above. Cancellation is checked again before the fallbacks spend more time on
                    // the device.
                    if (CheckCancel() || _isProgressCanceled)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    "workProgressDialog_DoWork ★キャンセルの為終了");
                        result = EquipmentCatalogSetting.ResultType.Cancel;
                        return null;
                    }

                    //VKでチェック
                    if (equipmentType == EquipmentHardwareType.Recorder)
                    {
                        // Recorders get a second GetInfo CGI in the same pass. It ends the loop on
                        // the same set of results as the first call, except that an
                        // AuthenticationError here breaks without logging.
                        getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(httpConnection, equipmentType);
                        if (getInfoData.Result == CatalogInfoCallCgiResult.Ok
                            || getInfoData.Result == CatalogInfoCallCgiResult.NonSupport
                            || getInfoData.Result == CatalogInfoCallCgiResult.VersionMismatch)
                        {
                            break;
                        }
                        if (getInfoData.Result == CatalogInfoCallCgiResult.AuthorizationError)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        String.Format("[ERROR] Authorization. MAC Address:{0} Host Name:{1}",
                                                      param.MacAddress,
                                                      httpConnection.HostName));
                            break;
                        }

                        if (getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError)
                        {
                            break;
                        }

                        if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateError)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        String.Format("[ERROR] CertificateError. MAC Address:{0} Host Name:{1}",
                                                      param.MacAddress,
                                                      httpConnection.HostName));
                            break;
                        }

                        if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        String.Format("[ERROR] CertificateErrorExpiredDate. MAC Address:{0} Host Name:{1}",
                                                      param.MacAddress,
                                                      httpConnection.HostName));
                            break;
                        }

                        if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        String.Format("[ERROR] CertificateErrorNameMismatch. MAC Address:{0} Host Name:{1}",
                                                      param.MacAddress,
                                                      httpConnection.HostName));
                            break;
                        }

                        if (getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        String.Format("[ERROR] HttpsConnectionRefused. MAC Address:{0} Host Name:{1}",
                                                      param.MacAddress,
                                                      httpConnection.HostName));
                            break;
                        }

                        // A cancel that arrives during the second CGI is honored before the
                        // library fallbacks open any session.
                        if (CheckCancel() || _isProgressCanceled)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        "workProgressDialog_DoWork ★キャンセルの為終了");
                            result = EquipmentCatalogSetting.ResultType.Cancel;
                            return null;
                        }
                    }

                    //ASR500Check
                    var secureInfo = getInstallLanguage();
                    // The library fallbacks run only for recorders whose CGI requests in this pass
                    // did not return Ok, and only when getInstallLanguage returns a non-empty
                    // value. Cameras and other types just wait for the next attempt.
                    if (secureInfo != "" && getInfoData.Result != CatalogInfoCallCgiResult.Ok && equipmentType == EquipmentHardwareType.Recorder)
                    {
                        //VI用
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VI1))
                        {
                            // With the VI1 option, the VIApi library is tried before EvApi. The
                            // object is closed, disposed and cleared straight after GetServerInfo,
                            // before the returned data is examined, so version or MAC failures
                            // below leave no open session.
                            var LibVIAPILight = new LibVIAPILight();
                            LibVIAPILight.IPAddr = ipAddress;
                            LibVIAPILight.Port = (ushort)httpPort;
                            LibVIAPILight.UserName = userId;
                            LibVIAPILight.Password = SecureStringConverter.Decode(password);

                            // A failed open skips the version and MAC checks. getInfoData then
                            // keeps the CGI result, and the break test below decides whether to
                            // stop or fall through to EvApi.
                            if (LibVIAPILight.Open() == ASM970.Lib.VIApi.ASM970Err.ERR_NONE)
                            {
                                var serverInfo = LibVIAPILight.GetServerInfo();
                                LibVIAPILight.Close();
                                LibVIAPILight.Dispose();
                                LibVIAPILight = null;

                                if (serverInfo != null)
                                {
                                    // The server version is split on dots and compared part by
                                    // part with the four-part minimum in vbrVersions.
                                    var version = serverInfo.Version;
                                    var checkVersion = version.Split('.');
                                    APLog.Print(nameof(EquipmentCatalogSetting),
                                                APLog.LogLevel.DEBUG,
                                                "workProgressDialog_DoWork ：VI Version = " + version);

                                    //VIビットレートコントロール適用バージョンに変更
                                    int[] vbrVersions = { 6, 2, 18, 1 };

                                    // A version without exactly four parts is rejected outright.
                                    // For example, a three-part string ends setup with BadVersion
                                    // and null, whatever its values.
                                    if (checkVersion.Length != vbrVersions.Length)
                                    {
                                        result = EquipmentCatalogSetting.ResultType.BadVersion;
                                        return null;
                                    }
                                    var istrue = 0;
                                    for (; istrue < vbrVersions.Length; istrue++)
                                    {
                                        if (int.TryParse(checkVersion[istrue], out var verDef)
                                            && verDef != vbrVersions[istrue])
                                        {
                                            break;
                                        }
                                    }

                                    if (istrue < vbrVersions.Length && int.Parse(checkVersion[istrue]) < vbrVersions[istrue])
                                    {
                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.DEBUG,
                                                    "workProgressDialog_DoWork ★VIサーバーのバージョン不正の為終了");
                                        result = EquipmentCatalogSetting.ResultType.BadVersion;
                                        return null;
                                    }

                                    string mac = null;

                                    // PhysicalAddress.Parse only validates ServerSerial; its
                                    // return value is discarded. The text is then built from six
                                    // two-character substrings. Because the arguments are strings,
                                    // the X2 specifiers leave them unchanged, so "0011AABBCCDD"
                                    // becomes "00-11-AA-BB-CC-DD".
                                    try
                                    {
                                        System.Net.NetworkInformation.PhysicalAddress.Parse(serverInfo.ServerSerial);
                                        mac = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                                                            serverInfo.ServerSerial.Substring(0, 2),
                                                            serverInfo.ServerSerial.Substring(2, 2),
                                                            serverInfo.ServerSerial.Substring(4, 2),
                                                            serverInfo.ServerSerial.Substring(6, 2),
                                                            serverInfo.ServerSerial.Substring(8, 2),
                                                            serverInfo.ServerSerial.Substring(10, 2));
                                    }
                                    catch (Exception)
                                    {
                                        // Any exception from the parse, or from a Substring on a
                                        // serial shorter than twelve characters, lands here. It is
                                        // reported as BadVersion, the same result as a version
                                        // that is too old.
                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.DEBUG,
                                                    "workProgressDialog_DoWork ★VIサーバーのMACアドレス不正の為終了 mac=" + serverInfo.ServerSerial);
                                        result = EquipmentCatalogSetting.ResultType.BadVersion;
                                        return null;
                                    }
                                    // The VI server gets a synthesized identity: the formatted MAC
                                    // plus a fixed model string and fixed version strings, marked
                                    // Ok so the loop ends below.
                                    var item = new GetInfoItem(mac,
                                                "VideoInsight IP Server",
                                                "1.00",
                                                "1.00");
                                    getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, item);
                                }
                            }

                            // Any definite answer, success or a hard error, ends the retry loop
                            // here. Only results outside this list fall through to the cancel
                            // check and the EvApi attempt.
                            if (getInfoData.Result == CatalogInfoCallCgiResult.Ok
                                || getInfoData.Result == CatalogInfoCallCgiResult.NonSupport
                                || getInfoData.Result == CatalogInfoCallCgiResult.VersionMismatch
                                || getInfoData.Result == CatalogInfoCallCgiResult.AuthorizationError
                                || getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError
                                || getInfoData.Result == CatalogInfoCallCgiResult.CertificateError
                                || getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate
                                || getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch
                                || getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                            {
                                break;
                            }
                            if (CheckCancel() || _isProgressCanceled)
                            {
                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                APLog.LogLevel.DEBUG,
                                                "workProgressDialog_DoWork ★キャンセルの為終了");
                                result = EquipmentCatalogSetting.ResultType.Cancel;
                                return null;
                            }
                        }
                        // EvApi is the last fallback in each pass and runs even when the VI1
                        // option is off. It replaces getInfoData only when an open succeeds and
                        // server info comes back; otherwise the earlier result stays.
                        var userEvAPI = new UserEvAPI();
                        userEvAPI.IPAddr = ipAddress;
                        userEvAPI.Port = (ushort)httpPort;
                        userEvAPI.UserName = userId;
                        userEvAPI.Password = SecureStringConverter.Decode(password);
                        if (userEvAPI.Open() == ASM970.Lib.EvApi.ASM970Err.ERR_NONE)
                        {
                            var serverInfo = userEvAPI.GetServerInfo();
                            userEvAPI.Close();
                            if (serverInfo != null)
                            {
                                var item = new GetInfoItem(serverInfo.ServerSerial,
                                                           "WV-ASR500",
                                                           "1.00",
                                                           "1.00");
                                getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Ok, item);
                            }
                        }

                        // Same stop list as the VI path. A retryable result falls through to the
                        // cancel check and then the end-of-pass sleep.
                        if (getInfoData.Result == CatalogInfoCallCgiResult.Ok
                            || getInfoData.Result == CatalogInfoCallCgiResult.NonSupport
                            || getInfoData.Result == CatalogInfoCallCgiResult.VersionMismatch
                            || getInfoData.Result == CatalogInfoCallCgiResult.AuthorizationError
                            || getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError
                            || getInfoData.Result == CatalogInfoCallCgiResult.CertificateError
                            || getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorExpiredDate
                            || getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorNameMismatch
                            || getInfoData.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                        {
                            break;
                        }

                        if (CheckCancel() || _isProgressCanceled)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        "workProgressDialog_DoWork ★キャンセルの為終了");
                            result = EquipmentCatalogSetting.ResultType.Cancel;
                            return null;
                        }
                    }
                    Thread.Sleep(_retryWaitTime);
                }
            }

            // Since every pass assigns getInfoData, this throws only when the loops ran no passes
            // at all.
            if (getInfoData == null)
            {
                throw new ArgumentNullException("getInfoData");
            }

            // Progress is reported only when not saving, and a cancel flag raised meanwhile is
            // honored right after. Each stage adds _checkRecoderPersentage to its base value, so
            // with an offset of 0 the steps are 10, 20, 40, 50 and 60, followed by the absolute 90
            // and 100.
            if (!_isSave)
            {
                _bw.ReportProgress(10 + _checkRecoderPersentage);
                if (_isProgressCanceled)
                {
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
            }

            // CheckResult decides whether the final GetInfo answer lets setup continue and fills
            // result when it does not. A failure returns null before any further request is sent.
            if (!CheckResult(getInfoData.Result, ref result))
            {
                APLog.Print(nameof(EquipmentCatalogSetting),
                            APLog.LogLevel.DEBUG,
                            string.Format("workProgressDialog_DoWork ★GetInfo取得失敗の為終了. Result:{0}",
                                          getInfoData.Result));

                return null;
            }

            // When CheckCatalogName rejects the item, only standalone cameras get a second chance
            // through capability data. Every other hardware type returns null with whatever result
            // CheckCatalogName wrote.
            if (!_eqCatalogSetteing.CheckCatalogName(getInfoData.Item, ref result))
            {
                if (equipmentType != EquipmentHardwareType.Camera)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★独立カメラ登録以外の為Capability情報を取得せず終了");
                    return null;
                }

                // Names with one of the three fixed prefixes pass directly. Any other name must
                // start with an entry from ProductTypeCollection, loaded near the top; otherwise
                // no capability is fetched and null is returned.
                if (!getInfoData.Item.DispCatalogName.StartsWith("DG-")
                    && !getInfoData.Item.DispCatalogName.StartsWith("WV-")
                    && !getInfoData.Item.DispCatalogName.StartsWith("BB-"))
                {
                    var isProduct = false;
                    foreach (var type in ProductType.Instance.ProductTypeCollection())
                    {
                        if (getInfoData.Item.DispCatalogName.StartsWith(type))
                        {
                            isProduct = true;
                            break;
                        }
                    }

                    if (!isProduct)
                    {
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    "workProgressDialog_DoWork ★DG,WV品番でない為Capability情報を取得せず終了");
                        return null;
                    }
                }

                // Cameras unknown to CameraSettingManager are asked for RecCapability data. On Ok
                // the data is stored temporarily, and BaseCatalogName is read back from
                // RecCapabilityInfoManager right after AddTemp. The IsRecCapabilityName test just
                // below reads that BaseCatalogName.
                if (!CameraSettingManager.Instance.ContainsCamera(getInfoData.Item.DispCatalogName))
                {
                    //RecCapability取得
                    var response = RecCapabilityCgiSender.Instance.Send(httpConnection);
                    if(response != null && response.Result == RecCapabilityCgiResult.Ok)
                    {
                        RecCapabilityInfoManager.Instance.AddTemp(getInfoData.Item.DispCatalogName, getInfoData.Item.Version, response.Data);
                        getInfoData.Item.BaseCatalogName = RecCapabilityInfoManager.Instance.GetRecCapabilityName();
                    }
                }


                // Capability data already held locally is validated instead of fetched, but only
                // when the model is not an RS485 camera, not a special display name, not a
                // RecCapability name and does not contain the fixed substring. The
                // null-conditional compare is false for a null DispCatalogName, which sends such
                // an item to the fetch branch.
                if (CapabilityInfoCommon.ExistCapabilityInfo(getInfoData.Item.DispCatalogName, getInfoData.Item.Version)
                    && !_eqCatalogSetteing.checkRS485Camera(getInfoData.Item.DispCatalogName)
                    && !CapabilityInfoManager.Instance.CheckSpecialDispCatalogName(getInfoData.Item.DispCatalogName)
                    && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(getInfoData.Item.BaseCatalogName)
                    && getInfoData.Item?.DispCatalogName?.Contains("U61300") == false)
                {
                    //U61300(H265)カメラは、Capabilityの内容に依存するカメラの形式を取得しないフラグが無いので、判定を比較で行う。

                    if (!CapabilityInfoCommon.CheckCamera(getInfoData.Item.DispCatalogName,
                                                          getInfoData.Item.Version))
                    {
                        // The stored data must describe a camera, then pass the default pan-tilt
                        // check, then the default compression check. Each failure returns null and
                        // leaves result as CheckCatalogName wrote it.
                        APLog.Print(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                        return null;
                    }
                    else
                    {
                        if (!CapabilityInfoCommon.CheckDefaultPanTiltType(getInfoData.Item.DispCatalogName,
                                                                          getInfoData.Item.Version))
                        {
                            //フォーマット異常
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        "workProgressDialog_DoWork ★Capability情報フォーマット異常(パンチルトタイプ)の為終了");
                            return null;
                        }
                        else
                        {
                            if (!CapabilityInfoCommon.CheckDefaultCompressType(getInfoData.Item.DispCatalogName,
                                                                               getInfoData.Item.Version))
                            {
                                //フォーマット異常
                                APLog.Print(nameof(EquipmentCatalogSetting),
                                            APLog.LogLevel.DEBUG,
                                            "workProgressDialog_DoWork ★Capability情報フォーマット異常(圧縮方式)の為終了");
                                return null;
                            }
                        }
                    }
                }
                else
                {
                    // The 5M fisheye and older garsaVik models skip the capability request and keep
                    // whatever local data exists.
                    if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(getInfoData.Item.DispCatalogName))
                    {
                        APLog.PrintEx("※※※", APLog.LogLevel.DEBUG,"5M全方位カメラ用暫定処理");
                    }
                    else if (DeviceSettingCommon.IsI_PRO_Old(getInfoData?.Item?.DispCatalogName))
                    {
                        APLog.PrintEx(nameof(EquipmentCatalogSetting),
                                    APLog.LogLevel.DEBUG,
                                    "過去機種カメラの為、Capabilityを取得しない");
                    }
                    else
                    {
                        //Capability情報吸い上げ
                        var response = CapabilityCgiSender.Instance.Send(httpConnection);
                        // A missing or non-Ok Capability response ends setup. An Ok response is
                        // validated on its ConvertedData with the same three checks as the local
                        // path, each failure returning null.
                        if (response == null || response.Result != CapabilityCgiResult.Ok)
                        {
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        "workProgressDialog_DoWork ★Capability情報取得失敗の為終了");
                            return null;
                        }
                        else
                        {
                            if (!CapabilityInfoCommon.CheckCamera(response.ConvertedData))
                            {
                                APLog.Print(nameof(EquipmentCatalogSetting),
                                            APLog.LogLevel.DEBUG,
                                            "workProgressDialog_DoWork ★Capability情報がカメラ以外の為終了");
                                return null;
                            }
                            else
                            {
                                if (!CapabilityInfoCommon.CheckDefaultPanTiltType(response.ConvertedData))
                                {
                                    //フォーマット異常
                                    APLog.Print(nameof(EquipmentCatalogSetting),
                                                APLog.LogLevel.DEBUG,
                                                "workProgressDialog_DoWork ★Capability情報フォーマット異常(パンチルトタイプ)の為終了");
                                    return null;
                                }
                                else
                                {
                                    if (!CapabilityInfoCommon.CheckDefaultCompressType(response.ConvertedData))
                                    {
                                        //フォーマット異常
                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.DEBUG,
                                                    "workProgressDialog_DoWork ★Capability情報フォーマット異常(圧縮方式)の為終了");
                                        return null;
                                    }
                                }
                            }
                        }

                        // The RS485 suffix is appended before AddTemp, so the temporary capability
                        // entry is stored under the suffixed name. The classification checks just
                        // below then look up that same suffixed name.
                        if (_eqCatalogSetteing.checkRS485Camera(getInfoData.Item.DispCatalogName) && response.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                        {
                            getInfoData.Item.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                        }

                        // AddTemp makes the fetched capability visible to the CapabilityInfoCommon
                        // checks that classify the camera next.
                        CapabilityInfoManager.Instance.AddTemp(getInfoData.Item.DispCatalogName,
                                                               getInfoData.Item.Version,
                                                               response.Data);
                    }
                }

                // The first match wins, in this order: fisheye, multisensor, radar, 4K2K, H265,
                // then the generic capability camera. The CatalogName chosen here is the key that
                // the component lookup below matches against, so reordering these tests changes
                // which component is built.
                if (CapabilityInfoCommon.CheckFishEyeFunction(getInfoData.Item.DispCatalogName,
                                                              getInfoData.Item.Version))
                {
                    getInfoData.Item.CatalogName = "IND_FISHEYE_CAMERA";
                }
                else if (MultiSensorCameraCommon.IsMultiSensorCamera(getInfoData.Item.DispCatalogName))
                {
                    getInfoData.Item.CatalogName = "IND_MULTISENSOR_CAMERA";
                }
                else if (RadarCommon.IsMillimeterWaveRadar(getInfoData.Item.DispCatalogName))
                {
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

            if (!_isSave)
            {
                _bw.ReportProgress(20 + _checkRecoderPersentage);
                if (_isProgressCanceled)
                {
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
            }

            // Candidates come from the hardware name chosen by the switch near the top. The first
            // one whose CatalogName matches and that offers a "CatalogInfo" command is
            // instantiated and used for all remaining queries.
            var listCatalogComponents = EquipmentManager.Instance.FindEquipmentTypeCollection(hardwareName);
            ICatalogInfo catalogInfoComponent = null;
            for (int i = 0; i < listCatalogComponents.Count; i++)
            {
                if (listCatalogComponents[i].CatalogName == getInfoData.Item.CatalogName
                    && listCatalogComponents[i].ContainsTypeCommandName("CatalogInfo"))
                {
                    catalogInfoComponent = (ICatalogInfo)listCatalogComponents[i].NewTypeCommand("CatalogInfo");
                    break;
                }
            }

            // No matching component means the device cannot be queried further, so setup ends with
            // NotSupport.
            if (catalogInfoComponent == null)
            {
                APLog.Print(nameof(EquipmentCatalogSetting),
                            APLog.LogLevel.DEBUG,
                            "workProgressDialog_DoWork ★CatalogInfoComponent生成できない為終了");
                result = EquipmentCatalogSetting.ResultType.NotSupport;
                return null;
            }

            // irvSupport is recomputed in each HDR attempt but can only turn true. Once set, it is
            // also passed to the network-mic query.
            var irvSupport = false;
            HdrInfoData hdrInfo = null;
            // Ok, UnknownVersion, NotFound and InvalidData end retrying and are left to
            // CheckResult. The four certificate results also stop retrying, but first copy the
            // matching DeviceStatus onto param. Any other result is retried after the wait.
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.DEBUG, "HdrInfo ループ:" + i);
                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                if(getInfoData != null )
                {
                    // Item?. short-circuits the whole chain, so a null Item gives a null count
                    // that compares false. Otherwise any ExtFunctions entry ending with the fixed
                    // suffix enables irvSupport.
                    if(getInfoData.Item?.ExtFunctions.Where(item => item.EndsWith("FUNCTION_20200601-SEC"))
                                .Count()
                                 > 0)
                    {
                        irvSupport = true;
                    }
                }
                // The HDR query receives the three identified names, the secure info, the camera
                // name, irvSupport and the MAC address, so it depends on the classification done
                // above.
                hdrInfo = catalogInfoComponent.GetHdrInfo(httpConnection,
                                                          getInfoData.Item.DispCatalogName,
                                                          getInfoData.Item.BaseCatalogName,
                                                          getInfoData.Item.CatalogName,
                                                          getSecureInfoData,
                                                          param.CameraName,
                                                          irvSupport,
                                                          getInfoData.Item.MacAddress);

                if (hdrInfo.Result == CatalogInfoCallCgiResult.Ok 
                    || hdrInfo.Result == CatalogInfoCallCgiResult.UnknownVersion 
                    || hdrInfo.Result == CatalogInfoCallCgiResult.NotFound
                    || hdrInfo.Result == CatalogInfoCallCgiResult.InvalidData)
                {
                    break;
                }
                else if (hdrInfo.Result == CatalogInfoCallCgiResult.CertificateError)
                {
                    param.DeviceStatus = DeviceStatus.CertificateErr;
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
                else if (hdrInfo.Result == CatalogInfoCallCgiResult.CertificateErrorHttpsConnectionRefused)
                {
                    param.DeviceStatus = DeviceStatus.CertificateErrorHttpsConnectionRefused;
                    break;
                }

                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                Thread.Sleep(_retryWaitTime);
            }
            // hdrInfo is null only if the loop made no attempts.
            if (hdrInfo == null)
            {
                throw new ArgumentNullException("hdrInfo");
            }

            // CheckResult decides whether the last HDR answer allows setup to continue. When it
            // does not, a certificate status copied onto param in the loop stays there for the
            // caller.
            if (!CheckResult(hdrInfo.Result, ref result))
            {
                APLog.Print(nameof(EquipmentCatalogSetting),
                            APLog.LogLevel.DEBUG,
                            "workProgressDialog_DoWork ★HdrInfo取得失敗の為終了");
                return null;
            }

            if (!_isSave)
            {
                _bw.ReportProgress(40 + _checkRecoderPersentage);
                if (_isProgressCanceled)
                {
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
            }

            // Summer-time info is retried until Ok; every other answer is retried until the
            // attempts run out, then judged by CheckResult.
            SummerInfoData summerInfo = null;
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.DEBUG, "SummerInfo ループ:" + i);
                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                summerInfo = catalogInfoComponent.GetSummerInfo(httpConnection);
                if (summerInfo.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }

                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                Thread.Sleep(_retryWaitTime);
            }
            if (summerInfo == null)
            {
                throw new ArgumentNullException("summerInfo");
            }

            if (!CheckResult(summerInfo.Result, ref result))
            {
                APLog.Print(nameof(EquipmentCatalogSetting),
                            APLog.LogLevel.DEBUG,
                            "workProgressDialog_DoWork ★サマータイム情報取得失敗の為終了");
                return null;
            }

            if (!_isSave)
            {
                _bw.ReportProgress(50 + _checkRecoderPersentage);
                if (_isProgressCanceled)
                {
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
            }




            // Terminal info follows the same retry-until-Ok pattern. Its two item lists, the
            // normal one and ItemsOver64, both go into the final info.
            TerminalInfoData terminalInfo = null;
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.DEBUG, "terminalInfo ループ:" + i);
                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                terminalInfo = catalogInfoComponent.GetTerminalInfo(httpConnection);
                if (terminalInfo.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }

                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                Thread.Sleep(_retryWaitTime);
            }
            if (terminalInfo == null)
            {
                throw new ArgumentNullException("terminalInfo");
            }

            if (!CheckResult(terminalInfo.Result, ref result))
            {
                APLog.Print(nameof(EquipmentCatalogSetting),
                            APLog.LogLevel.DEBUG,
                            "workProgressDialog_DoWork ★端子アラーム情報取得失敗の為終了");
                return null;
            }

            // Failover data is fetched once through GetFailOverInfoData, with no retry loop or
            // result check here, and is passed unchanged into the final info.
            FailOverInfoData failOverInfo = GetFailOverInfoData(getInfoData, catalogInfoComponent, httpConnection);

            // Node info is retried until Ok. After the loop only null is tested, so its final
            // Result travels inside svrInfo into the built info without a CheckResult call.
            ServerNodeInfoData svrInfo = null;
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.DEBUG, "svrInfo ループ:" + i);
                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                svrInfo = catalogInfoComponent.GetNodeInfo(httpConnection);
                if (svrInfo.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }

                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                Thread.Sleep(_retryWaitTime);
            }
            if (svrInfo == null)
            {
                throw new ArgumentNullException("svrInfo");
            }

            // The network-mic query reuses the secure info, irvSupport and the MAC address from
            // identification. Like node info, it gets only a null check after its retries.
            NetworkMicInfoData networkMicInfo = null;
            for (int i = 0; i < 1 + _retryCount; i++)
            {
                APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.DEBUG, "networkMicInfo ループ:" + i);

                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                networkMicInfo = catalogInfoComponent.GetNetworkMicInfo(httpConnection,
                                                                        getSecureInfoData,
                                                                        irvSupport,
                                                                        getInfoData.Item.MacAddress);

                if (networkMicInfo.Result == CatalogInfoCallCgiResult.Ok)
                {
                    break;
                }

                if (CheckCancel() || _isProgressCanceled)
                {
                    APLog.Print(nameof(EquipmentCatalogSetting),
                                APLog.LogLevel.DEBUG,
                                "workProgressDialog_DoWork ★キャンセルの為終了");
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }

                Thread.Sleep(_retryWaitTime);
            }
            if (networkMicInfo == null)
            {
                throw new ArgumentNullException("networkMicInfo");
            }

            if (!_isSave)
            {
                _bw.ReportProgress(60 + _checkRecoderPersentage);
                if (_isProgressCanceled)
                {
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
            }

            // Only recorders get per-channel work. UpdateType walks the channels in every case.
            // Other edit types walk them only when the stored DispCatalogName equals the one just
            // identified.
            if (equipmentType == EquipmentHardwareType.Recorder)
            {
                // DBに既に情報がある場合は追加処理
                if (editType == EquipmentCatalogSetting.EditType.UpdateType)
                {
                    status = null;

                    // Connection status is fetched only for the two fixed catalog names and the
                    // three NxSeriesCommon families. For other recorders status stays null, so
                    // every connected-channel test below is false and no per-camera request is
                    // sent.
                    if (getInfoData.Item.CatalogName == "ND400" ||
                        getInfoData.Item.CatalogName == "NV200" ||
                        NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                        NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                        NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                    {
                        status = RecorderConnectionStatusCgiSender.Instance.Send(httpConnection);
                    }

                    //カメラが接続されているかを判断するには以下の情報をレコーダから取得しなければならない。
                    int no = 0;
                    // Each HDR item stands for one recorder channel. The counter no exists only to
                    // number the log lines.
                    foreach (var item in hdrInfo.Items)
                    {
                        //キャンセルチェック
                        if (CheckCancel() || _isProgressCanceled)
                        {
                            // Cancel is polled once per channel, so a recorder with many channels
                            // stops between cameras rather than partway through one camera's
                            // requests.
                            APLog.Print(nameof(EquipmentCatalogSetting),
                                        APLog.LogLevel.DEBUG,
                                        "workProgressDialog_DoWork ★キャンセルの為終了");
                            result = EquipmentCatalogSetting.ResultType.Cancel;
                            return null;
                        }

                        no++;

                        APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.WARN,
                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} Start",
                                                  no,item.Channel));


                        // Only channels the recorder reports as "other" are examined; any other
                        // CatalogName is kept as the recorder gave it.
                        if (item.CatalogName.Equals("other"))
                        {
                            // A display name with one of the listed prefixes, or a BaseCatalogName
                            // that RecCapabilityInfoManager recognizes, is promoted to
                            // CAPABILITY_CAMERA before any request. The checks below can demote it
                            // back to "other".
                            if (item.DispCatalogName.StartsWith("DG-")
                                || item.DispCatalogName.StartsWith("WV-")
                                || item.DispCatalogName.StartsWith("BB-")
                                || item.DispCatalogName.StartsWith("**-")
                                || item.DispCatalogName.StartsWith("garsaVik")
                                || item.DispCatalogName.StartsWith("*")
                                || RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.BaseCatalogName)
                                )
                            {
                                item.CatalogName = "CAPABILITY_CAMERA";

                                //レコーダー配下カメラのCapability情報取得有り設定実施済みならばCapability情報の取得をする。
                                if (_defaultGetTarget == EquipmentCatalogSetting.GetTarget.Camera)
                                {
                                    APLog.Print(nameof(EquipmentCatalogSetting),
                                                APLog.LogLevel.WARN,
                                                string.Format("workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラのCapability情報取得開始",
                                                                no, item.Channel));

                                    // cgiWaitFlg becomes false only when a Capability fetch fails
                                    // or is skipped for an unconnected channel. Paths that never
                                    // reach the fetch, such as the Security, fisheye and old-model
                                    // cases, leave it true.
                                    bool cgiWaitFlg = true;
                                    // The direct connection uses the channel's own address, port,
                                    // credentials and SSL flag, bypasses the proxy, and takes only
                                    // the authentication type from param.
                                    HttpConnection httpConnection2 = new HttpConnection(
                                        item.IPAddress,
                                        item.Port,
                                        null,
                                        0,
                                        false,
                                        item.UserId,
                                        item.Password,
                                        item.Ssl,
                                        (HttpConnection.AuthenticationType)param.Authentication);

                                    // With hdrInfo.Security set, no Capability request or local
                                    // check is made. Only the RecCapability step below may still
                                    // use httpConnection2.
                                    if (hdrInfo.Security)
                                    {
                                        APLog.PrintEx(nameof(EquipmentCatalogSetting),
                                                      APLog.LogLevel.DEBUG,
                                                      "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                    }
                                    else
                                    {

                                        // Runs the same local-data test as the standalone camera,
                                        // but by name alone. A failed camera check only demotes
                                        // the channel to "other"; it does not end setup.
                                        if (CapabilityInfoCommon.ExistCapabilityInfo(item.DispCatalogName)
                                            && !_eqCatalogSetteing.checkRS485Camera(item.DispCatalogName)
                                            && !_eqCatalogSetteing.CheckSpecialDispCatalogName(item, httpConnection2)
                                            && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.BaseCatalogName)
                                            && item?.DispCatalogName?.Contains("U61300") == false)
                                            //↑U61300(H265)カメラは、Capabilityの内容に依存するカメラの形式を取得しないフラグが無いので、判定を比較で行う。
                                        {
                                            if (!CapabilityInfoCommon.CheckCamera(item.DispCatalogName, item.Version))
                                            {
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                            APLog.LogLevel.WARN,
                                                            string.Format(
                                                                "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了",
                                                                no, item.Channel));
                                                item.CatalogName = "other";
                                            }
                                        }
                                        else
                                        {
                                            // The fisheye and old-model cases only log. cgiWaitFlg
                                            // stays true, so a connected channel still gets its
                                            // RecCapability request.
                                            if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(item.DispCatalogName))
                                            {
                                                APLog.PrintEx("※※※", APLog.LogLevel.DEBUG, "5M全方位カメラ用暫定処理");
                                            }
                                            else if (DeviceSettingCommon.IsI_PRO_Old(item?.DispCatalogName))
                                            {
                                                APLog.PrintEx(nameof(EquipmentCatalogSetting),
                                                            APLog.LogLevel.DEBUG,
                                                            "過去機種カメラの為、Capabilityを取得しない");
                                            }
                                            else
                                            {
                                                CapabilityInfoItem response =null;

                                                // A channel counts as connected only when status has
                                                // its number as a key with the value 1. For example,
                                                // channel 3 mapped to 0, or not present, sends
                                                // nothing and only logs.
                                                if(status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                                   && status?.CamConnectChannel[(int)item.Channel] == 1)
                                                {
                                                    //Capability情報吸い上げ
                                                    response = CapabilityCgiSender.Instance.Send(httpConnection2);
                                                }
                                                else
                                                {
                                                    APLog.Print(nameof(EquipmentCatalogSetting),
                                                                APLog.LogLevel.VERBOSE,
                                                                string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                                }
                                                // An Ok response must describe a camera, or the
                                                // channel is demoted. Pan-tilt and compression must
                                                // both pass before the data is stored with AddTemp
                                                // under the possibly RS485-suffixed name. Failing
                                                // those two stores nothing but keeps
                                                // CAPABILITY_CAMERA.
                                                if (response != null && response.Result == CapabilityCgiResult.Ok)
                                                {
                                                    if (!CapabilityInfoCommon.CheckCamera(response.ConvertedData))
                                                    {
                                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                                    APLog.LogLevel.WARN,
                                                                    string.Format(
                                                                        "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了",
                                                                        no, item.Channel));
                                                        item.CatalogName = "other";
                                                    }
                                                    else
                                                    {
                                                        if (CapabilityInfoCommon.CheckDefaultPanTiltType(response.ConvertedData)
                                                            && CapabilityInfoCommon.CheckDefaultCompressType(response.ConvertedData))
                                                        {
                                                            if (_eqCatalogSetteing.checkRS485Camera(item.DispCatalogName) && response.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                                                            {
                                                                item.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                                                            }
                                                            CapabilityInfoManager.Instance.AddTemp(item.DispCatalogName,
                                                                                                   item.Version,
                                                                                                   response.Data);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A missing or failed response, including the
                                                    // unconnected case, blocks the RecCapability request
                                                    // below.
                                                    cgiWaitFlg = false;
                                                }
                                            }
                                        }
                                    }
                                    // RecCapability is read straight from the camera only when
                                    // nothing above failed and the channel is connected.
                                    if (cgiWaitFlg
                                        && status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                        && status?.CamConnectChannel[(int)item.Channel] == 1)
                                    {
                                        //レコーダー配下カメラのRecCapability情報取得
                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.WARN,
                                                    string.Format(
                                                        "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(カメラ直接)のRecCapability情報取得開始",
                                                        no, item.Channel));

                                        GetRecCapabilityFromCamera(item.DispCatalogName, item.BaseCatalogName, item.Version, httpConnection2);
                                    }
                                    else
                                    {
                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                            APLog.LogLevel.VERBOSE,
                                            string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                    }
                                }
                                else
                                {
                                    // In the recorder-mediated path, the capability is requested
                                    // through the recorder, using its address, proxy settings and
                                    // encoded password. RecCapability follows only when
                                    // GetCapabilityFromRecorder returns true.
                                    if (status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                        && status?.CamConnectChannel[(int)item.Channel] == 1)
                                    {
                                        //レコーダー配下カメラのCapability情報取得
                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.WARN,
                                                    string.Format(
                                                        "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のCapability情報取得開始",
                                                        no, item.Channel));

                                        if (GetCapabilityFromRecorder(item,
                                            param,
                                            getInfoData,
                                            _proxyHostName,
                                            _proxyPort,
                                            proxyFlg,
                                            ipAddress,
                                            httpPort,
                                            userId,
                                            password))
                                        {
                                            //レコーダー配下カメラのRecCapability情報取得
                                            APLog.Print(nameof(EquipmentCatalogSetting),
                                                        APLog.LogLevel.WARN,
                                                        string.Format("workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のRecCapability情報取得開始",
                                                                      no, item.Channel));
                                            GetRecCapabilityFromRecorder(item,
                                                param,
                                                getInfoData,
                                                _proxyHostName,
                                                _proxyPort,
                                                proxyFlg,
                                                ipAddress,
                                                httpPort,
                                                userId,
                                                password);
                                        }
                                    }
                                    else
                                    {
                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                            APLog.LogLevel.VERBOSE,
                                            string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                    }

                                }

                                // For the same recorder families, the catalog name is refined
                                // through DecideCatalogName, first by DispCatalogName and then by
                                // BaseCatalogName. If neither call succeeds, the name set above is
                                // kept.
                                if (getInfoData.Item.CatalogName == "ND400"
                                    || getInfoData.Item.CatalogName  == "NV200"
                                    || NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName)
                                    || NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName)
                                    || NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                                {
                                    // catalogName is seeded with the current name and passed by
                                    // ref. It is copied to the item only when a call returns true.
                                    string catalogName = item.CatalogName;
                                    if (DecideCatalogName(item.DispCatalogName, item.Version, ref catalogName))
                                    {
                                        item.CatalogName = catalogName;
                                    }
                                    else if(DecideCatalogName(item.BaseCatalogName, item.Version, ref catalogName))
                                    {
                                        item.CatalogName = catalogName;
                                        APLog.PrintEx("Setting", APLog.LogLevel.VERBOSE, "★BaseCatalogNameで決定");
                                    }
                                }
                            }
                        }


                        APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.WARN,
                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} End",
                                                  no, item.Channel));
                    }
                }
                else
                {
                    // Non-update edits reuse channel details from dbEquipmentInfo, but only when
                    // the stored recorder model matches the one just identified. A different model
                    // skips all channel work and leaves status null.
                    if (beforeEquipmentInfo.DispCatalogName.Equals(getInfoData.Item.DispCatalogName))
                    {
                        status = null;

                        if (getInfoData.Item.CatalogName == "ND400" ||
                            getInfoData.Item.CatalogName == "NV200" ||
                            NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                            NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                            NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                        {
                            // Same condition as in the update path: without this status, every
                            // channel below counts as unconnected.
                            status = RecorderConnectionStatusCgiSender.Instance.Send(httpConnection);
                        }

                        //カメラが接続されているかを判断するには以下の情報をレコーダから取得しなければならない。
                        int no = 0;
                        foreach (var item in hdrInfo.Items)
                        {
                            //キャンセルチェック
                            if (CheckCancel() || _isProgressCanceled)
                            {
                                APLog.Print(nameof(EquipmentCatalogSetting),
                                            APLog.LogLevel.DEBUG,
                                            "workProgressDialog_DoWork ★キャンセルの為終了");
                                result = EquipmentCatalogSetting.ResultType.Cancel;
                                return null;
                            }

                            no++;

                            APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.WARN,
                                        string.Format("workProgressDialog_DoWork Count={0}, Ch={1} Start",
                                                      no, item.Channel));

                            // Only "other" channels are examined, exactly as in the update path.
                            if (item.CatalogName.Equals("other"))
                            {
                                if (item.DispCatalogName.StartsWith("DG-")
                                    || item.DispCatalogName.StartsWith("WV-")
                                    || item.DispCatalogName.StartsWith("BB-")
                                    || item.DispCatalogName.StartsWith("**-")
                                    || item.DispCatalogName.StartsWith("garsaVik")
                                    || item.DispCatalogName.StartsWith("*")
                                    || RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.BaseCatalogName)
                                    )
                                {
                                    item.CatalogName = "CAPABILITY_CAMERA";

                                    // A channel counts as previously configured only when the
                                    // stored camera list has its number with the same IP address
                                    // and DispCatalogName. For example, a camera moved to a new IP
                                    // on the same channel falls to the default-target branch.
                                    if (beforeEquipmentInfo.CameraList.ContainsKey((int)item.Channel)
                                        && beforeEquipmentInfo.CameraList[(int)item.Channel].IPAddress.Equals(item.IPAddress)
                                        && beforeEquipmentInfo.CameraList[(int)item.Channel].DispCatalogName.Equals(item.DispCatalogName))
                                    {
                                        // Stored credentials are copied onto the item, re-encoded,
                                        // before httpConnection2 is built, so the direct
                                        // connection logs in with them.
                                        if (hdrInfo.Security)
                                        {
                                            item.UserId = beforeEquipmentInfo.CameraList[(int)item.Channel].CameraLogId;
                                            item.Password =
                                                SecureStringConverter.Encode(beforeEquipmentInfo.CameraList[(int)item.Channel].CameraLogPass);
                                        }

                                        //レコーダー配下カメラのCapability情報取得有り設定実施済みならばCapability情報の取得をする。
                                        if (beforeEquipmentInfo.CameraList[(int)item.Channel].GetTarget == 2)
                                        {
                                            // A stored GetTarget of 2 selects the camera-direct
                                            // path for this channel, overriding _defaultGetTarget.
                                            // Any other stored value uses the recorder-mediated
                                            // path.
                                            APLog.Print(nameof(EquipmentCatalogSetting),
                                                        APLog.LogLevel.WARN,
                                                        string.Format(
                                                            "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラのCapability情報取得開始",
                                                            no, item.Channel));

                                            bool cgiWaitFlg = true;
                                            // Built after the credential copy above, so a Security
                                            // recorder's channel connects with the stored camera
                                            // login.
                                            HttpConnection httpConnection2 = new HttpConnection(
                                                item.IPAddress,
                                                item.Port,
                                                null,
                                                0,
                                                false,
                                                item.UserId,
                                                item.Password,
                                                item.Ssl,
                                                (HttpConnection.AuthenticationType)param.Authentication);

                                            // The Capability step is skipped under Security. The
                                            // stored credentials then serve only the RecCapability
                                            // request below.
                                            if (hdrInfo.Security)
                                            {
                                                APLog.PrintEx(nameof(EquipmentCatalogSetting),
                                                              APLog.LogLevel.DEBUG,
                                                              "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                            }
                                            else
                                            {

                                                // Same local-data test and demotion rule as in the
                                                // update path.
                                                if (CapabilityInfoCommon.ExistCapabilityInfo(item.DispCatalogName)
                                                    && !_eqCatalogSetteing.checkRS485Camera(item.DispCatalogName)
                                                    && !_eqCatalogSetteing.CheckSpecialDispCatalogName(item, httpConnection2)
                                                    && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.BaseCatalogName)
                                                    && item?.DispCatalogName?.Contains("U61300") == false)
                                                //↑U61300(H265)カメラは、Capabilityの内容に依存するカメラの形式を取得しないフラグが無いので、判定を比較で行う。
                                                {
                                                    if (!CapabilityInfoCommon.CheckCamera(item.DispCatalogName, item.Version))
                                                    {
                                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                                    APLog.LogLevel.WARN,
                                                                    string.Format(
                                                                        "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了",
                                                                        no, item.Channel));
                                                        item.CatalogName = "other";
                                                    }
                                                }
                                                else
                                                {
                                                    if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(item.DispCatalogName))
                                                    {
                                                        APLog.PrintEx("※※※", APLog.LogLevel.DEBUG, "5M全方位カメラ用暫定処理");
                                                    }
                                                    else if (DeviceSettingCommon.IsI_PRO_Old(item?.DispCatalogName))
                                                    {
                                                        APLog.PrintEx(nameof(EquipmentCatalogSetting),
                                                                    APLog.LogLevel.DEBUG,
                                                                    "過去機種カメラの為、Capabilityを取得しない");
                                                    }
                                                    else
                                                    {
                                                        CapabilityInfoItem response = null;
                                                        // Only a connected channel is asked for Capability
                                                        // data. An unconnected one leaves response null,
                                                        // which clears cgiWaitFlg below.
                                                        if(status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                                           && status?.CamConnectChannel[(int)item.Channel] == 1)
                                                        {
                                                            //Capability情報吸い上げ
                                                            response = CapabilityCgiSender.Instance.Send(httpConnection2);
                                                        }
                                                        else
                                                        {
                                                            APLog.Print(nameof(EquipmentCatalogSetting),
                                                                APLog.LogLevel.VERBOSE,
                                                                string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                                        }

                                                        // Same validation and storage sequence as in the
                                                        // update path: camera check, then pan-tilt and
                                                        // compression, then the optional RS485 suffix, then
                                                        // AddTemp.
                                                        if (response != null && response.Result == CapabilityCgiResult.Ok)
                                                        {
                                                            if (!CapabilityInfoCommon.CheckCamera(response.ConvertedData))
                                                            {
                                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                                            APLog.LogLevel.WARN,
                                                                            string.Format(
                                                                                "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了"
                                                                                ,
                                                                                no, item.Channel));
                                                                item.CatalogName = "other";
                                                            }
                                                            else
                                                            {
                                                                if (CapabilityInfoCommon.CheckDefaultPanTiltType(response.ConvertedData)
                                                                    && CapabilityInfoCommon.CheckDefaultCompressType(response.ConvertedData))
                                                                {
                                                                    if (_eqCatalogSetteing.checkRS485Camera(item.DispCatalogName) && response.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                                                                    {
                                                                        item.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                                                                    }
                                                                    CapabilityInfoManager.Instance.AddTemp(item.DispCatalogName,
                                                                                                           item.Version,
                                                                                                           response.Data);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A failed or skipped fetch blocks the direct
                                                            // RecCapability request.
                                                            cgiWaitFlg = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // Direct RecCapability needs both an unblocked flag
                                            // and a connected channel.
                                            if (cgiWaitFlg
                                                && status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                                && status?.CamConnectChannel[(int)item.Channel] == 1)
                                            {
                                                //レコーダー配下カメラのRecCapability情報取得
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                            APLog.LogLevel.WARN,
                                                            string.Format(
                                                                "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(カメラ直接)のRecCapability情報取得開始",
                                                                no, item.Channel));

                                                GetRecCapabilityFromCamera(item.DispCatalogName, item.BaseCatalogName, item.Version, httpConnection2);
                                            }
                                            else
                                            {
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.VERBOSE,
                                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                            }
                                        }
                                        else
                                        {
                                            // The recorder-mediated path for a stored channel. It
                                            // fetches Capability only for connected channels and
                                            // RecCapability only after Capability succeeds.
                                            if (status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                                && status?.CamConnectChannel[(int)item.Channel] == 1)
                                            {
                                                //レコーダー配下カメラのCapability情報取得
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                            APLog.LogLevel.WARN,
                                                            string.Format(
                                                                "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のCapability情報取得開始",
                                                                no, item.Channel));

                                                if (GetCapabilityFromRecorder(
                                                    item,
                                                    param,
                                                    getInfoData,
                                                    _proxyHostName,
                                                    _proxyPort,
                                                    proxyFlg,
                                                    ipAddress,
                                                    httpPort,
                                                    userId,
                                                    password))
                                                {
                                                    //レコーダー配下カメラのRecCapability情報取得
                                                    APLog.Print(nameof(EquipmentCatalogSetting),
                                                                APLog.LogLevel.WARN,
                                                                string.Format(
                                                                    "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のRecCapability情報取得開始",
                                                                    no, item.Channel));
                                                    GetRecCapabilityFromRecorder(
                                                        item,
                                                        param,
                                                        getInfoData,
                                                        _proxyHostName,
                                                        _proxyPort,
                                                        proxyFlg,
                                                        ipAddress,
                                                        httpPort,
                                                        userId,
                                                        password);
                                                }
                                            }
                                            else
                                            {
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.VERBOSE,
                                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Channels without a matching stored entry fall back to
                                        // _defaultGetTarget, exactly as in the update path.
                                        if (_defaultGetTarget == EquipmentCatalogSetting.GetTarget.Camera)
                                        {
                                            APLog.Print(nameof(EquipmentCatalogSetting),
                                                        APLog.LogLevel.WARN,
                                                        string.Format(
                                                            "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラのCapability情報取得開始",
                                                            no, item.Channel));

                                            bool cgiWaitFlg = true;
                                            // Built from the channel's own HDR data, because no
                                            // stored credentials apply to this channel.
                                            HttpConnection httpConnection2 = new HttpConnection(
                                                item.IPAddress,
                                                item.Port,
                                                null,
                                                0,
                                                false,
                                                item.UserId,
                                                item.Password,
                                                item.Ssl,
                                                (HttpConnection.AuthenticationType)param.Authentication);

                                            // Under Security the Capability step is skipped here
                                            // as well.
                                            if (hdrInfo.Security)
                                            {
                                                APLog.PrintEx(nameof(EquipmentCatalogSetting),
                                                              APLog.LogLevel.DEBUG,
                                                              "ユーザ名パスワード無しレコーダー為、Capabilityを取得しない");
                                            }
                                            else
                                            {

                                                // Same local-data test and demotion rule as the
                                                // other channel paths.
                                                if (CapabilityInfoCommon.ExistCapabilityInfo(item.DispCatalogName)
                                                    && !_eqCatalogSetteing.checkRS485Camera(item.DispCatalogName)
                                                    && !_eqCatalogSetteing.CheckSpecialDispCatalogName(item, httpConnection2)
                                                    && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.BaseCatalogName)
                                                    && item?.DispCatalogName?.Contains("U61300") == false)
                                                //↑U61300(H265)カメラは、Capabilityの内容に依存するカメラの形式を取得しないフラグが無いので、判定を比較で行う。
                                                {
                                                    if (!CapabilityInfoCommon.CheckCamera(item.DispCatalogName,
                                                                                          item.Version))
                                                    {
                                                        APLog.Print(nameof(EquipmentCatalogSetting),
                                                                    APLog.LogLevel.WARN,
                                                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了",
                                                                                  no, item.Channel));
                                                        item.CatalogName = "other";
                                                    }
                                                }
                                                else
                                                {
                                                    if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(item.DispCatalogName))
                                                    {
                                                        APLog.PrintEx("※※※", APLog.LogLevel.DEBUG, "5M全方位カメラ用暫定処理");
                                                    }
                                                    else if (DeviceSettingCommon.IsI_PRO_Old(item?.DispCatalogName))
                                                    {
                                                        APLog.PrintEx(nameof(EquipmentCatalogSetting),
                                                                    APLog.LogLevel.DEBUG,
                                                                    "過去機種カメラの為、Capabilityを取得しない");
                                                    }
                                                    else
                                                    {
                                                        CapabilityInfoItem response = null;
                                                        // Same connected-channel test as the other channel
                                                        // paths; an unconnected channel leaves response
                                                        // null.
                                                        if(status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                                           && status?.CamConnectChannel[(int)item.Channel] == 1)
                                                        {
                                                            //Capability情報吸い上げ
                                                            response = CapabilityCgiSender.Instance.Send(httpConnection2);
                                                        }
                                                        else
                                                        {
                                                            APLog.Print(nameof(EquipmentCatalogSetting),
                                                                APLog.LogLevel.VERBOSE,
                                                                string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                                        }

                                                        // Same validation and temporary storage as the other
                                                        // channel paths.
                                                        if (response != null && response.Result == CapabilityCgiResult.Ok)
                                                        {
                                                            if (!CapabilityInfoCommon.CheckCamera(response.ConvertedData))
                                                            {
                                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                                            APLog.LogLevel.WARN,
                                                                            string.Format(
                                                                                "workProgressDialog_DoWork Count={0}, Ch={1} ★Capability情報がカメラ以外の為終了"
                                                                                ,
                                                                                no, item.Channel));
                                                                item.CatalogName = "other";
                                                            }
                                                            else
                                                            {
                                                                if (CapabilityInfoCommon.CheckDefaultPanTiltType(response.ConvertedData)
                                                                    && CapabilityInfoCommon.CheckDefaultCompressType(response.ConvertedData))
                                                                {
                                                                    if (_eqCatalogSetteing.checkRS485Camera(item.DispCatalogName) && response.Data.Contains(_eqCatalogSetteing.GetRS485CapabilityCondition))
                                                                    {
                                                                        item.DispCatalogName += _eqCatalogSetteing.GetRS485CamCatalogNameSub;
                                                                    }
                                                                    CapabilityInfoManager.Instance.AddTemp(item.DispCatalogName,
                                                                                                           item.Version,
                                                                                                           response.Data);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A failed or skipped fetch blocks the direct
                                                            // RecCapability request.
                                                            cgiWaitFlg = false;
                                                        }
                                                    }
                                                }


                                            }
                                            // Direct RecCapability runs only when the flag is
                                            // still set and the channel is connected.
                                            if (cgiWaitFlg
                                                && status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                                && status?.CamConnectChannel[(int)item.Channel] == 1)
                                            {
                                                //レコーダー配下カメラのRecCapability情報取得
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                            APLog.LogLevel.WARN,
                                                            string.Format(
                                                                "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(カメラ直接)のRecCapability情報取得開始",
                                                                no, item.Channel));

                                                GetRecCapabilityFromCamera(item.DispCatalogName, item.BaseCatalogName, item.Version, httpConnection2);
                                            }
                                            else
                                            {
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.VERBOSE,
                                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                            }

                                        }
                                        else
                                        {
                                            // Recorder-mediated fallback for unmatched channels:
                                            // RecCapability follows only a successful Capability
                                            // fetch through the recorder.
                                            if (status?.CamConnectChannel.ContainsKey((int)item.Channel) == true
                                                && status?.CamConnectChannel[(int)item.Channel] == 1)
                                            {
                                                //レコーダー配下カメラのCapability情報取得
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                            APLog.LogLevel.WARN,
                                                            string.Format(
                                                                "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のCapability情報取得開始",
                                                                no, item.Channel));

                                                if (GetCapabilityFromRecorder(
                                                    item,
                                                    param,
                                                    getInfoData,
                                                    _proxyHostName,
                                                    _proxyPort,
                                                    proxyFlg,
                                                    ipAddress,
                                                    httpPort,
                                                    userId,
                                                    password))
                                                {
                                                    //レコーダー配下カメラのRecCapability情報取得
                                                    APLog.Print(nameof(EquipmentCatalogSetting),
                                                                APLog.LogLevel.WARN,
                                                                string.Format(
                                                                    "workProgressDialog_DoWork Count={0}, Ch={1} レコーダー下カメラ(レコーダー経由)のRecCapability情報取得開始",
                                                                    no, item.Channel));
                                                    GetRecCapabilityFromRecorder(
                                                        item,
                                                        param,
                                                        getInfoData,
                                                        _proxyHostName,
                                                        _proxyPort,
                                                        proxyFlg,
                                                        ipAddress,
                                                        httpPort,
                                                        userId,
                                                        password);
                                                }
                                            }
                                            else
                                            {
                                                APLog.Print(nameof(EquipmentCatalogSetting),
                                                    APLog.LogLevel.VERBOSE,
                                                    string.Format("workProgressDialog_DoWork Count={0}, Ch={1} カメラ未接続のためCGI送信不可", no, item.Channel));
                                            }
                                        }
                                    }

                                    // Refines the catalog name for the listed recorder families,
                                    // with the same display-then-base order as in the update path.
                                    if (getInfoData.Item.CatalogName == "ND400" ||
                                        getInfoData.Item.CatalogName == "NV200" ||
                                        NxSeriesCommon.IsNxSeries(getInfoData.Item.CatalogName) ||
                                        NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName) ||
                                        NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))
                                    {
                                        string catalogName = item.CatalogName;
                                        if (DecideCatalogName(item.DispCatalogName, item.Version, ref catalogName))
                                        {
                                            item.CatalogName = catalogName;
                                        }
                                        else if(DecideCatalogName(item.BaseCatalogName, item.Version, ref catalogName))
                                        {
                                            item.CatalogName = catalogName;
                                            APLog.PrintEx("Setting", APLog.LogLevel.VERBOSE, "★BaseCatalogNameで決定");
                                        }
                                    }
                                }
                            }

                            APLog.Print(nameof(EquipmentCatalogSetting), APLog.LogLevel.WARN,
                                        string.Format("workProgressDialog_DoWork Count={0}, Ch={1} End",
                                                      no, item.Channel));
                        }
                    }
                }
            }

            // A final cancel check after all network work, so a cancel raised during the channel
            // stage still returns null.
            if (CheckCancel() || _isProgressCanceled)
            {
                APLog.Print(nameof(EquipmentCatalogSetting),
                            APLog.LogLevel.DEBUG,
                            "workProgressDialog_DoWork ★キャンセルの為終了");
                result = EquipmentCatalogSetting.ResultType.Cancel;
                return null;
            }

            if (!_isSave)
            {
                // 90 and 100 are absolute values and do not add _checkRecoderPersentage.
                _bw.ReportProgress(90);
                if (_isProgressCanceled)
                {
                    result = EquipmentCatalogSetting.ResultType.Cancel;
                    return null;
                }
            }

            // Combines the identification item, HDR info, summer-time item, both terminal lists,
            // node info, network-mic info and failover data. Every stage has produced its data by
            // this point.
            var info = new EquipmentCatalogInfo(getInfoData.Item,
                                                             hdrInfo,
                                               summerInfo.Item,
                                               terminalInfo.Items,terminalInfo.ItemsOver64,
                                               svrInfo,
                                               networkMicInfo,
                                               failOverInfo);

            if (!_isSave)
            {
                _bw.ReportProgress(100);
            }

            // Success is written only after the info is built. An exception before this point
            // leaves SearchErr, or the status a failed stage set.
            param.DeviceStatus = DeviceStatus.Success;
            result = EquipmentCatalogSetting.ResultType.Ok;
            return info;
        }
    }
}
