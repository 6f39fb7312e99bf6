/*
 * Queries a networked recorder or camera over HTTP(S) for its secure-communication settings, its
 * server certificate validity period and its capability data, and works out an internal catalog
 * name. The secure-setting methods first get a recorder UID and query secure info over SSL, then
 * retry once without SSL if nothing came back. Capability fetches pick their connection target
 * from the parent recorder's series and store results only in the managers' temporary areas. The
 * methods share _result with the rest of the class, and CheckResult maps CGI result codes into it.
 * Proxy settings come from the shared fields _proxyHostName, _proxyPort and _useProxy.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System;
using System.Reflection;
using System.Security;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using static Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class EquipmentCatalogListSetting
    {
        #region  接続先製品のカタログ/HDR情報取得処理
        /// <summary>
        /// セキュア通信設定の取得
        /// </summary>
        void GetSecureSetting(EquipmentSettingDataModel param, ref GetSecureInfoData secureInfoData)
        {
            APLog.Print(MethodInfo.GetCurrentMethod().DeclaringType.Name, APLog.LogLevel.DEBG, MethodInfo.GetCurrentMethod().Name);
            string ipAddress = param.IpAddress;
            int httpPort = param.HttpPort;
            string equipmentType = param.EquipmentType.ToString();
            string userName = param.UserName;
            SecureString password = SecureStringConverter.Encode(param.Password);
            bool proxyFlag = param.ProxyFlag;
            
            //機器のUIDを取得
            string recorderUid = string.Empty;
            // Starting from InvalidArgument means that if the model is not a target recorder, no
            // UID is requested and both secure-info queries below are skipped.
            LogOnResult logOnResult = LogOnResult.InvalidArgument;
            
            ProductType.Instance.Load();                                             //取得処理実行前にリロード

            // The first attempt passes true in the SSL position, which GetExpirationDate fills
            // from param.SslFlag. It always uses Digest authentication, whatever
            // param.Authentication holds.
            HttpConnection httpConn = new HttpConnection(ipAddress, httpPort, _proxyHostName, _proxyPort, _useProxy, userName, password, true, HttpConnection.AuthenticationType.Digest);
            RecorderBinFileComponent component = new RecorderBinFileComponent();
            // Only models that IsTargetRecorder accepts get a UID. For any other model
            // secureInfoData keeps whatever value the caller passed in by ref.
            if (component.IsTargetRecorder(param.ModelName))
            {
                logOnResult = component.GetRecorderUid(httpConn, userName, password, out recorderUid);
            }
            if (logOnResult == LogOnResult.Ok)
            {
                secureInfoData = GetSecureInfoCgiSender.Instance.GetSecureInfo(httpConn, recorderUid);
                // The UID is released right after the query, so each attempt holds it only around
                // its own GetSecureInfo call.
                component.ReleaseRecorderUId(httpConn, recorderUid);
            }

            //httpにしてもう一度試す
            if (secureInfoData == null || secureInfoData.Item == null)
            {
                // The retry runs when the SSL attempt left no data or data without Item, and it
                // uses the same credentials with SSL off. logOnResult still holds the first
                // attempt's value until GetRecorderUid overwrites it.
                HttpConnection httpConnfalse = new HttpConnection(ipAddress, httpPort, _proxyHostName, _proxyPort, _useProxy, userName, password, false, HttpConnection.AuthenticationType.Digest);
                RecorderBinFileComponent componentfalse = new RecorderBinFileComponent();
                if (componentfalse.IsTargetRecorder(param.ModelName))
                {
                    logOnResult = componentfalse.GetRecorderUid(httpConnfalse, userName, password, out recorderUid);
                }
                if (logOnResult == LogOnResult.Ok)
                {
                    secureInfoData = GetSecureInfoCgiSender.Instance.GetSecureInfo(httpConnfalse, recorderUid);
                    componentfalse.ReleaseRecorderUId(httpConnfalse, recorderUid);
                }
            }
            // _result is set to Ok whether or not secure info was obtained, so callers must
            // inspect secureInfoData itself to know if the fetch worked.
            _result = EquipmentCatalogSetting.ResultType.Ok;
        }

        /// <summary>
        /// サーバ証明書有効期限取得
        /// </summary>
        EquipmentCatalogSetting.ResultType GetExpirationDate(EquipmentSettingDataModel param)
        {
            APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "");
            
            // A null param is the only path that returns NG; every other path leaves result as one
            // of the three certificate outcomes set in catch or finally.
            if(param == null)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "nullの為、実行しない");
                return EquipmentCatalogSetting.ResultType.NG;
            }

            ProductType.Instance.Load();                                             //取得処理実行前にリロード

            HttpConnection httpConn = null;
            // result is the return value and is kept apart from _result: _result records whether
            // the request succeeded, while result describes the certificate check.
            EquipmentCatalogSetting.ResultType result = EquipmentCatalogSetting.ResultType.NG;
            try
            {
                httpConn = new HttpConnection(param.IpAddress, 
                                                param.HttpPort, 
                                                _proxyHostName, 
                                                _proxyPort, 
                                                _useProxy,
                                                param.UserName, 
                                                SecureStringConverter.Encode(param.Password), 
                                                param.SslFlag, 
                                                (HttpConnection.AuthenticationType)param.Authentication
                                            );
                // The Top_Page response is not used. The request only makes HttpConnection
                // connect, so that it can record the server certificate's effective and expiration
                // times.
                CgiSender.Instance.CallCgi(httpConn, "Top_Page", CgiSender.GetRandomValue);
                _result = EquipmentCatalogSetting.ResultType.Ok;
            }
            catch (System.Net.WebException ex)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "WebException ex = " + ex.ToString());
                _result = EquipmentCatalogSetting.ResultType.NG;
                // An expired certificate is recognised only when the exception's Data holds
                // "errcode" with the value 2. Any other WebException leaves result for the finally
                // block to decide.
                if (ex?.Data?.Contains("errcode")==true && (int)(ex?.Data["errcode"]) == 2)// 証明書有効期限切れ
                {
                    result = EquipmentCatalogSetting.ResultType.CertificateErrorExpiredDate;
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "Exception ex = " + ex.ToString());
                _result = EquipmentCatalogSetting.ResultType.NG;
            }
            finally
            {
                // The finally block runs on success and on failure, so certificate dates can still
                // be reported after an exception if the connection recorded them before failing.
                if (result != EquipmentCatalogSetting.ResultType.CertificateErrorExpiredDate)
                {
                    // Both times must be present. For example, a connection that recorded an
                    // effective time but no expiration time yields
                    // CertificateCheckExpiredDateError and leaves param's dates unchanged.
                    if (httpConn == null || httpConn.CertificateEffectiveTime == null || httpConn.CertificateExpirationTime == null)
                    {
                        result = EquipmentCatalogSetting.ResultType.CertificateCheckExpiredDateError;
                    }
                    else
                    {
                        result = EquipmentCatalogSetting.ResultType.CertificateCheckExpiredDate;
                        // The validity period is handed back through param as a side effect; the
                        // return value alone only says that the dates were found.
                        param.ExpiredDateStart = httpConn.CertificateEffectiveTime.Value;
                        param.ExpiredDateEnd = httpConn.CertificateExpirationTime.Value;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// セキュア通信設定の取得_セットアップ
        /// </summary>
        void GetSecureSettingForSetup(EquipmentSettingDataModel param, ref GetSecureInfoData secureInfoData)
        {
            APLog.Print("EquipmentCatalogListSetting", APLog.LogLevel.DEBG, "GetSecureSetting");
            string ipAddress = param.IpAddress;
            int httpPort = param.HttpPort;
            string equipmentType = param.EquipmentType.ToString();
            string userName = param.UserName;
            SecureString password = SecureStringConverter.Encode(param.Password);
            bool proxyFlag = param.ProxyFlag;
            
            //機器のUIDを取得
            string recorderUid = string.Empty;
            LogOnResult logOnResult = LogOnResult.InvalidArgument;
            
            ProductType.Instance.Load();                                             //取得処理実行前にリロード

            // Same two-attempt flow as GetSecureSetting, including the fixed Digest authentication
            // and the unconditional Ok in _result.
            HttpConnection httpConn = new HttpConnection(ipAddress, httpPort, _proxyHostName, _proxyPort, _useProxy, userName, password, true, HttpConnection.AuthenticationType.Digest);
            RecorderBinFileComponent component = new RecorderBinFileComponent();
            // The only difference from GetSecureSetting is that the recorder check uses
            // SecureModelName instead of ModelName.
            if (component.IsTargetRecorder(param.SecureModelName))
            {
                logOnResult = component.GetRecorderUid(httpConn, userName, password, out recorderUid);
            }
            if (logOnResult == LogOnResult.Ok)
            {
                secureInfoData = GetSecureInfoCgiSender.Instance.GetSecureInfo(httpConn, recorderUid);
                component.ReleaseRecorderUId(httpConn, recorderUid);
            }

            //httpにしてもう一度試す
            if (secureInfoData == null || secureInfoData.Item == null)
            {
                HttpConnection httpConnfalse = new HttpConnection(ipAddress, httpPort, _proxyHostName, _proxyPort, _useProxy, userName, password, false, HttpConnection.AuthenticationType.Digest);
                RecorderBinFileComponent componentfalse = new RecorderBinFileComponent();
                if (componentfalse.IsTargetRecorder(param.SecureModelName))
                {
                    logOnResult = componentfalse.GetRecorderUid(httpConnfalse, userName, password, out recorderUid);
                }
                if (logOnResult == LogOnResult.Ok)
                {
                    secureInfoData = GetSecureInfoCgiSender.Instance.GetSecureInfo(httpConnfalse, recorderUid);
                    componentfalse.ReleaseRecorderUId(httpConnfalse, recorderUid);
                }
            }
            _result = EquipmentCatalogSetting.ResultType.Ok;
        }

        /// <summary>
        /// 録画機からCapability情報を取得する
        /// </summary>
        /// <returns></returns>
        bool GetCapabilityFromRecorder(HdrInfoItem camera, EquipmentSettingDataModel param, GetInfoData getInfoData, string proxyHostName, int proxyPort, bool useProxy, string hostName, int port, string equipmentLoginId, SecureString equipmentLoginPass)
        {
            bool ret = false;
            // Capability is fetched when no capability info exists for the display name, when the
            // base name supports RecCapability, or when the display name contains "U61300".
            // Otherwise the cached info is trusted and the method returns true without any
            // request.
            if (!CapabilityInfoCommon.ExistCapabilityInfo(camera.DispCatalogName) || RecCapabilityInfoManager.Instance.IsRecCapabilityName(camera.BaseCatalogName) || camera?.DispCatalogName?.Contains("U61300") == true)
            {
                HttpConnection httpConn = null;
                int channel = 0;
                // The connection target depends on the parent recorder's catalog name, taken from
                // getInfoData.Item, not on the camera's own name.
                if (getInfoData.Item.CatalogName == "NX100" || NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName))   //0x01:NX100,NUX,NSX対応録画機
                {
                    // For NX100 and Nu-series recorders the request goes straight to the camera's
                    // own IP address and port, using the camera's credentials, SSL flag and
                    // authentication type.
                    httpConn = new HttpConnection(camera.IPAddress, camera.Port, proxyHostName, proxyPort, useProxy, camera.UserId, camera.Password, camera.Ssl, camera.Authentication);
                }
                else if (NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))                                    //NXハイエンド対応録画機
                {
                    // For NX high-end recorders the request goes to the recorder itself with the
                    // recorder login and param's SSL and authentication settings. The camera
                    // channel then selects the transfer route below.
                    httpConn = new HttpConnection(hostName, port, proxyHostName, proxyPort, useProxy, equipmentLoginId, equipmentLoginPass, param.SslFlag, (HttpConnection.AuthenticationType)param.Authentication);
                    channel = camera.Channel;
                }
                else
                {
                    // Other recorders expose each camera on its own port offset from 60000. For
                    // example, channel 3 gives port 60003, reached on the recorder host with the
                    // camera's credentials.
                    int httpPort = 60000 + camera.Channel;
                    httpConn = new HttpConnection(hostName, httpPort, proxyHostName, proxyPort, useProxy, camera.UserId, camera.Password, camera.Ssl, camera.Authentication);
                }
                CapabilityInfoItem capabilityInfoItem = null;
                // channel stays 0 for every branch except the high-end one, and also when a
                // high-end camera reports channel 0. In those cases a direct Send is used instead
                // of SendForTransfer.
                if(channel == 0)
                {
                    capabilityInfoItem = CapabilityCgiSender.Instance.Send(httpConn);
                }
                else
                {
                    capabilityInfoItem = CapabilityCgiSender.Instance.SendForTransfer(httpConn, channel);
                }
                
                // A null item and a non-OK result are both treated as a failed fetch.
                if (capabilityInfoItem != null && capabilityInfoItem.Result == CapabilityCgiResult.OK)
                {
                    // When the data does not describe a camera, the catalog name falls back to
                    // "other" and nothing is cached.
                    if (!CapabilityInfoCommon.CheckCamera(capabilityInfoItem.ConvertedData))
                    {                      
                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "Capability情報がカメラ以外の為、otherに戻す");
                        // Capabilityが取得できたがカメラでない場合
                        // カタログ名をotherに戻す
                        camera.CatalogName = "other";
                    }
                    else if (CapabilityInfoCommon.CheckDefaultPanTiltType(capabilityInfoItem.ConvertedData) &&
                             CapabilityInfoCommon.CheckDefaultCompressType(capabilityInfoItem.ConvertedData))
                    {
                        //CapabilityInfoManagerに追加（一時的領域）
                        CapabilityInfoManager.Instance.AddTemp(camera.DispCatalogName, camera.Version, capabilityInfoItem.Data, "");
                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "Capability情報追加 DispCatalogName=" + camera.DispCatalogName);
                    }
                    // true here means that the device answered with OK, not that anything was
                    // cached.
                    ret = true;
                }
                else
                {
                    APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "Capability情報取得失敗 DispCatalogName=" + camera.DispCatalogName);
                }
            }
            else
            {
                APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "Capability情報があるため取得しない DispCatalogName=" + camera.DispCatalogName);
                // Existing capability info counts as success, so callers see true both after a
                // fetch and after a skip.
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 録画機からRecCapabilityを取得する
        /// </summary>
        /// <returns></returns>
        bool GetRecCapabilityFromRecorder(HdrInfoItem camera, EquipmentSettingDataModel param, GetInfoData getInfoData, string proxyHostName, int proxyPort, bool useProxy, string hostName, int port, string equipmentLoginId, SecureString equipmentLoginPass)
        {
            // Unlike GetCapabilityFromRecorder, this method returns true only when new data was
            // fetched and added. A skip because of the cache, or because the camera is not
            // supported, returns false.
            bool ret = false;
            //RecCapabilityに対応しているカメラのみ取得
            if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(camera.BaseCatalogName))
            {                
                //既にキャッシュ済(Tempを含む)で無ければ取得
                if (!RecCapabilityInfoManager.Instance.ContainsDispCatalogName(camera.DispCatalogName))
                {
                    // Connection selection and the channel rule match GetCapabilityFromRecorder,
                    // including port 60000 plus channel for other recorder types.
                    HttpConnection httpConn = null;
                    int channel = 0;
                    if (getInfoData.Item.CatalogName == "NX100" || NxSeriesCommon.IsNuSeries(getInfoData.Item.CatalogName))   //0x01:NX100,NUX,NSX対応録画機
                    {
                        httpConn = new HttpConnection(camera.IPAddress, camera.Port, proxyHostName, proxyPort, useProxy, camera.UserId, camera.Password, camera.Ssl, camera.Authentication);
                    }
                    else if (NxSeriesCommon.IsNxHighendSeries(getInfoData.Item.CatalogName))                                    //NXハイエンド対応録画機
                    {
                        httpConn = new HttpConnection(hostName, port, proxyHostName, proxyPort, useProxy, equipmentLoginId, equipmentLoginPass, param.SslFlag, (HttpConnection.AuthenticationType)param.Authentication);
                        channel = camera.Channel;
                    }
                    else
                    {
                        int httpPort = 60000 + camera.Channel;
                        httpConn = new HttpConnection(hostName, httpPort, proxyHostName, proxyPort, useProxy, camera.UserId, camera.Password, camera.Ssl, camera.Authentication);
                    }
                    RecCapabilityInfoItem recCapabilityInfoItem = null;
                    if (channel == 0)
                    {
                        recCapabilityInfoItem = RecCapabilityCgiSender.Instance.Send(httpConn);
                    }
                    else
                    {
                        recCapabilityInfoItem = RecCapabilityCgiSender.Instance.SendForTransfer(httpConn, channel);
                    }
                    
                    if (recCapabilityInfoItem != null && recCapabilityInfoItem.Result == RecCapabilityCgiResult.OK)
                    {
                        //RecCapabilityInfo manager
                        RecCapabilityInfoManager.Instance.AddTemp(camera.DispCatalogName, camera.Version, recCapabilityInfoItem.Data);
                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability情報追加 DispCatalogName=" + camera.DispCatalogName);
                        ret = true;
                    }
                    else
                    {
                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability情報取得失敗 DispCatalogName=" + camera.DispCatalogName);
                    }
                }
                else
                {
                    APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability情報があるため取得しない DispCatalogName=" + camera.DispCatalogName);
                }
            }
            else
            {
                APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability対応カメラでないため取得しない DispCatalogName=" + camera.DispCatalogName + ", BaseCatalogName=" + camera.BaseCatalogName);
            }
            return ret;
        }

        /// <summary>
        /// カメラからRecCapabilityを取得する
        /// </summary>
        /// <returns></returns>
        bool GetRecCapabilityFromCamera(string dispCatalogName, string baseCatalogName, string version, HttpConnection httpConn)            
        {
            bool ret = false;
            //RecCapabilityに対応しているカメラのみ取得
            if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
            {                
                //既にキャッシュ済(Tempを含む)で無ければ取得
                if (!RecCapabilityInfoManager.Instance.ContainsDispCatalogName(dispCatalogName))
                {
                    // The caller's connection is used as given, with a plain Send and no channel,
                    // because this path talks to the camera directly.
                    RecCapabilityInfoItem recCapabilityInfoItem = RecCapabilityCgiSender.Instance.Send(httpConn);
                    // As in the recorder variant, true means a new entry was added. Cached and
                    // unsupported cases return false.
                    if (recCapabilityInfoItem != null && recCapabilityInfoItem.Result == RecCapabilityCgiResult.OK)
                    {
                        //RecCapabilityInfo manager
                        RecCapabilityInfoManager.Instance.AddTemp(dispCatalogName, version, recCapabilityInfoItem.Data);
                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability情報追加 DispCatalogName=" + dispCatalogName);
                        ret = true;
                    }
                    else
                    {
                        APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability情報取得失敗 DispCatalogName=" + dispCatalogName);
                    }
                }
                else
                {
                    APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability情報があるため取得しない DispCatalogName=" + dispCatalogName);
                }
            }
            else
            {
                APLog.PrintEx("EquipmentCatalogSetting", APLog.LogLevel.DEBG, "RecCapability対応カメラでないため取得しない DispCatalogName=" + dispCatalogName + ", BaseCatalogName=" + baseCatalogName);
            }
            return ret;
        }

        /// <summary>
        /// カタログ名の確定
        /// </summary>
        bool DecideCatalogName(string dispCatalogName, string version, ref string catalogName)
        {
            bool ret = false;
            // Capability-based classification applies only when info exists for this display name
            // and version and it identifies a camera.
            if (CapabilityInfoCommon.ExistCapabilityInfo(dispCatalogName) && CapabilityInfoCommon.CheckCamera(dispCatalogName, version))
            {
                // The checks run in a fixed priority: fisheye, multi-sensor, millimetre-wave
                // radar, 4K2K, then H.265. A camera that matches several checks gets the first
                // one, so reordering changes the result. The multi-sensor and radar checks look
                // only at the display name, not the version.
                if (CapabilityInfoCommon.CheckFishEyeFunction(dispCatalogName, version))
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "★Capability情報(全方位カメラ) name=" + dispCatalogName);
                    catalogName = "FISHEYE_CAMERA";
                    ret = true;
                }
                else if (MultiSensorCameraCommon.IsMultiSensorCamera(dispCatalogName))
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "★Capability情報(マルチセンサーカメラ) name=" + dispCatalogName);
                    catalogName = "MULTISENSOR_CAMERA";
                    ret = true;
                }
                else if (RadarCommon.IsMillimeterWaveRadar(dispCatalogName))
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "★Capability情報(ミリ波レーダー) name=" + dispCatalogName);
                    catalogName = "RADAR";
                    ret = true;
                }
                else if (CapabilityInfoCommon.Check4K2KCameraFunction(dispCatalogName, version))
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "★Capability情報(4K2Kカメラ) name=" + dispCatalogName);
                    catalogName = "CAMERA_4K2K";
                    ret = true;
                }
                else if (CapabilityInfoCommon.CheckH265Function(dispCatalogName, version))
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.DEBG, "★Capability情報(H.265カメラ) name=" + dispCatalogName);
                    catalogName = "H265_CAMERA";
                    ret = true;
                }
            }

            // The CameraSetting fallback is used only when capability did not decide the name. It
            // can produce only H265_CAMERA, and it logs at error level because the result is
            // provisional.
            if (CameraSettingManager.Instance.ContainsCamera(dispCatalogName) && !ret && CameraSettingManager.Instance.CheckH265Function(dispCatalogName))
            {
                APLog.PrintEx("Setting", APLog.LogLevel.ERR, "★CameraSetting情報(H.265カメラ) name=" + dispCatalogName);
                APLog.PrintEx("Setting", APLog.LogLevel.ERR, "★Capability情報で確定していない為、暫定で(H.265カメラ)としている。Capability情報で確定する必要あり");
                catalogName = "H265_CAMERA";
                ret = true;
            }
            // When no rule matches, catalogName keeps the value the caller passed by ref, and
            // false tells the caller that the internal product number is not decided.
            if (!ret)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.ERR, "★Capability＆CameraSetting情報なし name=" + dispCatalogName);
                APLog.PrintEx("Setting", APLog.LogLevel.ERR, "★Capability＆CameraSetting情報なしの為、内部品番未確定。Capability情報で確定する必要あり");
            }

            return ret;
        }

        /// <summary>
        /// 関数コール時に取得した結果を受けて処理を判定するメソッド
        /// </summary>
        /// <param name="result">関数コール時の戻り値</param>
        /// <returns>真：処理を継続 / 偽：処理を中断</returns>
        bool CheckResult(CatalogInfoCallCgiResult result)
        {
            // Only OK lets processing continue. Every other code returns false after updating the
            // shared _result.
            switch (result)
            {
                case CatalogInfoCallCgiResult.OK:
                    return true;

                case CatalogInfoCallCgiResult.ERR:
                    // For ERR, DIOUT and unlisted codes, _result becomes NG only when its current
                    // numeric value is greater than NG's. A result with a value at or below NG is
                    // left as it is.
                    if ((int)EquipmentCatalogSetting.ResultType.NG < (int)_result)
                    {
                        _result = EquipmentCatalogSetting.ResultType.NG;
                    }
                    return false;

                case CatalogInfoCallCgiResult.DIOUT:
                    if ((int)EquipmentCatalogSetting.ResultType.NG < (int)_result)
                    {
                        _result = EquipmentCatalogSetting.ResultType.NG;
                    }
                    return false;

                case CatalogInfoCallCgiResult.CATOUT:
                    // The catalog-related codes CATOUT, CATDIOUT and HDRGETOUT use the same rule
                    // with NotSupport as the threshold, so an earlier result that ranks lower is
                    // not replaced.
                    if ((int)EquipmentCatalogSetting.ResultType.NotSupport < (int)_result)
                    {
                        _result = EquipmentCatalogSetting.ResultType.NotSupport;
                    }
                    return false;

                case CatalogInfoCallCgiResult.CATDIOUT:
                    if ((int)EquipmentCatalogSetting.ResultType.NotSupport < (int)_result)
                    {
                        _result = EquipmentCatalogSetting.ResultType.NotSupport;
                    }
                    return false;

                case CatalogInfoCallCgiResult.HDRGETOUT:
                    if ((int)EquipmentCatalogSetting.ResultType.NotSupport < (int)_result)
                    {
                        _result = EquipmentCatalogSetting.ResultType.NotSupport;
                    }
                    return false;

                case CatalogInfoCallCgiResult.UNAUTH:
                    // The authentication, POS terminal and certificate codes overwrite _result
                    // unconditionally, whatever earlier calls stored in it.
                    _result = EquipmentCatalogSetting.ResultType.Unauthorized;
                    return false;

                case CatalogInfoCallCgiResult.AUTHERR:
                    _result = EquipmentCatalogSetting.ResultType.AuthenticationErr;
                    return false;

                case CatalogInfoCallCgiResult.POSTACCESSERROR:
                    _result = EquipmentCatalogSetting.ResultType.TerminalError;
                    return false;

                case CatalogInfoCallCgiResult.POSTSERVERINVALIDERROR:
                    _result = EquipmentCatalogSetting.ResultType.ServerSettingError;
                    return false;

                case CatalogInfoCallCgiResult.POSTIPADDRERROR:
                    _result = EquipmentCatalogSetting.ResultType.POSTerminalMatchError;
                    return false;

                case CatalogInfoCallCgiResult.POSTUNREGISTERED:
                    _result = EquipmentCatalogSetting.ResultType.POSTerminalUnregisteredError;
                    return false;

                case CatalogInfoCallCgiResult.POSTINVALID:
                    _result = EquipmentCatalogSetting.ResultType.POSTerminalInvalidError;
                    return false;

                // The certificate codes map one-to-one onto certificate result types, with
                // INVALIDURI reported as a refused HTTPS connection.
                case CatalogInfoCallCgiResult.CERTVERIFERR:
                    _result = EquipmentCatalogSetting.ResultType.CertificateError;
                    return false;

                case CatalogInfoCallCgiResult.CERTEXPIREDERR:
                    _result = EquipmentCatalogSetting.ResultType.CertificateErrorExpiredDate;
                    return false;

                case CatalogInfoCallCgiResult.CERTNAMEERR:
                    _result = EquipmentCatalogSetting.ResultType.CertificateErrorNameMismatch;
                    return false;

                case CatalogInfoCallCgiResult.INVALIDURI:
                    _result = EquipmentCatalogSetting.ResultType.CertificateErrorHttpsConnectionRefused;
                    return false;

                // Any result code not listed above is handled like ERR: it lowers _result to NG
                // under the same numeric rule and stops processing.
                default:
                    if ((int)EquipmentCatalogSetting.ResultType.NG < (int)_result)
                    {
                        _result = EquipmentCatalogSetting.ResultType.NG;
                    }
                    return false;

            }

        }
        #endregion
    }
}
