/*
 * Context-menu and helper logic for the live monitor main form: operation logging, popup focus
 * handling, mutex wrappers, face, person and alarm search menu actions, cropping and installation
 * display toggles, stream check marks, a fisheye-correction check, and notifications to connected
 * clients. Several handlers start a new thread that loops over ServerImpl.Clients and calls one
 * notification method on each, so the handler returns without waiting for those calls. The search
 * menu handlers share one pattern: they store a mode in uiaImageArea.ParticularPersonMenuSelect,
 * call cmnFaceImageSelect_Click, and reset the mode to None. The form kind held in _LiveMonitorIdx
 * decides both the logged form name and the stream error type sent to clients.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using System.ServiceModel;
using System.Collections.Concurrent;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.FW.Exceptions;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// MainForm
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// 操作履歴ログ出力
        /// </summary>
        /// <param name="logMasseg">ログメッセージ</param>
        /// <param name="equipment">Equipmentログフラグ</param>
        /// <param name="camera">Cameraログフラグ</param>
        /// <param name="allInfo">全Camera一括ログフラグ</param>
        private void OperationLogWriterLap(string logMasseg, bool equipment = false, bool camera = false, bool allInfo = false, bool selectUserName = false)
        {
            // When the matching flag is false these stay 0, so 0 is written in place of the
            // equipment or camera ID.
            int equipLog = 0;
            int cameraLog = 0;
            string optLogFormName;

            // The form name comes from the form kind. Any kind other than the two checked here
            // logs an empty form name.
            if (_LiveMonitorIdx == (int)FormKind.Live2MainForm)
            {
                optLogFormName = "OPE_LOG_FORMNAME_FULLSCREEN";
            }
            else if (_LiveMonitorIdx == (int)FormKind.LiveMainForm)
            {
                optLogFormName = OPELOG_FORM_MAIN;
            }
            else
            {
                optLogFormName = "";
            }

            // With allInfo, one entry is written per displayed image, taking IDs from each image
            // rather than from the selected area. An empty collection writes nothing.
            if (allInfo == true)
            {
                foreach (var imageinfo in uiaImageArea.DisplayedImageInfoInfo)
                {
                    // Resetting on each pass keeps every entry independent of the previous image's
                    // IDs.
                    equipLog = 0;
                    cameraLog = 0;

                    if (equipment == true)
                    {
                        equipLog = imageinfo.equipmentID;
                    }

                    if (camera == true)
                    {
                        cameraLog = imageinfo.cameraID;
                    }

                    // With selectUserName, the five-argument Write overload is called with an
                    // empty fifth argument. Otherwise the four-argument overload is used.
                    if (selectUserName == true)
                    {
                        GuiLib.OperationLogWriter.Write(logMasseg, equipLog, cameraLog, optLogFormName, string.Empty);
                    }
                    else
                    {
                        GuiLib.OperationLogWriter.Write(logMasseg, equipLog, cameraLog, optLogFormName);
                    }
                }

                return;
            }
            else
            {
                if (equipment == true)
                {
                    equipLog = uiaImageArea.SelectAreaInfo.equipmentID;
                }

                if (camera == true)
                {
                    cameraLog = uiaImageArea.SelectAreaInfo.cameraID;
                    // A selected camera ID of 0 suppresses the entry entirely when camera logging
                    // is requested. An equipment ID of 0, by contrast, is still written.
                    if (cameraLog == 0)
                    {
                        return;
                    }
                }

                if (selectUserName == true)
                {
                    GuiLib.OperationLogWriter.Write(logMasseg, equipLog, cameraLog, optLogFormName, string.Empty);
                }
                else
                {
                    GuiLib.OperationLogWriter.Write(logMasseg, equipLog, cameraLog, optLogFormName);
                }
            }
        }

        #region ポップアップ

        /// <summary>
        /// ポップアップメニュー表示時にハンドルフォーカスを当てる	
        /// </summary>
        /// <param name="sender">センダパラメータ</param>
        /// <param name="e">ポップアップが閉じたという事象のイベントデータを含む</param>
        private void mnuPopUp_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Flags 0x0003 (SWP_NOSIZE | SWP_NOMOVE) raise the form to the top of the Z order
            // without moving or resizing it. The form is then repainted after the popup closes.
            SetWindowPos(this.Handle, HWND_TOP, 0, 0, 0, 0, 0x0003);
            this.Refresh();
        }

        #endregion

        /// <summary>
        /// Clears all equipment wait flags in the shared memory named by m_memName. On
        /// OutOfMemoryException the log is closed first and the whole process then exits with code
        /// 0. Any other exception is logged and handed to ExceptionManager.
        /// </summary>
        private void EquipmentIDProcWaitFlgAllOff()
        {
            try
            {
                SharedMemoryComponent.EquipmentIDProcWaitFlgAllOff(m_memName);
            }
            catch (OutOfMemoryException Err)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.NORMAL, "OutOfMemoryException発生の為、子プロセス終了 ex=" + Err.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("LiveMainForm", APLog.LogLevel.ERROR, "EquipmentIDProcWaitFlgAllOff() ★Exception ex=" + ex.ToString());
                ExceptionManager.Instance.ThrowException(ex);
            }
        }

        /// <summary>
        /// Mutexの取得を試みます（Mutex.WaitOne()のAbandonedMutexExceptionのラッパ）
        /// </summary>
        /// <param name="mutex">Mutex</param>
        /// <param name="timeout">タイムアウト値（ミリ秒）</param>
        /// <returns>true:成功 false:失敗</returns>
        static bool WaitMutex(Mutex mutex, int timeout)
        {
            try
            {
                // Returns true if ownership is obtained within the timeout in milliseconds and
                // false on timeout. The false argument means no synchronization context is exited.
                return mutex.WaitOne(timeout, false);
            }
            catch (AbandonedMutexException ex)
            {
                // An abandoned mutex is logged and reported as a failure (false) instead of
                // propagating the exception.
                APLog.Print("Program.WaitMutex", APLog.LogLevel.ERROR, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Mutexを解放します（Mutex.ReleaseMutex()のラッパ）
        /// </summary>
        /// <param name="mutex">Mutex</param>
        static void ReleaseMutex(Mutex mutex)
        {
            try
            {
                // A null mutex is ignored. Only AbandonedMutexException is caught and logged here.
                if (mutex != null)
                    mutex.ReleaseMutex();
            }
            catch (AbandonedMutexException ex)
            {
                APLog.Print("Program.ReleaseMutex", APLog.LogLevel.ERROR, ex.ToString());
            }
        }

        /// <summary>
        /// SD StreamError
        /// </summary>
        /// <param name="e"></param>
        public void SDStreamError(NetworkErrorEventArgs e)
        {
            // Copies the network error event into notification data on the calling thread, before
            // the worker thread captures it. The time is split into GMT, time zone and summertime,
            // and the error info enum is sent as its int value.
            ClSdStreamErrorNtyData data = new ClSdStreamErrorNtyData();
            data.equipmentID = e.EquipmentId;
            data.cameraId = e.CameraId;
            data.messageID = e.MessageId;
            data.networkErrorInfo = (int)e.NetworkErrorInfo;
            data.occurTime = e.RiseNetworkErrorTime.Gmt;
            data.timeZone = e.RiseNetworkErrorTime.TimeZone;
            data.summertime = e.RiseNetworkErrorTime.Summertime;
            data.appExeState = e.ApplicationExecutionStatus;

            Thread t = new Thread(new ThreadStart(delegate ()
            {
                APLog.SeqArrowLiveIpToOpe("ClSdStreamErrorNty");
                // The full-screen form kind notifies clients with the Ctrl error type. Every other
                // kind uses View.
                if (_LiveMonitorIdx == (int)FormKind.Live2MainForm)
                {
                    foreach (IClient client in ServerImpl.Clients)
                    {
                        client.ClSdStreamErrorNty(data, ClSdStreamErrorNtyData.SdStreamErrType.Ctrl);
                    }
                }
                else
                {
                    foreach (IClient client in ServerImpl.Clients)
                    {
                        client.ClSdStreamErrorNty(data, ClSdStreamErrorNtyData.SdStreamErrType.View);
                    }
                }
            }));
            t.Start();
        }



        /// <summary>
        /// パーティクラ顔検索(すばやく検索)
        /// </summary>
        private void cmnParticularPersonQuickSearch_Click(object sender, EventArgs e)
        {
            // Trace output is written at ERROR level.
            APLog.Print("LiveMainFormIP", APLog.LogLevel.ERROR, "★★★cmnParticularPersonQuickSearch_Click()");

            // The loop calls cmnFaceImageSelect_Click twice. On pass 0 it sees Quick, then the
            // mode is set to None. On pass 1 it sees None, and the mode ends as None when count
            // reaches 2.
            uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.Quick;
            int count = 0;
            while (count < 2)
            {
                cmnFaceImageSelect_Click(null, null);
                uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.None;
                count++;
            }
        }
        /// <summary>
        /// パーティクラ顔検索(フィルタ1で検索)
        /// </summary>
        private void cmnParticularPersonSetFilter1_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.ERROR, "★★★cmnParticularPersonSetFilter1_Click()");

            // Same two-pass pattern as quick search: the first call sees Filter1, the second sees
            // None.
            uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.ParticularPersonFilter1;
            int count = 0;
            while (count < 2)
            {
                cmnFaceImageSelect_Click(null, null);
                uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.None;
                count++;
            }
        }

        /// <summary>
        /// パーティクラ顔検索(フィルタ2で検索)
        /// </summary>
        private void cmnParticularPersonSetFilter2_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.ERROR, "★★★cmnParticularPersonSetFilter2_Click()");

            // Same two-pass pattern with Filter2 on the first call only.
            uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.ParticularPersonFilter2;
            int count = 0;
            while (count < 2)
            {
                cmnFaceImageSelect_Click(null, null);
                uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.None;
                count++;
            }
        }

        /// <summary>
        /// 顔検索(フィルタ1で検索)
        /// </summary>
        private void cmnFaceSearchSetFilter1_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.ERROR, "★★★cmnFaceSearchSetFilter1_Click()");

            // Same two-pass pattern, with FaceSearchFilter1 seen only by the first call.
            uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.FaceSearchFilter1;
            int count = 0;
            while (count < 2)
            {
                cmnFaceImageSelect_Click(null, null);
                uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.None;
                count++;
            }
        }
        /// <summary>
        /// 顔検索(フィルタ2で検索)
        /// </summary>
        private void cmnFaceSearchSetFilter2_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.ERROR, "★★★cmnFaceSearchSetFilter2_Click()");

            // Same two-pass pattern, with FaceSearchFilter2 seen only by the first call.
            uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.FaceSearchFilter2;
            int count = 0;
            while (count < 2)
            {
                cmnFaceImageSelect_Click(null, null);
                uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.None;
                count++;
            }
        }

        /// <summary>
        /// 警報検索(フィルタで検索)
        /// </summary>
        private void cmnAlarmSearchSetFilter_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.ERROR, "★★★cmnAlarmSearchSetFilter()");

            // Same two-pass pattern, with AlarmSearchFilter seen only by the first call.
            uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.AlarmSearchFilter;
            int count = 0;
            while (count < 2)
            {
                cmnFaceImageSelect_Click(null, null);
                uiaImageArea.ParticularPersonMenuSelect = (int)ComConstant.ParticularPersonMenuSelectInfo.None;
                count++;
            }
        }

        // カットアウトエリア表示モード
        private void cmnCroppingRectDisplayMode_CheckedChanged(object sender, EventArgs e)
        {
            // The check state is converted to 1 (checked) or 0 (unchecked) before it is passed on.
            int isChecked = Convert.ToInt32(cmnCroppingRectDisplayMode.Checked);

            uiaImageArea.ChangeCroppingRectDisplayMode(isChecked);
        }

        /// <summary>
        /// Sends ClCroppingAreaClickNty to every client on a new thread, but only for the two main
        /// form kinds. For any other kind nothing is sent.
        /// </summary>
        private void SetPopupBringToFront()
        {
            if (this._LiveMonitorIdx == (int)FormKind.LiveMainForm || this._LiveMonitorIdx == (int)FormKind.Live2MainForm)
            {
                Thread t = new Thread(new ThreadStart(delegate ()
                {
                    APLog.SeqArrowLiveIpToOpe("ClCroppingAreaClickNty");
                    foreach (IClient client in ServerImpl.Clients)
                    {
                        client.ClCroppingAreaClickNty();
                    }
                }));
                t.Start();
            }
        }

        /// <summary>
        /// DP-4000 M/O/R領域編集モード選択が押下された時の処理
        /// </summary>
        private void cmnPcMorRectEdit_Click(object sender, EventArgs e)
        {
            IVideoActiveX videoActiveX = null;
            // The video control for the selected position is returned through the out parameter.
            // If it is null or PC M/O/R is disabled, the start is skipped, but the wait, snapshot,
            // clear and send below still run.
            uiaImageArea.CheckCroppingAreaEnable(uiaImageArea.SelectPositon, out videoActiveX);
            if ((videoActiveX != null) && videoActiveX.PcMorEnable)
            {
                // Once PC M/O/R has started, the decode mode is forced to a half-cylindrical image
                // when distortion correction is enabled, otherwise to the original image.
                PCMORComponent.Instance.StartPCMOR(videoActiveX, videoActiveX.CameraId, false, uiaImageArea.ImageCount);
                if (videoActiveX.DistortionCorrectionEnable)
                {
                    videoActiveX.FishEyeDecodeEnabled = (int)FishEyeDecodeEnabledType.HalfCylindricalImage;
                }
                else
                {
                    videoActiveX.FishEyeDecodeEnabled = (int)FishEyeDecodeEnabledType.OriginalImage;
                }
            }
            //開始時にidActiveX.FishEyeDecodeEnabledを上から取得しているため、表示画像の取得前に少し時間をあける
            Thread.Sleep(PCMORComponent.Instance.PC_MOR_GET_IMAGE_WAIT_TIME);
            // The image and camera ID are read before cmnClear_Click runs further down, so they
            // still refer to the area that was selected when the menu was used.
            VideoImage videoImage = uiaImageArea.GetVideoDecodeImage(uiaImageArea.SelectPositon);
            int cameraID = uiaImageArea.SelectAreaInfo.cameraID;

            //キャンセル等の考慮で、各モードはあらかじめ通知しておく
            SendMorRectEditPrevAreaMode();

            // 全カメラの表示枠選択を解除する
            cmnClear_Click(null, null);

            // 画像を送信する
            uiaImageArea.SendSnapShot(videoImage, cameraID);
        }

        /// <summary>
        /// SendMorRectEditPrevAreaMode
        /// </summary>
        private void SendMorRectEditPrevAreaMode()
        {
            // Notifies every client of the previous-area mode on a new thread. Because that thread
            // runs on its own, the caller's later steps are not ordered relative to the
            // notifications.
            Thread t = new Thread(new ThreadStart(delegate ()
            {
                APLog.SeqArrowLiveIpToOpe("ClMorRectEditPrevAreaModeNty");
                foreach (IClient client in ServerImpl.Clients)
                {
                    client.ClMorRectEditPrevAreaModeNty();
                }
            }));

            t.Start();
        }

        /// <summary>
        /// ストリーム選択のチェックフラグを解除
        /// ストリーム選択のチェックフラグを解除する。
        /// </summary>
        private void ClearStreamCheckedFlag()
        {
            // Stream 2 is checked only when the area mode is not Normal and PlayStreamMode is 1.
            // In every other case stream 1 is checked, and exactly one of the two items is
            // checked.
            bool isSecondary = false;
            if (uiaImageArea.AreaMode != ImageAreaUC.AreaModeType.Normal && SettingData.Instance.PlayStreamMode == 1)
            {
                isSecondary = true;
            }
            cmnStreamControl1.Checked = !isSecondary;
            cmnStreamControl2.Checked = isSecondary;
        }

        /// <summary>
        /// ストリーム選択のチェックフラグを設定
        /// 渡されたストリームのチェックフラグをONにする。
        /// </summary>
        /// <param name="stream">ストリーム</param>
        private void SetStreamCheckedFlag(int stream)
        {
            // Any value other than Secondary checks stream 1, so the two items are always
            // opposite.
            cmnStreamControl1.Checked = !(stream == (int)ImageAreaUC.PlayStreamKind.Secondary);
            cmnStreamControl2.Checked = (stream == (int)ImageAreaUC.PlayStreamKind.Secondary);
        }

        /// <summary>
        /// フォーカスオーバーライド
        /// </summary>
        public new bool Focus()
        {
            // Calls from a non-UI thread are marshalled with Invoke and the boxed result is
            // unboxed. Because this method hides Form.Focus with new, a call through a
            // Control-typed reference reaches base.Focus without this marshalling.
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new DelegateFocus(Focus));
            }


            return base.Focus();
        }


        /// <summary>
        /// 魚眼補正・展開チェック
        /// 魚眼補正・展開がONになっているかチェックする。
        /// </summary>
        /// <param name="selectPositon">対象位置</param>
        /// <returns>True:ON, False:OFF</returns>
        private bool CheckFishEyeDec(int selectPositon)
        {
            // Returns true only when all of these hold: the icon type is in the listed models,
            // distortion correction is on, the receive mode is CenterAndCircum, the zoom check
            // passes, and the fisheye image size exceeds 640. For example, Normal decode at a zoom
            // other than OneTimes fails the zoom check, and a size of exactly 640 also yields
            // false.
            bool ret = false;

            string iconType = uiaImageArea.SelectAreaInfo.iconType;
            bool DistortionCorrectionEnabl = uiaImageArea.GetDistortionCorrectionEnable(selectPositon);
            ImageAreaUC.FishEyeReceiveModeType FishEyeReceiveMode;
            ImageAreaUC.FishEyeDecodeModeType fishEyeDec;
            uiaImageArea.GetFishEyeMode(selectPositon, out FishEyeReceiveMode, out fishEyeDec);
            ImageAreaUC.ElectronicZoomType electizeZoom = uiaImageArea.SelectAreaElectronicZoom;
            bool bElectronicZoomTypeCheck = true;
            // The zoom check fails only for Normal decode combined with a zoom other than
            // OneTimes. Any other decode mode passes whatever the zoom.
            if ((fishEyeDec == ImageAreaUC.FishEyeDecodeModeType.Normal) && (electizeZoom != ImageAreaUC.ElectronicZoomType.OneTimes))
            {
                bElectronicZoomTypeCheck = false;
            }

            // Model names are compared with case-sensitive ==. An unlisted or differently cased
            // type always yields false.
            if ((iconType == "ND400") || (iconType == "NV200") || (iconType == "FishEyeCamera") || (iconType == "NX400") || (iconType == "NX200") || (iconType == "NX300")
                || (iconType == "NX100") || (iconType == "NU101") || (iconType == "NU201") || (iconType == "NU300") || (iconType == "NU301") || (iconType == "NX210")
                || (iconType == "NX310") || (iconType == "NX410") || (iconType == "NX510"))
            {
                if (DistortionCorrectionEnabl && (FishEyeReceiveMode == ImageAreaUC.FishEyeReceiveModeType.CenterAndCircum))
                {
                    // PIVモードは調査用なので補正展開抑止対象外、展開モードで魚眼デコード画像が横サイズ640より大きい場合を補正展開抑止対象とする。
                    if (bElectronicZoomTypeCheck)
                    {
                        if (uiaImageArea.GetFishEyeImageSize(selectPositon) > 640)
                        {
                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 個別分散設定メニューが押下された時の処理
        /// </summary>
        private void cmnIndividualGroupSetting_Click(object sender, EventArgs e)
        {
            // The notification data is created with no fields set here and sent unchanged to each
            // client on a new thread.
            ClRegIndividualGroupNtyData data = new ClRegIndividualGroupNtyData();

            Thread t = new Thread(new ThreadStart(delegate ()
            {
                APLog.SeqArrowLiveIpToOpe("ClRegIndividualGroupNty");
                foreach (IClient client in ServerImpl.Clients)
                {
                    client.ClRegIndividualGroupNty(data);
                }
            }));

            t.Start();
        }

        /// <summary>
        /// 設置方表示メニューが押下された時の処理
        /// 当局で設置方表示を切り替える。
        /// </summary>
        private void cmnInstallationMethodDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is stored in MaintenanceData and written out for this form kind before
            // it is applied to every image area, so the saved value and the display are updated
            // together.
            int isChecked = Convert.ToInt32(cmnInstallationMethodDisplay.Checked);
            MaintenanceData.Instance.InstallationMethodDisplay = isChecked;
            MaintenanceData.Instance.WriteMaintenanceData(_LiveMonitorIdx);
            uiaImageArea.SetInstallationMethodDisplayForAllAreas(isChecked);
            //受信局には設置方表示切り替え通知は不要
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose (disposing true), not
            // from a finalizer, and base cleanup always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
