/*
 * Checks whether a network recorder answers the catalog-information CGI, turns the answer into a
 * DeviceStatus, and hands the last response back through getInfoData. Each of up to 1 +
 * httpRetryCount rounds sends the request twice and stops at the first result it knows how to map.
 * If neither request gives such a result, the round can fall back to querying a VideoInsight
 * server directly; that server's version and serial are checked before a synthetic successful
 * response is built. Cancel checks placed between the steps let the method return Cancel early.
 * After the loop, a missing response becomes Disconnection, and a Normal status whose result
 * CheckResult rejects is downgraded.
 */
using System;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System.Linq;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel;
using System.ServiceProcess;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器カタログ情報取得一覧設定クラス
    /// </summary>
    public partial class EquipmentCatalogListSetting
    {
        /// <summary>
        /// RL202815 NRからの予約or自動番組入力のための通信確認
        /// 
        /// 左ペインの起動時通信確認処理を流用
        /// </summary>
        /// <param name="httpConnection"></param>
        /// <param name="httpRetryCount"></param>
        /// <param name="httpRetryWaitTime"></param>
        /// <param name="dataModel"></param>
        /// <param name="getInfoData"></param>
        /// <returns></returns>
        private DeviceStatus CheckNetworkRecorder(
            HttpConnection httpConnection,
            int httpRetryCount,
            int httpRetryWaitTime,
            EquipmentSettingDataModel dataModel,
            ref GetInfoData getInfoData)
        {
            // The Disconnection value is overwritten straight away by AuthenticationError. That is
            // what comes back if every round ends without a mapped result and the post-loop checks
            // change nothing. Clearing getInfoData makes a caller see null when the method is
            // cancelled before any request is sent.
            DeviceStatus devStatus = DeviceStatus.Disconnection;
            getInfoData = null;

            // NRの場合、接続確認だけの状態なので接続不可とする
            devStatus = DeviceStatus.AuthenticationError;

            // 取得リトライ回数＋１回分、機器カタログ情報取得を試行
            for (int counter = 0; counter < (1 + httpRetryCount); counter++)
            {
                // キャンセル時は終了
                if (this.CheckCancel())
                {
                    // Checked before each request, so a cancel stops the method without waiting
                    // for another HTTP round trip. getInfoData keeps whatever the last request
                    // returned, or null in the first round.
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                    return DeviceStatus.Cancel;
                }

                // カタログ情報取得CGI送信
                getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(httpConnection, EquipmentHardwareType.Normal, 0);

                // 正常に応答した場合はループを抜ける
                if (getInfoData.Result == CatalogInfoCallCgiResult.Success)
                {

                    // Success maps to Normal. Each branch below maps one terminal CGI result to
                    // its DeviceStatus and leaves the retry loop, and any result not listed falls
                    // through to the next attempt in the same round.
                    devStatus = DeviceStatus.Normal;
                    break;
                    // 認証エラーの場合
                }
                else if ((getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError)
                    || (getInfoData.Result == CatalogInfoCallCgiResult.Error))
                {
                    // Both the authentication failure and the generic Error result end the loop as
                    // AuthenticationError, so a caller cannot tell them apart from the status
                    // alone.
                    devStatus = DeviceStatus.AuthenticationError;
                    break;
                    // 製品ライセンス切れの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.LicenceExpired)
                {

                    devStatus = DeviceStatus.LicenceOver;
                    break;
                    // NWライセンス期限切れの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.ExpirationOfNWLicense)
                {

                    devStatus = DeviceStatus.ExpirationOfNWLicense;
                    break;
                    // NWライセンスなしの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.RequiredNWLicense)
                {

                    devStatus = DeviceStatus.RequiredNWLicense;
                    break;
                    // Vi ライセンスチェックが出来なかった場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.FailedToCheckviLicense)
                {

                    devStatus = DeviceStatus.FailedToCheckviLicense;
                    break;
                    // Vi Serverに登録できなかった場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.FailedInVIRegister)
                {

                    devStatus = DeviceStatus.FailedInVIRegister;
                    break;
                    // 最大接続数を超えている場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.OverConnectionNumber)
                {

                    devStatus = DeviceStatus.OverConnectionNumber;
                    break;
                    // 設定値範囲外の場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.SettingValueOutOfRange)
                {

                    devStatus = DeviceStatus.SettingValueOutOfRange;
                    break;
                    // 他ソフトからの操作で、ライブ表示に切り替わり済みの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.AlreadyOtherSoftOperated)
                {

                    devStatus = DeviceStatus.AlreadyOtherSoftOperated;
                    break;
                }

                // キャンセル時は終了
                if (this.CheckCancel())
                {
                    // The round's second request is sent immediately, with no wait, after an
                    // unmapped first result. The wait only comes at the end of the round.
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                    return DeviceStatus.Cancel;
                }

                // カタログ情報取得CGIリトライ時
                getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(httpConnection, EquipmentHardwareType.Normal, 0);

                // 正常に応答した場合はループを抜ける
                if (getInfoData.Result == CatalogInfoCallCgiResult.Success)
                {

                    // Same mapping as after the first request. With httpRetryCount 2 there are
                    // three rounds, so up to six CGI requests are sent in total.
                    devStatus = DeviceStatus.Normal;
                    break;
                    // 認証エラーの場合
                }
                else if ((getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError)
                    || (getInfoData.Result == CatalogInfoCallCgiResult.Error))
                {
                    devStatus = DeviceStatus.AuthenticationError;
                    break;
                    // 製品ライセンス切れの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.LicenceExpired)
                {

                    devStatus = DeviceStatus.LicenceOver;
                    break;
                    // NWライセンス期限切れの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.ExpirationOfNWLicense)
                {

                    devStatus = DeviceStatus.ExpirationOfNWLicense;
                    break;
                    // NWライセンスなしの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.RequiredNWLicense)
                {

                    devStatus = DeviceStatus.RequiredNWLicense;
                    break;
                    // Vi ライセンスチェックが出来なかった場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.FailedToCheckviLicense)
                {

                    devStatus = DeviceStatus.FailedToCheckviLicense;
                    break;
                    // Vi Serverに登録できなかった場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.FailedInVIRegister)
                {

                    devStatus = DeviceStatus.FailedInVIRegister;
                    break;
                    // 最大接続数を超えている場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.OverConnectionNumber)
                {

                    devStatus = DeviceStatus.OverConnectionNumber;
                    break;
                    // 設定値範囲外の場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.SettingValueOutOfRange)
                {

                    devStatus = DeviceStatus.SettingValueOutOfRange;
                    break;
                    // 他ソフトからの操作で、ライブ表示に切り替わり済みの場合
                }
                else if (getInfoData.Result == CatalogInfoCallCgiResult.AlreadyOtherSoftOperated)
                {

                    devStatus = DeviceStatus.AlreadyOtherSoftOperated;
                    break;
                }

                // キャンセル時は終了
                if (this.CheckCancel())
                {
                    // Last cancel check before the VideoInsight fallback, which opens a separate
                    // connection and can take its own time.
                    APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                    return DeviceStatus.Cancel;
                }

                // VIASの場合はWJ-NV400相当のダミー情報を返却する
                if (getInstallLanguage() != ""
                    && getInfoData.Result != CatalogInfoCallCgiResult.Success
                    && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VideoInsight_Server))
                {
                    // Only reached when both requests gave an unmapped result, so the Success test
                    // in the condition above always holds here. The fallback therefore depends on
                    // the install-language check and on the VideoInsight_Server option being
                    // licensed. It connects with the recorder's address, HTTP port and credentials
                    // from dataModel; the port is cast to UInt16.
                    ASM970.Lib.VIApi.LibVIAPILight videoInsightServer = new ASM970.Lib.VIApi.LibVIAPILight();
                    videoInsightServer.IPAddr = dataModel.IpAddress;
                    videoInsightServer.Port = (UInt16)dataModel.HttpPort;
                    videoInsightServer.UserName = dataModel.UserName;
                    videoInsightServer.Password = dataModel.Password;
                    // Only a 0 return from Open goes on to ask for server info. The server object
                    // is closed and disposed right after GetServerInfo, so no connection is held
                    // during the checks below. If Open fails or si is null, getInfoData still
                    // holds the second CGI result.
                    if (videoInsightServer.Open() == 0)
                    {
                        var si = videoInsightServer.GetServerInfo();
                        videoInsightServer.Close();
                        videoInsightServer.Dispose();
                        videoInsightServer = null;

                        if (si != null)
                        {
                            // The reported version is logged before it is checked, so a rejected
                            // server still leaves its version in the log.
                            APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, $"workProgressDialog_DoWork ：VI Version = {si.Version}");

                            // Minimum accepted server version, compared part by part as 6.2.18.1.
                            const int MajorVer = 6;
                            const int MinorVer = 2;
                            const int SpecVer = 18;
                            const int RevisionNum = 1;

                            // バージョン内容を細かく分けて、判定
                            var v = si.Version;
                            // The version must have exactly four dot-separated parts. For example,
                            // "6.2.18" has three parts and ends the whole retry loop with
                            // ConnectError, not just this block.
                            var spl = v.Split('.');
                            var vlist = new int[] { MajorVer, MinorVer, SpecVer, RevisionNum };
                            int i = 0;
                            if (spl.Length != vlist.Length) {// どうかしてる
                                devStatus = DeviceStatus.ConnectError;
                                break;
                            }
                            for (i = 0; i < vlist.Length; i++) {
                                if (int.TryParse(spl[i], out int dig)) {
                                    if (dig > vlist[i]) {  // この要素はスルー
                                        break;
                                    }
                                    else if (dig < vlist[i]) {
                                        i = -1;
                                        break;
                                    }
                                }
                            }
                            // i is -1 only when the first part that differs is below its limit;
                            // 6.2.18.1 itself is accepted. This break ends the retry loop with
                            // ConnectError, so no further requests are sent.
                            if (i < 0) {
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, $"workProgressDialog_DoWork ★VIサーバーのバージョン不正の為終了");
                                devStatus = DeviceStatus.ConnectError;
                                break;
                            }

                            // mac→ "%02x-%02x-%02x-%02x-%02x-%02x"
                            string Ms = null;
                            try {
                                // PhysicalAddress.Parse acts only as a format check and its result
                                // is discarded. The slicing then puts a dash after each pair of
                                // the first twelve characters, so "0011AABBCCDD" becomes
                                // "00-11-AA-BB-CC-DD".
                                System.Net.NetworkInformation.PhysicalAddress.Parse(si.ServerSerial);  // mac→必要です
                                Ms = $"{si.ServerSerial.Substring(0, 2)}-{si.ServerSerial.Substring(2, 2)}-{si.ServerSerial.Substring(4, 2)}-{si.ServerSerial.Substring(6, 2)}-{si.ServerSerial.Substring(8, 2)}-{si.ServerSerial.Substring(10, 2)}";
                            }
                            catch (System.Exception) {
                                // Any exception from the check or from the Substring calls, for
                                // example a serial shorter than twelve characters, ends the retry
                                // loop with ConnectError. The rejected serial is logged.
                                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, $"workProgressDialog_DoWork ★VIサーバーのMACアドレス不正の為終了 mac={si.ServerSerial}");
                                devStatus = DeviceStatus.ConnectError;
                                break;
                            }

                            // A synthetic catalog entry keyed by the formatted serial replaces the
                            // CGI response. Its Success result makes the mapping below return
                            // Normal and is what the caller receives through getInfoData.
                            var gi = new GetInfoItem(Ms, "VideoInsight IP Server", "1.00", "1.00");
                            getInfoData = new GetInfoData(CatalogInfoCallCgiResult.Success, gi);
                        }
                    }

                    // After a successful fallback this yields Normal. Otherwise getInfoData is
                    // still the second CGI result, which was already found unmapped, so control
                    // falls through to the cancel check.
                    if (getInfoData.Result == CatalogInfoCallCgiResult.Success) {

                        devStatus = DeviceStatus.Normal;
                        break;
                        // 認証エラーの場合
                    }
                    else if ((getInfoData.Result == CatalogInfoCallCgiResult.AuthenticationError)
                        || (getInfoData.Result == CatalogInfoCallCgiResult.Error)) {
                        devStatus = DeviceStatus.AuthenticationError;
                        break;
                        // 製品ライセンス切れの場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.LicenceExpired) {

                        devStatus = DeviceStatus.LicenceOver;
                        break;
                        // NWライセンス期限切れの場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.ExpirationOfNWLicense) {

                        devStatus = DeviceStatus.ExpirationOfNWLicense;
                        break;
                        // NWライセンスなしの場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.RequiredNWLicense) {

                        devStatus = DeviceStatus.RequiredNWLicense;
                        break;
                        // Vi ライセンスチェックが出来なかった場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.FailedToCheckviLicense) {

                        devStatus = DeviceStatus.FailedToCheckviLicense;
                        break;
                        // Vi Serverに登録できなかった場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.FailedInVIRegister) {

                        devStatus = DeviceStatus.FailedInVIRegister;
                        break;
                        // 最大接続数を超えている場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.OverConnectionNumber) {

                        devStatus = DeviceStatus.OverConnectionNumber;
                        break;
                        // 設定値範囲外の場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.SettingValueOutOfRange) {

                        devStatus = DeviceStatus.SettingValueOutOfRange;
                        break;
                        // 他ソフトからの操作で、ライブ表示に切り替わり済みの場合
                    }
                    else if (getInfoData.Result == CatalogInfoCallCgiResult.AlreadyOtherSoftOperated) {

                        devStatus = DeviceStatus.AlreadyOtherSoftOperated;
                        break;
                    }

                    // キャンセル時は終了
                    if (this.CheckCancel()) {
                        // Rounds that reach the end without a break sleep for the _retryWaitTime
                        // field before the next round; this includes the final round and rounds
                        // that skipped the fallback.
                        APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, string.Format("接続確認：キャンセル. IPAddress:{0} Model Name:{1}", dataModel.IpAddress, dataModel.ModelName));
                        return DeviceStatus.Cancel;
                    }
                }

                // リトライ待ち合わせ
                System.Threading.Thread.Sleep(_retryWaitTime);
            }

            // GetInfoエラー
            if (getInfoData == null)
            {
                // A null response here means the loop ran no rounds at all, as with httpRetryCount
                // of -1. Every completed request assigns getInfoData, and its Result is read
                // straight after.
                devStatus = DeviceStatus.Disconnection;
            }
            else if (!CheckResult(getInfoData.Result))
            {
                // The status is logged before any change. Only a Normal status is downgraded to
                // Disconnection; error statuses set inside the loop are kept as they are.
                APLog.Print("EquipmentCatalogSetting", APLog.LogLevel.Information, string.Format("GetInfo取得失敗 Status:{0} IPAddress:{1} Model Name:{2}", devStatus, dataModel.IpAddress, dataModel.ModelName));

                // 接続可能であったが、サポート外の場合
                if (devStatus == DeviceStatus.Normal)
                    devStatus = DeviceStatus.Disconnection;
            }

            // Cancel returns happen earlier, so this returns the mapped, fallback or post-checked
            // status, with getInfoData holding the response it came from.
            return devStatus;
        }//CheckNetworkRecorder()
    }
}
