/*
 * Sends each live-monitor notice or request to every service client listed in serciceDic under
 * this instance's group key. Most methods write a sequence arrow and a START line, build one
 * payload object, hand that same object to each client in turn, and write END. A client that
 * throws ends the loop, so the clients after it are not called. Only StopAllAreaNty(int, bool)
 * catches per client and carries on. Errors are written to the trace-error log instead of being
 * thrown, so callers get no exception back. The two request methods return a bool taken from the
 * clients' replies, and CroppingNty moves its send onto a background thread first.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public partial class ClientWcfCtrl : IDisposable
    {
        /// <summary>
        /// 画角変更終了通知
        /// </summary>
        /// <param name="callControl">画角変更</param>
        public void EndExclusionCtlNty(ConstantManager.CallControls callControl)
        {
            // The option check sits inside the try as well, so a failure there is logged in the
            // same way as a failure in a client call.
            try
            {
                // Without the ExternalCooperation option the method returns here without a word:
                // it writes no START or END line and tells no client.
                if (!ConstantManager.OptionList.Exists(x => x == LicenceKeyManage.OptionFunction.ExternalCooperation))
                {
                    return;
                }

                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                switch (callControl)
                {
                    // External, Gui and Event each write the same sequence arrow, tagged with the
                    // call control's name, and then a START line. None and any other value write
                    // nothing here, yet the END line below is still printed for them.
                    case ConstantManager.CallControls.External:
                        APLog.SeqArrowOpeToLiveIp($"★{callControl} ");
                        APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");
                        break;
                    case ConstantManager.CallControls.Gui:
                        APLog.SeqArrowOpeToLiveIp($"★{callControl} ");
                        APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");
                        break;
                    case ConstantManager.CallControls.Event:
                        APLog.SeqArrowOpeToLiveIp($"★{callControl} ");
                        APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");
                        break;
                    case ConstantManager.CallControls.None:
                        break;
                    default:
                        break;
                }

                // The same call control picks which client method is called, so an External end
                // reaches EndExclusionCtlExternalNty on each client. None and any other value
                // still walk the list but call nothing on it.
                foreach (var i in serciceDic[this._grupId])
                {
                    switch (callControl)
                    {
                        case ConstantManager.CallControls.External:
                            i.EndExclusionCtlExternalNty();
                            break;
                        case ConstantManager.CallControls.Gui:
                            i.EndExclusionCtlGuiNty();
                            break;
                        case ConstantManager.CallControls.Event:
                            i.EndExclusionCtlEventNty();
                            break;
                        case ConstantManager.CallControls.None:
                            break;
                        default:
                            break;
                    }
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                // The catch logs only the exception message, joined straight onto the method name
                // with no separator, so the stack trace is lost.
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }        
        }

        /// <summary>
        /// Event通知の右クリックメニュー非表示にする
        /// </summary>
        public void CloseContextMenuNty()
        {
            // This notice writes no sequence arrow before START and sends no payload; each client
            // just gets SvCloseContextMenuEventNty.
            try
            {
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");
                foreach (var i in serciceDic[this._grupId])
                {
                    i.SvCloseContextMenuEventNty();
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 音声抽出機能の変更通知
        /// </summary>
        /// <param name="type">音声抽出機能種別</param>
        /// <param name="msgData">設定モード</param>
        public void ExtractionAudioNty(SvExtractionAudioNtyData.AudioType type, string msgData = "")
        {

            try
            {
                // As with CloseContextMenuNty, no sequence arrow is written, so this notice shows
                // up only in the START/END lines.
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                // msgData defaults to an empty string, so a caller that leaves it out still sends
                // a payload whose settingMode is empty. The audio type goes as a separate argument
                // on each client call.
                var data = new SvExtractionAudioNtyData();
                data.settingMode = msgData;

                foreach (var i in serviceClientList)
                {
                    i.SvExtractionAudioNty(type, data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }      
        }

        /// <summary>
        /// 切り出し機能の変更通知
        /// </summary>
        /// <param name="type">切り出し通知種別</param>
        public void CroppingNty(SvCroppingNtyData.CroppingAreaType type, string data, int areaMode, int selectArea)
        {
            try
            {
                // Thread-pool threads are background threads, so Task.Run re-enters this method on
                // a thread that passes this check and goes on to send. The original caller returns
                // at once and does not wait for the clients. Because of that, a notice the caller
                // sends right afterwards on its own thread can reach the clients before this one.
                if (Thread.CurrentThread.ThreadState != System.Threading.ThreadState.Background)
                {
                    Task.Run(() =>
                    {
                        // Any exception in the re-entered call is caught by that call's own try
                        // block, so the task does not end faulted and nothing waits on it.
                        CroppingNty(type, data, areaMode, selectArea);
                    });
                    return;
                }

                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                // START is written here and again inside CroppingNtyNoBackgroundConversion. One
                // cropping notice on this path therefore writes two sequence arrows and two
                // START/END pairs, one under each method name.
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                // The send itself happens in the other public method. Calling that method directly
                // sends on the caller's own thread, with no hand-off.
                this.CroppingNtyNoBackgroundConversion(type, data, areaMode, selectArea);

                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
        /// <summary>
        /// 切り出し機能の変更通知（バックグラウンドスレッドへの切り替えを行わない）
        /// </summary>
        /// <param name="type">切り出し通知種別</param>
        public void CroppingNtyNoBackgroundConversion(SvCroppingNtyData.CroppingAreaType type, string data, int areaMode, int selectArea)
        {
            // Everything runs on the calling thread, so the caller is blocked until every client
            // call has returned.
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                // Each method does its own group lookup under _grupId. If the lookup fails, it is
                // caught below like a client failure and no client is told.
                var serviceClientList = serciceDic[this._grupId];
                // One SvCroppingNtyData carries the area mode, the selected area and the message
                // text. The crop type is not in the payload; it goes as a separate argument on
                // each client call.
                var dataToSv = new SvCroppingNtyData();

                //-----[SET DATA]-----
                dataToSv.areaMode = areaMode;
                dataToSv.selectArea = selectArea;
                dataToSv.msgdata = data;


                foreach (var i in serviceClientList)
                {
                    i.SvCroppingNty(type, dataToSv);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 音声抽出機能の音量変更通知
        /// </summary>
        /// <param name="type">音声抽出音量機能</param>
        /// <param name="volume">ボリューム</param>
        public void VolumeNty(SvVolumeNtyData.VolumeType type, int volume)
        {

            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                // Only the volume goes into the payload. Which volume setting it applies to is
                // given by type, passed beside it on each call.
                var data = new SvVolumeNtyData();

                data.volume = volume;

                foreach (var i in serviceClientList)
                {
                    i.SvVolumeNty(type, data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
        /// <summary>
        /// Packs the equipment, camera, channel and PTZ preset numbers into one
        /// SvPresetLinkageNtyData and sends it to each client, with no type argument. The numbers
        /// are passed through as given and are not range-checked here.
        /// </summary>
        public void PresetLinkageNty(int equipmentID, int cameraID, int cameraCh, int ptzPreset)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                var data = new SvPresetLinkageNtyData();

                data.equipmentID = equipmentID;
                data.cameraID = cameraID;
                data.cameraCh = cameraCh;
                data.ptzPreset = ptzPreset;

                foreach (var i in serviceClientList)
                {
                    i.SvPresetLinkageNty(data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 検索機能キック時のカメラID通知
        /// </summary>
        /// <param name="cameraID">カメラID</param>
        public void ChangeSelectAreaNty(int cameraID)
        {

            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                var data = new SvChangeSelectAreaNtyData();

                // The camera ID is copied as given with no range check here, so a zero or negative
                // ID reaches the clients unchanged.
                data.CameraID = cameraID;

                foreach (var i in serviceClientList)
                {
                    i.SvChangeSelectAreaNty(data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// [魚眼MIC]補正モード変更通知
        /// </summary>
        /// <param name="decodeMode"></param>
        public void ChangeFisheyeDecNty(FishEyeReceiveModeType decodeMode)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                var data = new SvClearFisheyeDecNtyData();

                // The mode is stored as its integer value in decodeMode and sent through
                // SvClearFisheyeDecNty. Renumbering the enum's members therefore changes the
                // numbers the clients receive.
                data.decodeMode = (int)decodeMode;

                foreach (var i in serviceClientList)
                {
                    i.SvClearFisheyeDecNty(data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 選択マークをつけたいカメラIDの通知
        /// </summary>
        /// <param name="cameraID"></param>
        public void SelectCamIdNty(int cameraID)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                var data = new SvSelectCamIdNtyData();

                // The ID goes into the payload's cameraId field unchanged, the same way
                // ChangeSelectAreaNty fills its CameraID.
                data.cameraId = cameraID;

                foreach (var i in serviceClientList)
                {
                    i.SvSelectCamIdNty(data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 参照するエンジンの切り替え
        /// </summary>
        /// <param name="type"></param>
        /// <param name="morPcNtyData"></param>
        public void MorPcNty(SvMorPcNtyData.MorPcType type, SvMorPcNtyData morPcNtyData)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                // No payload is built here. The caller's SvMorPcNtyData object is forwarded as it
                // is, so whatever the caller put in it, null included, is what each client gets.
                var serviceClientList = serciceDic[this._grupId];

                foreach (var i in serviceClientList)
                {
                    i.SvMorPcNty(type, morPcNtyData);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// シーケンス更新通知
        /// </summary>
        /// <param name="tabId"></param>
        public void SetSequenceTimerNty(int tabId)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var services = serciceDic[this._grupId];

                // The tab ID is sent as a bare int, with no payload object around it.
                foreach (var client in services)
                {
                    client.SvSetSequenceTimerNty(tabId);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
        /// <summary>
        /// 3D-DNR画像種別変更通知
        /// </summary>
        /// <param name="flg"></param>
        public void AreaImageNty(bool flg)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var services = serciceDic[this._grupId];

                // The flag is sent as a bare bool; this method only forwards it.
                foreach (var client in services)
                {
                    client.SvAreaImageNty(flg);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
        /// <summary>
        /// 画面全体変更通知
        /// </summary>
        /// <param name="value"></param>
        public void StopAllAreaNty(int value = 0)
        {
            // Calling with no argument sends value 0. A throwing client ends this loop, unlike in
            // the two-argument overload below.
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var services = serciceDic[this._grupId];

                foreach (var client in services)
                {
                    client.SvStopAllAreaNty(value, false);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }
        /// <summary>
        /// 画面全体変更通知（停止種別で指定）
        /// </summary>
        public void StopAllAreaNty(SvStopAllAreaNtyData.StopAreaType type)
        {
            // The cast resolves to the single-int overload, since the two-argument one needs a
            // bool. The clients therefore receive the stop type's underlying number.
            StopAllAreaNty((int)type);
        }

        /// <summary>
        /// Same notice as StopAllAreaNty(int), but it passes the caller's flag (isClose of the
        /// server's notice). The one-argument overload always sends false.
        /// </summary>
        public void StopAllAreaNty(int value, bool delayFlag)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var services = serciceDic[this._grupId];

                foreach (var client in services)
                {
                    // This inner try means a failing client costs only its own notice: the error
                    // is logged and the loop goes on. For example, with three clients where the
                    // second throws, the first and third still receive the stop.
                    try
                    {
                        client.SvStopAllAreaNty(value, delayFlag);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
                    }
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");
            }
            catch (Exception ex)
            {
                // The outer catch now covers only the group lookup, the enumeration of the list
                // and the logging calls.
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }


        /// <summary>
        /// [Event通知]ライブ画面表示要求
        /// </summary>
        /// <param name="type"></param>
        /// <param name="areaMode"></param>
        /// <param name="selectArea"></param>
        /// <param name="equipmentID"></param>
        /// <param name="cameraID"></param>
        /// <param name="alarmMessage"></param>
        public void LiveStartNty(SvLiveStartNtyData.LiveType type, int areaMode, int selectArea, int equipmentID, int cameraID,
            string alarmMessage)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                // All five values go into one SvLiveStartNtyData, and alarmMessage is copied as
                // given. The live type travels as a separate argument on each client call.
                var data = new SvLiveStartNtyData();


                //-----[SET DATA]-----
                data.areaMode = areaMode;
                data.selectArea = selectArea;          
                data.equipmentID = equipmentID;
                data.cameraID = cameraID;
                data.alarmMessage = alarmMessage;

                foreach (var i in serviceClientList)
                {
                    i.SvLiveStartNty(type, data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 選択枠の状態変更通知
        /// </summary>
        /// <param name="type">状態変更種別</param>
        public void ResetSelNty(SvResetSelNtyData.ResetType type, int value)
        {
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                var data = new SvResetSelNtyData();

                // The value goes into the payload's val field, and the reset type goes beside it
                // as a separate argument.
                data.val = value;

                foreach (var i in serviceClientList)
                {
                    i.SvResetSelNty(type, data);
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// PC_MOR切替判定
        /// （Pluginにチェック要求を行う）
        /// </summary>
        /// <returns>切替状態</returns>
        public bool JudgePcMorModeReq()
        {
            // The result starts as false. If there are no clients, no reply has result true, or
            // the lookup throws, the method answers false.
            bool judgePcMor = false;
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];

                foreach (var i in serviceClientList)
                {
                    var resData = i.SvJudgePcMorModeReq();

                    // Replies whose result is false are ignored, and among the successful replies
                    // the last one in the loop wins. For example, replies (true, true) then (true,
                    // false) give false, while (true, true) then (false, false) give true.
                    if (resData.result)
                    {
                        judgePcMor = resData.judgePcMor;
                    }
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }

            // If a client throws partway through, the value already taken from earlier replies is
            // returned; it is not reset to false.
            return judgePcMor;
        }

        /// <summary>
        /// Sends areaMode and selectArea in one request object to each client. It returns the
        /// getDisioration flag from the last reply whose result is true, following the same pattern
        /// as JudgePcMorModeReq.
        /// </summary>
        public bool DistortionCorrectionReq(int areaMode, int selectArea)
        {
            // False is the answer when no client succeeds. For example, a single client replying
            // result false with getDisioration true still gives false.
            bool getDisioration = false;
            try
            {
                // 受け渡し順序確認ログ出力用（シーケンスログフィルタ対象）
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} START");

                var serviceClientList = serciceDic[this._grupId];
                var data = new SvDistortionCorrectionReqData();

                //-----[SET DATA]-----
                data.areaMode = areaMode;
                data.selectArea = selectArea;

                foreach (var i in serviceClientList)
                {
                    var resData = i.SvDistortionCorrectionReq(data);

                    if (resData.result)
                    {
                        // A later successful reply overwrites an earlier one, so the order of
                        // clients in the group list decides the answer when they disagree.
                        getDisioration = resData.getDisioration;
                    }
                }
                APLog.Print("WCF   　", APLog.LogLevel.IPType, $"{MethodBase.GetCurrentMethod().Name} END");

            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.TraceError, MethodBase.GetCurrentMethod().Name + ex.Message);
            }

            return getDisioration;
        }
    }
}
