/*
 * Checks whether a networked camera or encoder can be registered and records the outcome as a
 * DeviceStatus on its EquipmentSettingDataModel. CheckNetworkCamera sends the get-info CGI with
 * retries, copies MAC address and version into the model, and honours cancellation between
 * attempts. CheckDeviceConnectionCamera takes a GetInfoData from its caller and runs
 * CheckModelCamera, then CheckAuthorizationCamera unless the model is on the V-series list, then
 * requests the serial number. Failures that carry an "errcode" entry in Exception.Data map to
 * connection-specific statuses, and all other failures map to an authorization failure.
 * Cancellation is shared through the _bw worker: cancel sets the request and CheckCancel reads it.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.ComponentModel;

using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW;
using APLoglib = Lorvolin.Bus.Asx.FW.APLogLib;
using FwEquipments = Lorvolin.Bus.Asx.FW.Equipments;
using DeviceEditorDataModel = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 製品登録処理設定クラスです。
    /// </summary>
    public partial class EquipmentCatalogListSetting
    {
        /// <summary>
        /// カメラ接続状態処理を行います。
        /// </summary>
        /// <param name="checkDeviceInfo"></param>
        /// <param name="getInfoData"></param>
        private void CheckDeviceConnectionCamera(
            ThreadParameterCheckDeviceConnectionInformation checkDeviceInfo,
            GetInfoData getInfoData)
        {
            // Without a parameter or model it returns at once and writes no status, so the model
            // keeps whatever DeviceStatus it already had.
            if (checkDeviceInfo == null || checkDeviceInfo._dataModel == null) { return; }

            // Failed is only a placeholder; CheckModelCamera's result replaces it before it is
            // read.
            DeviceEditorDataModel.DeviceStatus status = DeviceEditorDataModel.DeviceStatus.Failed;
            EquipmentSettingDataModel device = checkDeviceInfo._dataModel;

            APLoglib.APLog.PrintEx("Setting", APLoglib.APLog.LogLevel.Tracep, device.IpAddress + ":" + device.HttpPort);
            // One connection is built from the model's address, port, credentials, SSL and
            // authentication settings plus the parameter's proxy host and port, then reused for
            // the model, authorization and serial requests. The password is passed through
            // SecureStringConverter.Encode, and the cast assumes the model's Authentication value
            // matches HttpConnection.AuthenticationType.
            HttpConnection connect = new HttpConnection(
                    device.IpAddress,
                    device.HttpPort,
                    checkDeviceInfo._httpProxyHostName,
                    checkDeviceInfo._httpProxyPort,
                    device.ProxyFlag,
                    device.UserName,
                    SecureStringConverter.Encode(device.Password),
                    device.SslFlag,
                    (HttpConnection.AuthenticationType)device.Authentication,
                    false);

            // 型式チェック
            status = CheckModelCamera(connect, getInfoData);
            // Any non-Ok model result is stored unchanged and ends the check, so unsupported
            // models get no authorization or serial request.
            if (status != DeviceEditorDataModel.DeviceStatus.Ok)
            {
                device.DeviceStatus = status;
                return;
            }
            // getInfoData.Item must be non-null here, as CheckModelCamera has already read it; the
            // display name is reduced by SplitCameraModelName before the V-series lookup.
            string deviceName = DeviceSettingCommon.SplitCameraModelName(getInfoData.Item.DispCatalogName);
            // Models on the V-series list skip the authorization CGI and go straight to the serial
            // number request.
            if (!VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(deviceName))
            {
                // 認証チェック
                status = CheckAuthorizationCamera(connect);
                if (status != DeviceEditorDataModel.DeviceStatus.Ok)
                {
                    device.DeviceStatus = status;
                    return;
                }
            }

            // Only Camera and Encoder request a serial number; any other equipment type falls
            // through to Ok with SerialNo untouched.
            switch (device.EquipmentType)
            {
                case DeviceEditorDataModel.EquipmentSettingType.Camera:
                    try
                    {
                        // The as-cast stores null in SerialNo, without throwing, when the CGI
                        // returns something other than a string.
                        device.SerialNo = CgiSender.Instance.CallCgi(connect, "Camera_Serial_Cgi", CgiSender.GetRandomValue) as string;
                    }
                    catch (Exception ex)
                    {
                        APLoglib.APLog.PrintEx("ASM300", APLoglib.APLog.LogLevel.Tracep, "Error:" + ex);
                        // contains is true only when the exception carries an "errcode" entry;
                        // without one the else branch below applies.
                        bool? contains = ex?.Data.Contains("errcode");
                        if (contains == true)
                        {
                            // The unboxing cast needs the stored value to be a boxed int; any
                            // other type throws InvalidCastException out of this catch block.
                            var errorCode = (int)(ex?.Data["errcode"]);
                            switch (errorCode)
                            {
                                case 1:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HttpFailed_HostNotFound; // ホストが見つからない
                                    break;
                                case 2:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTP_CONNECTION_FAILURE; // Portへの接続が失敗した
                                    break;
                                case 4:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HttpFailed_TimeOut; // タイムアウトエラー
                                    break;
                                case 16:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTPS_CONNECTION_FAILURE; // HTTPSプロトコルエラー/サーバ証明書チェックエラー
                                    break;
                                // Codes outside the four handled ones, for example 3 or 8, fall
                                // back to the HTTP authorization failure status.
                                default:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE; // その他エラー
                                    break;
                            }
                        }
                        else
                        {
                            // Exceptions without an error code, such as ones thrown before any
                            // HTTP exchange, get the same fallback status.
                            device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE; // その他エラー
                        }
                        // Returning here skips the final Ok assignment, so the error status set
                        // above is what the model keeps.
                        return;
                    }
                    break;
                // Uses the same error mapping as the camera branch; only the CGI key differs.
                case DeviceEditorDataModel.EquipmentSettingType.Encoder:
                    try
                    {
                        // As with cameras, a non-string CGI result leaves SerialNo null.
                        device.SerialNo = CgiSender.Instance.CallCgi(connect, "Encoder_Serial_Cgi", CgiSender.GetRandomValue) as string;
                    }
                    catch (Exception ex)
                    {
                        APLoglib.APLog.PrintEx("ASM300", APLoglib.APLog.LogLevel.Tracep, "Error:" + ex);
                        bool? contains = ex?.Data.Contains("errcode");
                        if (contains == true)
                        {
                            // Same unboxing requirement as the camera branch: errcode must hold an
                            // int.
                            var errorCode = (int)(ex?.Data["errcode"]);
                            switch (errorCode)
                            {
                                case 1:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HttpFailed_HostNotFound; // ホストが見つからない
                                    break;
                                case 2:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTP_CONNECTION_FAILURE; // Portへの接続が失敗した
                                    break;
                                case 4:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HttpFailed_TimeOut; // タイムアウトエラー
                                    break;
                                case 16:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTPS_CONNECTION_FAILURE; // HTTPSプロトコルエラー/サーバ証明書チェックエラー
                                    break;
                                default:
                                    device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE; // その他エラー
                                    break;
                            }
                        }
                        else
                        {
                            device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE; // その他エラー
                        }
                        // Skips the final Ok so the encoder error status stands.
                        return;
                    }
                    break;
            }

            // Reached only when the model check, any required authorization and any serial request
            // all completed without an early return.
            device.DeviceStatus = DeviceEditorDataModel.DeviceStatus.Ok;
        }

        /// <summary>
        /// ネットワークカメラ情報取得処理を行います。
        /// </summary>
        /// <param name="httpConnection">HTTPコネクションクラス</param>
        /// <param name="httpRetryCount">HTTPリトライ回数</param>
        /// <param name="httpRetryWaitTime">HTTPリトライ待ち時間[ms]</param>
        /// <param name="dataModel">EquipmentSettingDataModelクラス</param>
        /// <param name="getInfoData">GetInfoDataクラス</param>
        /// <returns>DeviceStatus列挙型</returns>
        private DeviceEditorDataModel.DeviceStatus CheckNetworkCamera(
                                HttpConnection httpConnection,
                                int httpRetryCount,
                                int httpRetryWaitTime,
                                EquipmentSettingDataModel dataModel,
                                ref GetInfoData getInfoData)
        {
            // Attempts run up to 1 + httpRetryCount times, and every result this method recognises
            // ends the loop at once. Only an unmatched result leads to a wait and another try. For
            // example, httpRetryCount 2 with three unmatched results gives three requests and
            // three waits, because the wait also runs after the last attempt.
            DeviceEditorDataModel.DeviceStatus status = DeviceEditorDataModel.DeviceStatus.Failed;
            // Clearing the ref argument lets the caller tell "no attempt ran" or "cancelled before
            // the first request" from a real response.
            getInfoData = null;
            // This fallback remains when every attempt returned a result matched by none of the
            // branches below.
            status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE;
            for (int i = 0; i < (1 + httpRetryCount); i++)
            {
                // A cancel seen before a request returns Cancel at once and skips the result check
                // after the loop; getInfoData then holds the previous attempt's response, or null
                // on the first attempt.
                if (CheckCancel())
                {
                    // cancel
                    APLoglib.APLog.Print("EquipmentCatalogSetting", APLoglib.APLog.LogLevel.Tracep
                            , string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress
                                                                    , dataModel.ModelName));
                    return DeviceEditorDataModel.DeviceStatus.Cancel;
                }
                // The registered licence info is read on every attempt but only used in the Ok
                // branch; its Category is read without a null check.
                RegistKeyInfoMain registKeyMain = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;

                // Each attempt replaces the ref argument, so the caller always sees the last
                // response received.
                getInfoData = Logic.Equipments.Common.GetInfoCgiSender.Instance.SendGetInfoCgi(httpConnection, EquipmentHardwareType.Camera, 0);
                // MAC address and version are copied before the licence rule runs, so they stay on
                // the model even when that rule rejects the device.
                if (getInfoData.Result == CatalogInfoCallCgiResult.Ok)
                {
                    status = DeviceEditorDataModel.DeviceStatus.Ok;
                    dataModel.MacAddress = getInfoData.Item.MacAddress;
                    dataModel.Version = getInfoData.Item.Version;

                    // A demo licence with the non-registered-device option accepts only one
                    // catalog name. Any other device has its Result rewritten to DisabledLicense,
                    // so the CheckResult call below and the caller both see the rejection.
                    if (registKeyMain.Category == 3 // Demoの場合
                      && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ASF900_non_reg) // 非登録機器ライセンス
                      && getInfoData.Item.CatalogName != "ASF900") // 機器がASF900以外
                    {
                        // NG
                        getInfoData.Result = CatalogInfoCallCgiResult.DisabledLicense;
                        status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE;
                        break;
                    }
                    else
                    {
                        // OK
                        break;
                    }
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.DisabledLicense // ライセンス無効
                    || getInfoData.Result == CatalogInfoCallCgiResult.Other) // その他エラー
                {
                    // A disabled licence and an unspecified error share the HTTP authorization
                    // failure status and are not retried.
                    status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpAuthentication)
                {
                    // http認証エラー
                    status = DeviceEditorDataModel.DeviceStatus.AUTHORIZATION_FAILURE;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpFailed_TimeOut)
                {
                    // タイムアウト
                    status = DeviceEditorDataModel.DeviceStatus.HttpFailed_TimeOut;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpFailed_HostNotFound)
                {
                    // ホストが見つからない
                    status = DeviceEditorDataModel.DeviceStatus.HttpFailed_HostNotFound;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.OperationMustBeAssigned)
                {
                    // This result and the ones below are each translated one-to-one and end the
                    // loop without retrying.
                    status = DeviceEditorDataModel.DeviceStatus.MUST_BE_ASSIGNED;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.OperationCancel)
                {
                    status = DeviceEditorDataModel.DeviceStatus.OPERATION_CANCEL;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpsAmbushWarning) //HTTPS アンブッシュ攻撃警告
                {
                    status = DeviceEditorDataModel.DeviceStatus.HTTPS_AMBUSH_WARNIN;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpFailed_ConnectionFailure)
                {
                    // Portへの接続が失敗した
                    status = DeviceEditorDataModel.DeviceStatus.HTTP_CONNECTION_FAILURE;
                    break;
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.HttpFailed_HttpsFailure)
                {
                    // HTTPSプロトコルエラー/サーバ証明書チェックエラー
                    status = DeviceEditorDataModel.DeviceStatus.HTTPS_CONNECTION_FAILURE;
                    break;
                }

                // Reached only for unmatched results. A cancel here breaks instead of returning,
                // so the check after the loop still runs with status Cancel.
                if (CheckCancel())
                {
                    // cancel
                    APLoglib.APLog.Print("EquipmentCatalogSetting", APLoglib.APLog.LogLevel.Tracep
                            , string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress
                                                                    , dataModel.ModelName));
                    status = DeviceEditorDataModel.DeviceStatus.Cancel;
                    break;
                }
                // リトライを行うのでwait
                System.Threading.Thread.Sleep(httpRetryWaitTime);
            }

            // getInfoData is null only when no attempt ran. For example, httpRetryCount -1 gives 1
            // + (-1) = 0 iterations and yields Failed.
            if (getInfoData == null)
            {
                status = DeviceEditorDataModel.DeviceStatus.Failed;
            }
            else
            {
                // When CheckResult rejects the last result, the failure is logged and an Ok status
                // is downgraded to Failed, while any more specific error status is kept.
                if (!CheckResult(getInfoData.Result))
                {
                    // Getinfoの登録確認に失敗しているのをここで記録
                    APLoglib.APLog.Print("EquipmentCatalogSetting", APLoglib.APLog.LogLevel.Tracep
                            , string.Format("GetInfo取得失敗 Status:{0} IPAddress:{1} Model Name:{2}"
                                                                    , status, dataModel.IpAddress, dataModel.ModelName));
                    if (status == DeviceEditorDataModel.DeviceStatus.Ok)
                    {
                        status = DeviceEditorDataModel.DeviceStatus.Failed;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// 型式取得結果チェック
        /// </summary>
        /// <param name="httpConnection"></param>
        /// <param name="getInfoData"></param>
        /// <returns></returns>
        private DeviceEditorDataModel.DeviceStatus CheckModelCamera(
                                HttpConnection httpConnection,
                                GetInfoData getInfoData)
        {
            // Failed is returned unchanged when the capability request yields null, or when a
            // non-Ok capability reply passes the similarity check, because nothing sets Ok on that
            // path.
            DeviceEditorDataModel.DeviceStatus status = DeviceEditorDataModel.DeviceStatus.Failed;

            // A fresh EquipmentCatalogSetting is created on every call only to run
            // CheckCatalogName against the reported item.
            EquipmentCatalogSetting catalog_common = new EquipmentCatalogSetting();
            // getInfoData and its Item must be non-null, since they are dereferenced here without
            // checks.
            if (catalog_common.CheckCatalogName(getInfoData.Item))
            {
                status = DeviceEditorDataModel.DeviceStatus.Ok;
            }
            else
            {
                // Names with none of the three listed prefixes are judged only by the product-type
                // prefix match below and never trigger a capability request.
                if (!getInfoData.Item.DispCatalogName.StartsWith("DG-")
                    && !getInfoData.Item.DispCatalogName.StartsWith("WV-")
                    && !getInfoData.Item.DispCatalogName.StartsWith("BB-")
                )
                {
                    // Capability取得しない機種
                    bool OK_flg = false; // Capability取得しない機種判定初期値

                    // The first product-type prefix that matches ends the search; an empty
                    // collection or no match leaves the model reported as not supported.
                    foreach (var productType in FwEquipments.ProductType.Instance.ProductTypeCollection())
                    {
                        if (getInfoData.Item.DispCatalogName.StartsWith(productType))
                        {
                            OK_flg = true;
                            break;
                        }
                    }

                    if (OK_flg) // Capability取得しない機種
                    {
                        status = DeviceEditorDataModel.DeviceStatus.Ok; // カメラ管理リストには追加する
                    }
                    else
                    {
                        status = DeviceEditorDataModel.DeviceStatus.NotImplementYet; // 未対応機器
                    }
                }
                else
                {
                    // Returns Ok without a network call when capability info is already stored for
                    // this name and version, the base name is not a recorder capability name, and
                    // the display name lacks the listed substring.
                    if (CapabilityInfoCommon.ExistCapabilityInfo(getInfoData.Item.DispCatalogName, getInfoData.Item.Version)
                        && !FwEquipments.RecCapabilityInfoManager.Instance.IsRecCapabilityName(getInfoData.Item.BaseCatalogName)
                        && getInfoData.Item?.DispCatalogName?.Contains("U61300") == false)
                    {
                        return DeviceEditorDataModel.DeviceStatus.Ok;
                    }
                    else if (FwEquipments.FishEyeCameraManager.Instance.Is5mFisheyeCamera(getInfoData.Item.DispCatalogName))
                    {
                        // Fisheye models recognised by FishEyeCameraManager are accepted without a
                        // capability request.
                        APLoglib.APLog.PrintEx("※※※", APLoglib.APLog.LogLevel.Tracep, "5M全方位カメラ用暫定処理");
                        return DeviceEditorDataModel.DeviceStatus.Ok; // カメラ管理リストには追加する
                    }
                    else if (DeviceSettingCommon.IsI_PRO_Old(getInfoData?.Item?.DispCatalogName))
                    {
                        //過去機種カメラの場合はCapabilityチェックしない
                        APLoglib.APLog.PrintEx("EquipmentCatalogSetting", APLoglib.APLog.LogLevel.Tracep, "過去機種カメラの為、Capabilityを取得しない");
                        // Older models recognised by IsI_PRO_Old are accepted without a capability
                        // request.
                        return DeviceEditorDataModel.DeviceStatus.Ok; // カメラ管理リストには追加する
                    }

                    // Reached only when no earlier rule decided; the capability CGI reuses the
                    // same connection.
                    FwEquipments.CapabilityInfoItem capabilityInfo = Equipments.Common.CapabilityCgiSender.Instance.Send(httpConnection);
                    // A null reply skips both branches and leaves the initial Failed status.
                    if (capabilityInfo != null)
                    {
                        // On Ok the capability data is kept as temporary data keyed by display
                        // name and version, with an empty last argument. Otherwise ConvertedData
                        // goes through the camera similarity check, and only a failed check sets
                        // NotImplementYet.
                        if (capabilityInfo.Result == FwEquipments.CapabilityCgiResult.Ok)
                        {
                            status = DeviceEditorDataModel.DeviceStatus.Ok; // カメラ管理リストには追加する

                            // Capabilityデータを一時データに登録する
                            FwEquipments.CapabilityInfoManager.Instance.AddTemp(getInfoData.Item.DispCatalogName, getInfoData.Item.Version, capabilityInfo.Data, string.Empty);
                        }
                        else
                        {
                            // Capabilityを取得して機種類似性チェック
                            if (!CapabilityInfoCommon.CheckCamera(capabilityInfo.ConvertedData))
                            {
                                // 機器名相違で推定できず
                                status = DeviceEditorDataModel.DeviceStatus.NotImplementYet; // 未対応機器
                            }
                        }
                    }
                }
            }

            // Only the last capability path reaches here; every early-accept rule above returns
            // directly.
            return status;
        }

        /// <summary>
        ///  /camera/check_authorization.cgi認証チェック
        /// </summary>
        /// <param name="httpConnection"></param>
        /// <returns></returns>
        private DeviceEditorDataModel.DeviceStatus CheckAuthorizationCamera(HttpConnection httpConnection)
        {
            // LogOnResult values not listed below leave the status at Failed.
            DeviceEditorDataModel.DeviceStatus status = DeviceEditorDataModel.DeviceStatus.Failed;
            try
            {
                // The direct cast throws when the CGI returns null or a non-LogOnResult value;
                // that exception lands in the general catch and becomes AUTHORIZATION_FAILURE.
                var result = (LogOnResult)CgiSender.Instance.CallCgi(httpConnection, "Camera_Check_Authorization_Cgi", CgiSender.GetRandomValue);
                if (result == LogOnResult.Success)
                {
                    status = DeviceEditorDataModel.DeviceStatus.Ok;
                }
                else if (result == LogOnResult.InvalidAdmin)
                {
                    status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE;
                }
                else if (result == LogOnResult.EquipmentLogonCerificationError)
                {
                    status = DeviceEditorDataModel.DeviceStatus.AUTHORIZATION_FAILURE;
                }
                else if (result == LogOnResult.OperationMustBeAssigned)
                {
                    status = DeviceEditorDataModel.DeviceStatus.MUST_BE_ASSIGNED;
                }
                else if (result == LogOnResult.OperationCancel)
                {
                    status = DeviceEditorDataModel.DeviceStatus.OPERATION_CANCEL;
                }
            }
            catch (System.Net.WebException ex)
            {
                //WebException
                System.Diagnostics.Trace.WriteLine(string.Format("Web Exception: Host Name:{0} Error:{1}", httpConnection.HostName, ex.ToString()));
                // Only errcode-bearing WebExceptions get a specific network status; the default
                // and missing-code cases use AUTHORIZATION_FAILURE, unlike the Setup variant
                // below.
                bool? contains = ex?.Data.Contains("errcode");
                if (contains == true)
                {
                    // errcode must be a boxed int, or the cast throws out of this catch block.
                    int errorCode = (int)(ex?.Data["errcode"]);
                    switch (errorCode)
                    {
                        case 1:
                            status = DeviceEditorDataModel.DeviceStatus.HttpFailed_HostNotFound; // ホストが見つからない
                            break;
                        case 2:
                            status = DeviceEditorDataModel.DeviceStatus.HTTP_CONNECTION_FAILURE; // Portへの接続が失敗した
                            break;
                        case 4:
                            status = DeviceEditorDataModel.DeviceStatus.HttpFailed_TimeOut; // タイムアウトエラー
                            break;
                        case 16:
                            status = DeviceEditorDataModel.DeviceStatus.HTTPS_CONNECTION_FAILURE; // HTTPSプロトコルエラー/サーバ証明書チェックエラー
                            break;
                        default:
                            // Codes outside the four handled values are treated as a device
                            // authorization failure.
                            status = DeviceEditorDataModel.DeviceStatus.AUTHORIZATION_FAILURE; // その他エラー
                            break;
                    }
                }
                else
                {
                    status = DeviceEditorDataModel.DeviceStatus.AUTHORIZATION_FAILURE; // その他エラー
                }
            }
            catch (Exception ex)
            {
                // Catches cast failures from the CGI result as well as any non-web error from the
                // request.
                System.Diagnostics.Trace.WriteLine(string.Format("Exception: Host Name:{0} Error:{1}", httpConnection.HostName, ex.ToString()));
                status = DeviceEditorDataModel.DeviceStatus.AUTHORIZATION_FAILURE; // 認証エラー
            }

            return status;
        }

        /// <summary>
        /// Setup用の認証チェック
        /// </summary>
        /// <param name="httpConnection"></param>
        /// <returns></returns>
        private DeviceEditorDataModel.DeviceStatus CheckAuthorizationCameraSetup(HttpConnection httpConnection)
        {
            // Same request and LogOnResult mapping as CheckAuthorizationCamera. Only the fallback
            // status differs: HTTP_AUTHORIZATION_FAILURE for unknown or missing error codes and
            // for other exceptions.
            DeviceEditorDataModel.DeviceStatus status = DeviceEditorDataModel.DeviceStatus.Failed;
            try
            {
                // The cast through object still unboxes, so a null or differently typed result
                // throws into the general catch.
                LogOnResult result = (LogOnResult)(object)CgiSender.Instance.CallCgi(httpConnection, "Camera_Check_Authorization_Cgi", CgiSender.GetRandomValue);
                if (result == LogOnResult.Success)
                {
                    status = DeviceEditorDataModel.DeviceStatus.Ok;
                }
                else if (result == LogOnResult.InvalidAdmin)
                {
                    status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE;
                }
                else if (result == LogOnResult.EquipmentLogonCerificationError)
                {
                    status = DeviceEditorDataModel.DeviceStatus.AUTHORIZATION_FAILURE;
                }
                else if (result == LogOnResult.OperationMustBeAssigned)
                {
                    status = DeviceEditorDataModel.DeviceStatus.MUST_BE_ASSIGNED;
                }
                else if (result == LogOnResult.OperationCancel)
                {
                    status = DeviceEditorDataModel.DeviceStatus.OPERATION_CANCEL;
                }
            }
            catch (System.Net.WebException ex)
            {
                //WebException
                System.Diagnostics.Trace.WriteLine(string.Format("Web Exception: Host Name:{0} Error:{1}", httpConnection.HostName, ex.ToString()));
                bool? contains = ex?.Data.Contains("errcode");
                if (contains == true)
                {
                    int errorCode = (int)(ex?.Data["errcode"]);
                    switch (errorCode)
                    {
                        case 1:
                            status = DeviceEditorDataModel.DeviceStatus.HttpFailed_HostNotFound; // ホストが見つからない
                            break;
                        case 2:
                            status = DeviceEditorDataModel.DeviceStatus.HTTP_CONNECTION_FAILURE; // Portへの接続が失敗した
                            break;
                        case 4:
                            status = DeviceEditorDataModel.DeviceStatus.HttpFailed_TimeOut; // タイムアウトエラー
                            break;
                        case 16:
                            status = DeviceEditorDataModel.DeviceStatus.HTTPS_CONNECTION_FAILURE; // HTTPSプロトコルエラー / サーバ証明書チェックエラー
                            break;
                        default:
                            // Unknown codes become an HTTP authorization failure here, where
                            // CheckAuthorizationCamera reports AUTHORIZATION_FAILURE.
                            status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE; // その他エラー
                            break;
                    }
                }
                else
                {
                    // A WebException without errcode gets the same HTTP fallback.
                    status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE; // その他エラー
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Exception: Host Name:{0} Error:{1}", httpConnection.HostName, ex.ToString()));
                // Non-web exceptions, including cast failures, also become an HTTP authorization
                // failure.
                status = DeviceEditorDataModel.DeviceStatus.HTTP_AUTHORIZATION_FAILURE; // 認証エラー
            }

            return status;
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        private void cancel()
        {
            // With no worker there is nothing to cancel, so the call is ignored.
            if (_bw == null) { return; }
            // This only sets the pending flag that CheckCancel reads between attempts in
            // CheckNetworkCamera; a request already in progress runs to completion.
            _bw.CancelAsync(); // キャンセルします。
        }

        /// <summary>
        /// キャンセル確認
        /// </summary>
        /// <returns></returns>
        private bool CheckCancel()
        {
            // Without a worker, cancellation is never reported and the retry loop runs all its
            // attempts.
            if (_bw == null) { return false; }
            return _bw.CancellationPending; // キャンセルしているか確認します。
        }
    }
}
