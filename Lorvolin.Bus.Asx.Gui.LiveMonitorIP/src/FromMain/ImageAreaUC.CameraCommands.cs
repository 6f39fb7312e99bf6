/*
 * Turns operator requests into device commands for the camera shown in a display area, and
 * captures still images from an area's video control. Camera-control methods share one path: log,
 * skip areas whose imageInfo.cameraID is 0, ask EquipmentManager for a named command for the
 * area's equipmentID, and, if that query succeeded, cast the command to its capability interface
 * and call it with the area's cameraCH. Reset and manual-alarm methods act instead on the selected
 * area's IVideoActiveX control. Image methods query CommandManager and capture through IPrint or
 * WebMediaActiveX, returning null on failure.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Commands;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        #region Public Method

        #region ImageControl - カメラプライバシーモードコマンド
        /// <summary>
        /// カメラのプライバシーモードをOFFに設定する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraPrivacyModeOff(int areaNo)
        {
            // Each camera-control method logs its entry at Debug level first, so the call is
            // recorded even when a later guard returns without sending anything.
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "OperatesCameraPrivacyModeOff() area=" + areaNo.ToString());

            // A cameraID of 0 marks an area with no camera; the method returns before any
            // equipment query, and the caller gets no sign that nothing was sent.
            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // The command is looked up by the area's equipmentID, not by cameraID, together with a
            // command name; the third argument is passed as null. The returned CommandInfo carries
            // both a status and the command object that is cast below.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPRIVACYMODE, null);
            // Any status other than Succeeded ends the call silently, so a failed lookup sends no
            // command and raises no error to the caller.
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraPrivacyMode).CameraPrivacyMode(
                _area[areaNo].imageInfo.cameraCH, "off");
        }
        #endregion

        #region ImageControl - カメラSD録画開始コマンド
        /// <summary>
        /// カメラのSD録画を開始する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraSDRedcordingStart(int areaNo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "OperatesCameraSDRedcordingStart() area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Start and stop share COMMANDNAME_SDRECORDING; only the string passed to
            // CameraSDRecording differs, "start" here and "end" in OperatesCameraSDRedcordingStop.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_SDRECORDING, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraSDRecording).CameraSDRecording(
                _area[areaNo].imageInfo.cameraCH, "start");
        }
        #endregion

        #region ImageControl - カメラSD録画終了コマンド
        /// <summary>
        /// カメラのSD録画を終了する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraSDRedcordingStop(int areaNo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "OperatesCameraSDRedcordingStop() area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Stop uses the same SD recording command object as start; stopping is expressed by
            // the "end" argument rather than by a separate command.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_SDRECORDING, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraSDRecording).CameraSDRecording(
                _area[areaNo].imageInfo.cameraCH, "end");
        }
        #endregion

        #region ImageControl - カメラワイパー制御コマンド開始
        /// <summary>
        /// カメラのワイパー制御を開始するコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        /// <param name="wiperType">ワイパー制御種別</param>
        public void OperatesCameraWiperStart(int areaNo, WiperCtrlType wiperType)
        {
            // The requested wiper type is logged along with the area so the chosen mode can be
            // traced.
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "OperatesCameraWiperStart() area=" + areaNo.ToString() +
                " type=" + wiperType.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Start and stop both query COMMANDNAME_WIPER; the mode is chosen only after the
            // query, by which ICameraWiper method is called.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_WIPER, null);

            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }
            // This Debug line is written only when the query succeeded, marking that a wiper call
            // is about to be made.
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug, "OK");

            ICameraWiper wiper = cInfo.Command as ICameraWiper;

            // One of four modes is sent, each with the same cameraCH; for example ContinuousLow
            // calls StartContinuousLow only. A WiperCtrlType value not named in this chain leaves
            // the method after a successful query without calling the wiper.
            if (wiperType == WiperCtrlType.ContinuousHigh)
            {
                wiper.StartContinuousHigh(_area[areaNo].imageInfo.cameraCH);
            }
            else if (wiperType == WiperCtrlType.ContinuousLow)
            {
                wiper.StartContinuousLow(_area[areaNo].imageInfo.cameraCH);
            }
            else if (wiperType == WiperCtrlType.OneShot)
            {
                wiper.OneShot(_area[areaNo].imageInfo.cameraCH);
            }
            else if (wiperType == WiperCtrlType.WithWasher)
            {
                wiper.WithWasher(_area[areaNo].imageInfo.cameraCH);
            }
        }
        #endregion

        #region ImageControl - カメラワイパー制御停止コマンド
        /// <summary>
        /// カメラのワイパー制御を停止するコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraWiperStop(int areaNo)
        {
            // Guards exactly like the start method; stopping needs no wiper type.
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "OperatesCameraWiperStart() area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Stopping reuses the wiper command object and calls End on the channel, whichever
            // mode was started.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_WIPER, null);

            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraWiper).End(_area[areaNo].imageInfo.cameraCH);
        }
        #endregion

        #region ImageControl - カメラ白色LED制御コマンド
        /// <summary>
        /// カメラの白色LEDをON/OFFするコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraWhiteLedOn(int areaNo)
        {
            // The LED, glass heater and radar methods log through PrintEx with only parameter
            // values in the message, while the earlier methods use Print with the method name in
            // the text.
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // On and off query the same COMMANDNAME_WHITELED command and differ only in calling
            // WhiteLedOn or WhiteLedOff.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_WHITELED, null);

            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraWhiteLed).WhiteLedOn(_area[areaNo].imageInfo.cameraCH);
        }
        #endregion

        #region ImageControl - カメラ白色LED制御コマンド
        /// <summary>
        /// カメラの白色LEDをON/OFFするコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraWhiteLedOff(int areaNo)
        {
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_WHITELED, null);

            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraWhiteLed).WhiteLedOff(_area[areaNo].imageInfo.cameraCH);
        }
        #endregion

        #region ImageControl - カメラ白色LED同期制御コマンド
        /// <summary>
        /// カメラの白色LEDとの同期制御コマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        /// <param name="whiteLedSync">白色LED制御種別</param>
        public void OperatesCameraWhiteLedSync(int areaNo, WhiteLedCtrlType whiteLedSync)
        {
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "area=" + areaNo.ToString() + " whiteLedSync=" + whiteLedSync.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Sync control reuses the white LED command; the sync level is picked after the query
            // by the switch below.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_WHITELED, null);

            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug, "OK");

            ICameraWhiteLed whitLedCtrl = cInfo.Command as ICameraWhiteLed;
            // Middle and Low have their own calls; High shares the default branch, so any other
            // WhiteLedCtrlType value also sends WhiteLedSyncHigh.
            switch (whiteLedSync)
            {
                case WhiteLedCtrlType.Middle:
                    whitLedCtrl.WhiteLedSyncMiddle(_area[areaNo].imageInfo.cameraCH);
                    break;
                case WhiteLedCtrlType.Low:
                    whitLedCtrl.WhiteLedSyncLow(_area[areaNo].imageInfo.cameraCH);
                    break;
                case WhiteLedCtrlType.High:
                default:
                    whitLedCtrl.WhiteLedSyncHigh(_area[areaNo].imageInfo.cameraCH);
                    break;
            }
        }
        #endregion

        #region ImageControl - カメラガラスヒーター制御コマンド
        /// <summary>
        /// カメラのガラスヒーターをON/OFFするコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        /// <param name="minutes">ガラスヒーターのONの時間[m]</param>
        public void OperatesCameraGlassHeaterOn(int areaNo, int minutes)
        {
            // minutes is logged and later passed to GlassHeaterOn unchanged; this method does no
            // range check, so 0 or a negative number reaches the command as given.
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "area=" + areaNo.ToString() + " minutes=" + minutes.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Both heater methods share COMMANDNAME_GLASSHEATER; only turning on takes a duration.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_GLASSHEATER, null);

            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug, "OK");

            (cInfo.Command as ICameraGlassHeater).GlassHeaterOn(
                _area[areaNo].imageInfo.cameraCH, minutes);
        }
        #endregion

        #region ImageControl - カメラガラスヒーター制御コマンド
        /// <summary>
        /// カメラのガラスヒーターをON/OFFするコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraGlassHeaterOff(int areaNo)
        {
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Turning the heater off passes only the channel to GlassHeaterOff.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_GLASSHEATER, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraGlassHeater).GlassHeaterOff(
                _area[areaNo].imageInfo.cameraCH);
        }
        #endregion

        #region ImageControl - 送信機-On/Offコマンド
        /// <summary>
        /// カメラの送信機をONするコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraRadarTransmitOn(int areaNo)
        {
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // The transmit pair shares COMMANDNAME_RADAR_TRANSMIT and calls On or Off on
            // ICameraRadarTransmit with the area's cameraCH.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_RADAR_TRANSMIT, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }
            (cInfo.Command as ICameraRadarTransmit).On(_area[areaNo].imageInfo.cameraCH);
        }
        #endregion

        #region ImageControl - 送信機-On/Offコマンド
        /// <summary>
        /// カメラの送信機をOFFするコマンドを実行する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void OperatesCameraRadarTransmitOff(int areaNo)
        {
            APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // Same lookup as the on method; when the query fails, nothing is sent.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_RADAR_TRANSMIT, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ICameraRadarTransmit).Off(_area[areaNo].imageInfo.cameraCH);
        }
        #endregion

        #region ImageControl - Alarm Reset Auto
        /// <summary>
        /// アラームリセットコマンドを実行
        /// </summary>
        public void AlarmResetSelectArea()
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "AlarmResetSelectArea()");

            // This method takes no area number: it acts on the area held in _selectPositon,
            // resolved to its IVideoActiveX control.
            IVideoActiveX activeX = this.GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            // Returns when the selected area has no control or the control reports EquipmentId 0;
            // the query then uses the control's EquipmentId instead of imageInfo.
            if (activeX == null || activeX.EquipmentId == 0)
            {
                return;
            }

            // Reset is called without any channel argument, so only the equipment id given to this
            // query identifies the target.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                activeX.EquipmentId, COMMANDNAME_ALARMRESET, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            // リセットコマンド
            (cInfo.Command as IReset).Reset();
        }
        #endregion Imege Control

        #region ImageControl - Error Reset Auto
        /// <summary>
        /// エラーリセットコマンドを実行
        /// </summary>
        public void ErrorResetSelectArea()
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "ErrorResetSelectArea()");

            // Error reset follows the alarm reset path but queries COMMANDNAME_ERRRESET; both
            // commands are used through IReset.
            IVideoActiveX activeX = this.GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            if (activeX == null || activeX.EquipmentId == 0)
            {
                return;
            }

            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                activeX.EquipmentId, COMMANDNAME_ERRRESET, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            // リセットコマンド
            (cInfo.Command as IReset).Reset();
        }

        #endregion

        #region ImageControl - ManualAlarm
        /// <summary>
        /// マニュアルアラームコマンドを実行
        /// </summary>
        public void ManualAlarmSelectArea()
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "ManualAlarmSelectArea()");

            IVideoActiveX activeX = this.GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            if (activeX == null || activeX.EquipmentId == 0)
            {
                return;
            }

            // The manual alarm is sent with the selected control's ChannelNo converted to int, so
            // the channel comes from the video control, not from imageInfo.cameraCH.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                activeX.EquipmentId, COMMANDNAME_MANUALALARM, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            // マニュアルアラームコマンド
            (cInfo.Command as IManualAlarm).Send((int)activeX.ChannelNo);
        }
        #endregion

        #region ImageControl - QuerySdBackup
        /// <summary>
        /// SDデータ有無確認コマンド
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void HasQuerySdBackup(int areaNo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "HasQuerySdBackup() area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // The check is only started here: this method returns void and uses no value from
            // QueryHasSdData.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_SDBACKUP, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ISdBackup).QueryHasSdData();
        }
        #endregion

        #region SdBackup(DownLoad)
        /// <summary>
        /// SdBackup処理コマンド
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        public void SdBackup(int areaNo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "SdBackup() area=" + areaNo.ToString());

            if (_area[areaNo].imageInfo.cameraID == 0)
            {
                return;
            }

            // SdBackup queries the same COMMANDNAME_SDBACKUP command as HasQuerySdBackup and calls
            // BeginSdBackup; it does not call HasQuerySdBackup first, so any ordering between the
            // two is left to the caller.
            CommandInfo cInfo = EquipmentManager.Instance.QueryCommand(
                _area[areaNo].imageInfo.equipmentID, COMMANDNAME_SDBACKUP, null);
            if (cInfo.CommandStatus != CommandStatus.Succeeded)
            {
                return;
            }

            (cInfo.Command as ISdBackup).BeginSdBackup();
        }
        #endregion

        #region GetVideoImage
        /// <summary>
        /// CaptureをClickした時にイメージの取得を判定する。
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        public bool JudgeAcquireImage(int areaNo)
        {
            // Returns true only when the area has a video control. EquipmentId and the image
            // command are not checked, so GetVideoImage can still return null after this returns
            // true.
            if (this.GetIVideoActiveXOfSpecifiedArea(areaNo) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Captures the current frame of an area's video control, returning null when there is no
        /// control, the image command query fails, or capture throws.
        /// </summary>
        public VideoImage GetVideoImage(int areaNo)
        {
            // Called from a non-UI thread, the method re-runs itself on the control's UI thread
            // through Invoke, which blocks until that run ends and hands back its result; so along
            // this path the ActiveX control is touched only on the UI thread.
            if (this.InvokeRequired)
            {
                return (VideoImage)this.Invoke(new DelegateGetVideoImage(this.GetVideoImage), areaNo);
            }

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "GetVideoImage() area=" + areaNo.ToString());

            VideoImage image = null;

            try
            {
                IVideoActiveX activeX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                if (activeX != null)
                {
                    // The image command comes from CommandManager with a QueryCommandParameter
                    // carrying the control's EquipmentId, not from EquipmentManager as the camera
                    // commands do.
                    QueryCommandParameter parameter = new QueryCommandParameter();
                    parameter.EquipmentId = activeX.EquipmentId;

                    CommandInfo cInfo = CommandManager.Instance.QueryCommand(
                        COMMANDNAME_IMAGE, parameter);
                    if (cInfo.CommandStatus == CommandStatus.Succeeded)
                    {
                        // In 3D fisheye view the frame is taken from the control through
                        // WebMediaActiveX.GetImage(false); that cast throws for any other control
                        // type, which the general catch turns into null. Otherwise
                        // IPrint.GetImageData captures it, given the current _playState as an int.
                        if (activeX.Fish3DVisible)
                        {
                            image = ((WebMediaActiveX)activeX).GetImage(false);
                        }
                        else
                        {
                            image = (cInfo.Command as IPrint).GetImageData(activeX, (int)_playState);
                        }
                    }
                }
            }
            catch (OutOfMemoryException oe)
            {
                // Out-of-memory is not recovered from: it is logged at Notice level, the log is
                // closed, and Environment.Exit(0) ends the whole process with exit code 0.
                APLog.PrintEx("TRACE", APLog.LogLevel.Notice,
                    "OutOfMemoryException発生の為、子プロセス終了 ex=" + oe.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                // Any other exception is logged with its message and stack trace at Debug level,
                // and the method returns null.
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                    "GetVideoImage() ERROR Message = " + e.Message +
                    ", StackTrace = " + e.StackTrace);

                if (image != null && image.Image != null)
                {
                    image.Image.Dispose();
                }

                image = null;
            }

            // A null result means either no image was available or capture failed; callers cannot
            // tell which.
            return image;
        }
        #endregion

        #region GetVideoDecodeImage
        /// <summary>
        /// Same flow as GetVideoImage but yields a decoded image: the fisheye path passes true to
        /// GetImage and the other path calls GetDecodeImageData.
        /// </summary>
        public VideoImage GetVideoDecodeImage(int areaNo)
        {
            if (this.InvokeRequired)
            {
                // Marshals to the UI thread the same way GetVideoImage does, here through
                // DelegateGetVideoDecodeImage.
                return (VideoImage)this.Invoke(new DelegateGetVideoDecodeImage(this.GetVideoDecodeImage), areaNo);
            }

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "GetVideoDecodeImage() area=" + areaNo.ToString());

            VideoImage image = null;

            try
            {
                IVideoActiveX activeX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                if (activeX != null)
                {
                    QueryCommandParameter parameter = new QueryCommandParameter();
                    parameter.EquipmentId = activeX.EquipmentId;

                    CommandInfo cInfo = CommandManager.Instance.QueryCommand(
                        COMMANDNAME_IMAGE, parameter);
                    if (cInfo.CommandStatus == CommandStatus.Succeeded)
                    {
                        if (activeX.Fish3DVisible)
                        {
                            image = ((WebMediaActiveX)activeX).GetImage(true);
                        }
                        else
                        {
                            image = (cInfo.Command as IPrint).GetDecodeImageData(activeX, (int)_playState);
                        }
                    }
                }
            }
            catch (OutOfMemoryException oe)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Notice,
                    "OutOfMemoryException発生の為、子プロセス終了 ex=" + oe.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                    "GetVideoDecodeImage() ERROR Message = " + e.Message +
                    ", StackTrace = " + e.StackTrace);

                if (image != null && image.Image != null)
                {
                    image.Image.Dispose();
                }

                image = null;
            }

            return image;
        }

        /// <summary>
        /// Fisheye decode capture with a caller-given size, passed on to GetFishEyeDecodeImageData
        /// with _playState. There is no InvokeRequired check, so it runs on whatever thread calls
        /// it, and there is no Fish3DVisible branch: IPrint is used in every case.
        /// </summary>
        public VideoImage GetVideoFishEyeDecodeImage(int areaNo, int size)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "GetVideoFishEyeDecodeImage() area=" + areaNo.ToString());

            VideoImage image = null;

            try
            {
                IVideoActiveX activeX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                if (activeX != null)
                {
                    QueryCommandParameter parameter = new QueryCommandParameter();
                    parameter.EquipmentId = activeX.EquipmentId;

                    CommandInfo cInfo = CommandManager.Instance.QueryCommand(
                        COMMANDNAME_IMAGE, parameter);
                    if (cInfo.CommandStatus == CommandStatus.Succeeded)
                    {
                        image = (cInfo.Command as IPrint).GetFishEyeDecodeImageData(
                            activeX, size, (int)_playState);
                    }
                }
            }
            catch (OutOfMemoryException oe)
            {
                // Same out-of-memory handling as the other capture methods: log, close the log,
                // exit the process.
                APLog.PrintEx("TRACE", APLog.LogLevel.Notice,
                    "OutOfMemoryException発生の為、子プロセス終了 ex=" + oe.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                    "GetVideoFishEyeDecodeImage() ERROR Message = " + e.Message +
                    ", StackTrace = " + e.StackTrace);

                if (image != null && image.Image != null)
                {
                    image.Image.Dispose();
                }

                image = null;
            }

            return image;
        }

        /// <summary>
        /// Decode capture through GetVisibilityEnhancementDecodeImageData. Like the fisheye
        /// variant, it runs on the calling thread and always captures through IPrint.
        /// </summary>
        public VideoImage GetVideoVisibilityEnhancementDecodeImage(int areaNo)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                "GetVideoDecodeImage() area=" + areaNo.ToString());

            VideoImage image = null;

            try
            {
                IVideoActiveX activeX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                if (activeX != null)
                {
                    QueryCommandParameter parameter = new QueryCommandParameter();
                    parameter.EquipmentId = activeX.EquipmentId;

                    CommandInfo cInfo = CommandManager.Instance.QueryCommand(
                        COMMANDNAME_IMAGE, parameter);
                    if (cInfo.CommandStatus == CommandStatus.Succeeded)
                    {
                        image = (cInfo.Command as IPrint).GetVisibilityEnhancementDecodeImageData(
                            activeX, (int)_playState);
                    }
                }
            }
            catch (OutOfMemoryException oe)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Notice,
                    "OutOfMemoryException発生の為、子プロセス終了 ex=" + oe.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Debug,
                    "GetVideoDecodeImage() ERROR Message = " + e.Message +
                    ", StackTrace = " + e.StackTrace);

                if (image != null && image.Image != null)
                {
                    image.Image.Dispose();
                }

                image = null;
            }

            return image;
        }

        #endregion
        #endregion Public Method
    }
}
