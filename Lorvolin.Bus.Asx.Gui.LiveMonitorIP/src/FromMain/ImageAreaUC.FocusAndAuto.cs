/*
 * Sends camera control commands for one display area and publishes the cropping-frame display
 * setting. Each area method reads the camera ID, equipment ID and channel from _area[areaNo]. It
 * does nothing when the camera ID is 0. Otherwise it asks EquipmentManager for a named command
 * object and calls it only when the query reports UNPROCESSED. The fish-eye receive and decode
 * modes from GetFishEyeMode decide most auto-pan and pan/tilt calls, and the crop-4 receive mode
 * passes the shared _fishEyeCropNumber where other modes pass 0. Pan/tilt on a fixed camera's crop
 * decode path moves the view locally through _moveWay, _zoom and tmrFishEyePTZ instead of sending
 * a camera command.
 */
using System;
using System.Windows.Forms;
using System.Timers;

using AxWEBMEDIALib;

using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.FW.RemoteObjects;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        /// <summary>
        /// 指定されたタイプに従って切り取り枠を表示しているエリア内
        /// </summary>
        /// <param name="croppingRectDisplayMode">切り取り枠表示設定</param>
        public void ChangeCroppingRectDisplayMode(int croppingRectDisplayMode)
        {
            // The mode is written to the CroppingComponent singleton before anything else, so it
            // is stored whether or not a control is redrawn. The target control comes from the
            // selected position _selectPositon, not from an area argument.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "ChangeCroppingRectDisplayMode()");
            //クロッピング送信先のActiveXを取得する
            IVideoActiveX videoActiveX = this.GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

            //指定されたタイプに従って切り取り枠を表示しているエリア内
            CroppingComponent.Instance.CroppingRectDisplayMode = croppingRectDisplayMode;

            // The frame is redrawn only when the selected area has a video control and that
            // control is in cropping mode. In every other case the new mode is only stored.
            if (videoActiveX != null && videoActiveX.CroppingMode)
            {
                // Redraws the crop frame on that control using the mode just stored in the
                // singleton.
                CroppingComponent.Instance.ChangeCroppingRectDisplayMode(videoActiveX);
            }

            // 切り取り枠表示設定を通知する
            ReturnInfo notifyReturnInfo = new ReturnInfo(8, croppingRectDisplayMode, 0, null, null);

            // The notification is built every time but sent only while a MainAPRemoteObject client
            // is registered. Without one, the change stays local to this process and no error is
            // raised.
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
            {
                //非同期メソッド実行に変更
                MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), notifyReturnInfo);
            }
        }

        #region カメラ送信コマンド

        /// <summary>
        /// 送信対象のカメラにACカメラフォーカスコマンドをオートのモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraFocusAuto(int areaNo)
        {
            // Auto focus: the area must have a non-zero camera ID, and the focus command query
            // must report UNPROCESSED. If either check fails, nothing is sent and no error is
            // reported.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraFocusAuto() area=" + areaNo.ToString("d"));

            // A camera ID of 0 turns this call, and every other area command in this file, into a
            // no-op. _area must hold an entry at areaNo, because it is indexed with no range
            // check.
            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                // The query returns a CommandInfo whose Command is a usable focus object only when
                // CommandStatus is UNPROCESSED. Any other status skips the send silently.
                CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAFOCUS, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    ICameraFocus ctrl = (ICameraFocus)cmdInfo.Command;
                    // The focus command is addressed by the area's camera channel, not by its
                    // camera ID.
                    ctrl.Auto(this._area[areaNo].imageInfo.cameraCH);
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラフォーカスコマンドを近傍のモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraFocusNear(int areaNo)
        {
            // Near focus uses the same camera-ID and UNPROCESSED checks as the auto variant. Only
            // the final focus call differs.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraFocusNear() area=" + areaNo.ToString("d"));

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                // Each focus method queries the command again instead of caching it, so a status
                // change between calls is seen on the next button press.
                CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAFOCUS, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    ICameraFocus ctrl = (ICameraFocus)cmdInfo.Command;
                    ctrl.Near(this._area[areaNo].imageInfo.cameraCH);
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラフォーカスコマンドを遠方のモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraFocusFar(int areaNo)
        {
            // Far focus has the same checks and query as near focus and sends Far on the area's
            // channel.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraFocusFar() area=" + areaNo.ToString("d"));

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAFOCUS, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    ICameraFocus ctrl = (ICameraFocus)cmdInfo.Command;
                    ctrl.Far(this._area[areaNo].imageInfo.cameraCH);
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラフォーカスコマンドを停止を行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraFocusEnd(int areaNo)
        {
            // Ends a focus move. For icon types ASR500 and VI, an extra readiness check on the
            // area's video control must pass before End is sent. Any other icon type, including a
            // null one, goes straight to the End command.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraFocusEnd() area=" + areaNo.ToString("d"));

            // With no camera in the area, neither the icon lookup nor the End command runs.
            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                // ① カメラのアイコンタイプを取得する。
                string iconType = EquipmentManager.Instance.GetInfo(this._area[areaNo].imageInfo.equipmentID, "IconType", null);
                // cmdInfo is assigned only after the readiness check below, so a blocked ASR500 or
                // VI area returns without querying the focus command for End.
                CommandInfo cmdInfo;
                // ASR500またはVIの場合
                if (iconType == "ASR500" || iconType == "VI")
                {
                    // ② 対象エリアのActiveXを取得する。GetRecieveTypeData()より取得すると、ESC分割切替・3分割機構で
                    //    どれを選択しても最後に選択したエリアのデータとなってしまうため、Controlsから取得する
                    bool isReceieveOK = false;
                    // controlFound stops both loops at the first control matching the area's
                    // equipment and camera IDs. isReceieveOK stays false when no such control
                    // exists, and that blocks the End command.
                    bool controlFound = false;
                    // The search goes through this.Controls for the area's panel, matched by name
                    // and by a Tag equal to areaNo. Tag.Equals(areaNo) matches only a boxed int
                    // with the same value.
                    foreach (Control areaPanel in this.Controls)
                    {
                        // ③ をループ内で探す。
                        // Panelコントロールを取得する。
                        if (areaPanel.Name.Equals(CTRNAME_PANEL) && areaPanel.Tag.Equals(areaNo))
                        {
                            // Controls下のすべてのコントロールを探す。
                            foreach (object ctrl in areaPanel.Controls)
                            {
                                // IVideoActiveX型に変換する。
                                IVideoActiveX activeX = ctrl as IVideoActiveX;
                                // nullの場合は次のコントロールを評価する。
                                if (activeX != null &&
                                    activeX.EquipmentId == this._area[areaNo].imageInfo.equipmentID &&
                                    activeX.CameraId == this._area[areaNo].imageInfo.cameraID)
                                {
                                    // Redmine 8388 レジューム後のカメラ操作ができない Start
                                    if (activeX.UserControl != null)
                                    {
                                        // コマンドオブジェクトが生成できるか親機能固有機能を判定する
                                        if (iconType == "VI")
                                        {
                                            // フォーカスコマンドで判定
                                            CommandInfo cmdFocusInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAFOCUS, null);
                                            // The VI readiness result comes from the focus
                                            // object's ViFoucsOpenCheck. If the query status is
                                            // not UNPROCESSED, isReceieveOK stays false and End is
                                            // not sent.
                                            if (cmdFocusInfo.CommandStatus == CommandStatus.UNPROCESSED)
                                            {
                                                // フォーカス変更中の判定
                                                // ビームエリア変更中はfalse
                                                isReceieveOK = ((ICameraFocus)(cmdFocusInfo.Command)).ViFoucsOpenCheck();
                                            }
                                        }
                                        else
                                        {
                                            // カメラオープンで判定
                                            CommandInfo cmdPanTiltInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, COMMANDNAME_CAMERAPANTILT, null);
                                            // For ASR500 with a UserControl, readiness is taken
                                            // from the pan/tilt command's Asr500PanTiltOpenCheck.
                                            // This follows the same rule that a status other than
                                            // UNPROCESSED leaves the flag false.
                                            if (cmdPanTiltInfo.CommandStatus == CommandStatus.UNPROCESSED)
                                            {
                                                // カメラオープン確認
                                                isReceieveOK = ((ICameraPanTilt)(cmdPanTiltInfo.Command)).Asr500PanTiltOpenCheck();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // UserControlがnullの場合：RS232C接続タイプの映像表示用UserControlが未実装のアイコンタイプ：ASR500
                                        // struct IconTypeNameのAsr500参照
                                        // 本来はメソッドで実装すべきだが、ActiveXの基本仕様とは違うのでフラグで対応
                                        isReceieveOK = true;
                                        // Redmine 8388 レジューム後のカメラ操作ができない End
                                    }
                                    // The flag is set for any matching control, whether its check
                                    // passed or failed, so only the first match is judged.
                                    controlFound = true;
                                    break;
                                }
                            }
                        }
                        // This outer break is needed because the inner break only leaves the loop
                        // over the panel's child controls.
                        if (controlFound)
                        {
                            break;
                        }
                    }
                    // 送信不許可の場合は何もしない
                    if (!isReceieveOK)
                    {
                        // Reached for ASR500 and VI when no matching control was found or its
                        // check returned false. Nothing is sent.
                        return;
                    }
                }
                // This query runs for every icon type that gets here: all non-ASR500/VI types, and
                // ASR500/VI areas that passed the readiness check.
                cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAFOCUS, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    ICameraFocus ctrl = (ICameraFocus)cmdInfo.Command;
                    // End is sent on the area's channel, so the same channel used for Near or Far
                    // is stopped.
                    ctrl.End(this._area[areaNo].imageInfo.cameraCH);
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドをオートパン動作開始のモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        /// <returns>true：何もしない　false:処理結果（通常時返却値なし）</returns>
        public bool OperatesCameraAutoStart(int areaNo)
        {
            // Starts auto pan. Returns true only for a fixed-camera (ETC) receive mode combined
            // with a crop-1 or crop-4 decode mode, and in that case sends nothing. Every other
            // outcome returns false, whether a command was sent or not.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraAutoStart() area=" + areaNo.ToString("d"));

            // false is the default for every path except the fixed-camera crop-decode case below,
            // including a zero camera ID and a status other than UNPROCESSED.
            bool returnValue = false;

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    FishEyeReceiveModeType receiveMode;
                    FishEyeDecodeModeType decodeMode;
                    // リアル映像の受信モードとデコードモードを取得する。
                    this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                    // *1 受信映像が定置カメラ映像系の場合
                    if (receiveMode == FishEyeReceiveModeType.ETC)
                    {
                        // *2 アップキャストモードの場合
                        if (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode ||
                            FishEyeDecodeModeType.FishEyeCrop4 == decodeMode)
                        {
                            // 機能ボタンを押した場合、「機能ボタンが背景色に戻る」
                            // 「何も実行しない」
                            returnValue = true;
                            // The early return skips the auto-pan send entirely. ETC with any
                            // other decode mode falls through, fails the receive-mode test below
                            // and returns false with nothing sent.
                            return returnValue;
                        }
                    }

                    // *3 受信映像が、切り出しもしくはデータ受信以外の映像系の場合
                    if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                        FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                        FishEyeReceiveModeType.Other == receiveMode)
                    {
                        // The crop number defaults to 0. For example, receive mode FishEyeCrop1
                        // sends AutoPan(channel, 0).
                        int tempCropNumber = 0;
                        // *4 表示しているカメラ映像が「球場4分割」のモードの場合
                        if (FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                        {
                            // Only the four-split crop receive mode passes the shared
                            // _fishEyeCropNumber. For example, FishEyeCrop4 with
                            // _fishEyeCropNumber 3 sends AutoPan(channel, 3).
                            tempCropNumber = this._fishEyeCropNumber;
                        }

                        // Command is cast to ICameraAutoPan here; the cast is reached only after
                        // the UNPROCESSED check above.
                        ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                        ctrl.AutoPan(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                    }
                }
            }
            // Reached with false after a send, or when the receive mode matched none of
            // FishEyeCrop1, FishEyeCrop4 or Other.
            return returnValue;
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドを追尾のモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraAutoAutoTrack(int areaNo)
        {
            // Auto track checks the fish-eye modes before querying the command, unlike auto start.
            // ETC receive mode never sends here, and no crop number is passed.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraAutoAutoTrack() area=" + areaNo.ToString("d"));

            // A zero camera ID skips both the mode lookup and the command query.
            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                // リアル映像の受信モードとデコードモードを取得する。
                this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                // *1 受信映像が、切り出しまたは本体映像系の場合
                if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                    FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                    FishEyeReceiveModeType.Other == receiveMode)
                {
                    // The query is made only for FishEyeCrop1, FishEyeCrop4 or Other receive
                    // modes.
                    CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                    if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                    {
                        ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                        // AutoTrack takes only the channel, so the crop number plays no part here.
                        ctrl.AutoTrack(this._area[areaNo].imageInfo.cameraCH);
                    }
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドをマニュアルロックオンのモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraManualLockOn(int areaNo)
        {
            // Manual lock-on aims at the last right-click point on this area's video control. That
            // point is sent together with the decode width, and no crop number is used.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraManualLockOn() area=" + areaNo.ToString("d"));
            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                // リアル映像の受信モードとデコードモードを取得する。
                this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                // 受信映像が、切り出しまたは本体映像系の場合
                if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                    FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                    FishEyeReceiveModeType.Other == receiveMode)
                {
                    // The control is looked up for areaNo, not for the selected position. Without
                    // a control, nothing is sent.
                    IVideoActiveX clickAreaActiveX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                    if (clickAreaActiveX != null)
                    {
                        // Decode width, RightClickX and RightClickY are read before the command
                        // query, so the coordinates are the ones held by the control at call time.
                        int DecodeWidth = clickAreaActiveX.ImageDecodeWidth;
                        int RightClickX = clickAreaActiveX.RightClickX;
                        int RightClickY = clickAreaActiveX.RightClickY;

                        CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                        if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                        {
                            ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                            // The height is not sent, so only the X coordinate is given together
                            // with the image width.
                            ctrl.ManualLockOn(this._area[areaNo].imageInfo.cameraCH, RightClickX, RightClickY, DecodeWidth);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドを画面中心座標のマニュアルロックオンにて行う
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraManualLockOnCenter(int areaNo)
        {
            // Center lock-on sends the same command as manual lock-on, but uses the middle of the
            // decoded image as the point instead of the last right click.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraManualLockOnCenter() area=" + areaNo.ToString("d"));

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                // リアル映像の受信モードとデコードモードを取得する。
                this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                // 受信映像が、切り出しまたは本体映像系の場合
                if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                    FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                    FishEyeReceiveModeType.Other == receiveMode)
                {
                    // A missing video control for the area sends nothing, because the centre point
                    // comes from that control's decode size.
                    IVideoActiveX clickAreaActiveX = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                    if (clickAreaActiveX != null)
                    {
                        int DecodeWidth = clickAreaActiveX.ImageDecodeWidth;
                        int DecodeHeight = clickAreaActiveX.ImageDecodeHeight;

                        // Integer division truncates. For example, a 1920 by 1080 decode gives the
                        // point (960, 540), and a width of 1281 gives X 640.
                        int RightClickX = DecodeWidth / 2;
                        int RightClickY = DecodeHeight / 2;

                        CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                        if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                        {
                            ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                            // The decode height only sets the Y coordinate. As with the
                            // right-click variant, only the width is passed on.
                            ctrl.ManualLockOn(this._area[areaNo].imageInfo.cameraCH, RightClickX, RightClickY, DecodeWidth);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドを巡回開始のモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        /// <returns>true：何もしない　false:処理結果（通常時返却値なし）</returns>
        public bool OperatesCameraAutoPresetSequence(int areaNo)
        {
            // Starts a preset sequence. It uses the same mode rules and return value as auto
            // start: true and nothing sent for an ETC receive mode with a crop decode mode,
            // otherwise false.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraAutoPresetSequence() area=" + areaNo.ToString("d"));

            bool returnValue = false;

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                // The command is queried before the modes, so a status other than UNPROCESSED
                // returns false without calling GetFishEyeMode.
                CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    FishEyeReceiveModeType receiveMode;
                    FishEyeDecodeModeType decodeMode;
                    // リアル映像の受信モードとデコードモードを取得する。
                    this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                    // *1 受信映像が定置カメラ映像系の場合
                    if (receiveMode == FishEyeReceiveModeType.ETC)
                    {
                        // *2 アップキャストモードの場合
                        if (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode ||
                            FishEyeDecodeModeType.FishEyeCrop4 == decodeMode)
                        {
                            // 機能ボタンを押した場合、「機能ボタンが背景色に戻る」
                            // 「何も実行しない」
                            returnValue = true;
                            // This branch is the only path that returns true.
                            return returnValue;
                        }
                    }

                    // *3 受信映像が、切り出しもしくはデータ受信以外の映像系の場合
                    if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                        FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                        FishEyeReceiveModeType.Other == receiveMode)
                    {
                        // The crop number defaults to 0 and is replaced only in the four-split
                        // crop receive mode.
                        int tempCropNumber = 0;
                        // *4 表示しているカメラ映像が「球場4分割」のモードの場合
                        if (FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                        {
                            tempCropNumber = this._fishEyeCropNumber;
                        }

                        ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                        // PresetSequence gets the channel and the crop number chosen above.
                        ctrl.PresetSequence(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                    }
                }
            }
            // false is returned after a send, and also when no receive mode matched.
            return returnValue;
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドを車別発見モードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraAutoSort(int areaNo)
        {
            // The sort command is sent only for FishEyeCrop1, FishEyeCrop4 or Other receive modes,
            // and only with the channel.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraAutoSort() area=" + areaNo.ToString("d"));

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                // リアル映像の受信モードとデコードモードを取得する。
                this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                // *1 受信映像が、切り出しまたは本体映像系の場合
                if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                    FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                    FishEyeReceiveModeType.Other == receiveMode)
                {
                    // The query follows the mode check, so ETC and any other receive mode never
                    // reach EquipmentManager here.
                    CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                    if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                    {
                        ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                        ctrl.AutoSort(this._area[areaNo].imageInfo.cameraCH);
                    }
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドの自動配備モードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraAutoPatrol(int areaNo)
        {
            // Patrol follows the same mode and status gating as auto sort, and sends the channel
            // alone.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraAutoPatrol() area=" + areaNo.ToString("d"));

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                // リアル映像の受信モードとデコードモードを取得する。
                this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                // *1 受信映像が、切り出しまたは本体映像系の場合
                if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                    FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                    FishEyeReceiveModeType.Other == receiveMode)
                {
                    CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                    if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                    {
                        ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                        // Patrol takes no crop number, even in the four-split crop receive mode.
                        ctrl.Patrol(this._area[areaNo].imageInfo.cameraCH);
                    }
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドの拡張自動配備モードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        /// <param name="patrolNo">パトロールNO 0～4 ※"stPatrol"パラメータからID数よりインデックスを取得したものを渡される。</param>
        public void OperatesCameraAutoPatrolExtend(int areaNo, int patrolNo)
        {
            // Extended patrol is the same as patrol except that patrolNo is passed through
            // unchanged. The log text names the method differently from its declaration.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraAutoPatrolExtended() area=" + areaNo.ToString("d"));

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                // リアル映像の受信モードとデコードモードを取得する。
                this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                // *1 受信映像が、切り出しまたは本体映像系の場合
                if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                    FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                    FishEyeReceiveModeType.Other == receiveMode)
                {
                    CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                    if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                    {
                        ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                        // patrolNo is not range-checked here. Whatever value the caller passes
                        // reaches PatrolExtend.
                        ctrl.PatrolExtend(this._area[areaNo].imageInfo.cameraCH, patrolNo);
                    }
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドを終了のモードで行う。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        public void OperatesCameraAutoEnd(int areaNo)
        {
            // Ends any auto-pan function. It applies the same ETC crop-decode skip and crop-number
            // rule as auto start, but returns nothing, so the caller cannot tell a skip from a
            // send.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraAutoEnd() area=" + areaNo.ToString("d"));

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {
                // A status other than UNPROCESSED leaves the method before the mode lookup.
                CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAAUTOPAN, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    // ↓定置カメラPTZ対応2012/06/28
                    FishEyeReceiveModeType receiveMode;
                    // The modes are read again on each call, so switching the area's receive mode
                    // between start and end changes whether End is sent.
                    FishEyeDecodeModeType decodeMode;
                    // リアル映像の受信モードとデコードモードを取得する。
                    this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                    // *1 受信映像が定置カメラ映像系の場合
                    if (receiveMode == FishEyeReceiveModeType.ETC)
                    {
                        // *2 アップキャストモードの場合
                        if (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode ||
                            FishEyeDecodeModeType.FishEyeCrop4 == decodeMode)
                        {
                            // 機能ボタンを押した場合、「機能ボタンが背景色に戻る」
                            // 「何も実行しない」
                            return;
                        }
                    }

                    // *3 受信映像が、切り出しもしくはデータ受信以外の映像系の場合
                    if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                        FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                        FishEyeReceiveModeType.Other == receiveMode)
                    {
                        // For example, FishEyeCrop4 with _fishEyeCropNumber 2 sends End(channel,
                        // 2), while Other sends End(channel, 0).
                        int tempCropNumber = 0;
                        // *4 表示しているカメラ映像が「球場4分割」のモードの場合
                        if (FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                        {
                            tempCropNumber = this._fishEyeCropNumber;
                        }

                        ICameraAutoPan ctrl = (ICameraAutoPan)cmdInfo.Command;
                        // This End belongs to the auto-pan command and takes a crop number, unlike
                        // the focus End, which takes only the channel.
                        ctrl.End(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                    }
                    // ↑定置カメラPTZ対応2012/06/28
                }
            }
        }



        /// <summary>
        /// 送信対象のカメラにACカメラ便利機能コマンドを上方向、左上方向、左方向、左下方向、下方向、右下方向、右方向、右上方向のモードで、所定の値動作させる。
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        /// <param name="panTiltType">パンチルトの種別</param>
        public void OperatesCameraPanTilt(int areaNo, PanTiltType panTiltType)
        {
            // Pan/tilt in one of eight directions. Depending on state it can move a 3D dewarp view
            // locally, move a fixed camera's crop view and start a timer, or send a directional
            // command while playback is stopped. The 3D step and the later steps can both run in
            // one call.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "OperatesCameraPanTilt() area=" + areaNo.ToString() + ", type=" + panTiltType.ToString());

            if (this._area[areaNo].imageInfo.cameraID != 0)
            {

                // Every step below, including the local 3D move, needs the pan/tilt command query
                // to report UNPROCESSED.
                CommandInfo cmdInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, ImageAreaUC.COMMANDNAME_CAMERAPANTILT, null);
                if (cmdInfo.CommandStatus == CommandStatus.UNPROCESSED)
                {
                    IVideoActiveX ctrl = this.GetIVideoActiveXOfSpecifiedArea(areaNo);
                    // The 3D move runs only when the area's control shows the fish-eye 3D view
                    // with dewarp type VIEW_3D. It does not return, so the mode checks below still
                    // run.
                    if (ctrl != null && ctrl.Fish3DVisible)
                    {
                        if (ctrl.DewarpImageType == Lorvolin360UnWarpWpfControl.IMAGE_TYPES.VIEW_3D)
                        {
                            // The offsets start at 0. A direction with no horizontal part leaves x
                            // at 0, one with no vertical part leaves y at 0, and z is never
                            // changed.
                            int x = 0;
                            int y = 0;
                            int z = 0;

                            // The three left-hand directions set x to -0x40.
                            if (panTiltType == PanTiltType.Left || panTiltType == PanTiltType.LeftDown || panTiltType == PanTiltType.LeftUp)
                            {
                                x = -0x40;
                            }
                            else if (panTiltType == PanTiltType.Right || panTiltType == PanTiltType.RightDown || panTiltType == PanTiltType.RightUp)
                            {
                                // The three right-hand directions set x to 0x40. For example,
                                // RightDown gives x 0x40 and, below, y 0x40.
                                x = 0x40;
                            }

                            if (panTiltType == PanTiltType.Up || panTiltType == PanTiltType.LeftUp || panTiltType == PanTiltType.RightUp)
                            {
                                // The upward directions set y negative. For example, LeftUp gives
                                // (-0x40, -0x40, 0) and Up gives (0, -0x40, 0).
                                y = -0x40;
                            }
                            else if (panTiltType == PanTiltType.Down || panTiltType == PanTiltType.LeftDown || panTiltType == PanTiltType.RightDown)
                            {
                                // The downward directions set y to 0x40. Left or Right alone leave
                                // y at 0.
                                y = 0x40;
                            }

                            // Fish3DPTZ receives the offsets directly. No camera command is sent
                            // on this step.
                            ctrl.Fish3DPTZ(x, y, z);
                        }
                    }

                    FishEyeReceiveModeType receiveMode;
                    FishEyeDecodeModeType decodeMode;
                    // リアル映像の受信モードとデコードモードを取得する。
                    this.GetFishEyeMode(areaNo, out receiveMode, out decodeMode);
                    // *1 受信映像が定置カメラ映像系の場合
                    if (receiveMode == FishEyeReceiveModeType.ETC)
                    {
                        // *2 定置アップカット映像受信の場合
                        if (FishEyeDecodeModeType.FishEyeCrop1 == decodeMode ||
                            FishEyeDecodeModeType.FishEyeCrop4 == decodeMode)
                        {
                            // The rates are out values filled from the direction and decode mode,
                            // and they are used only if the lookup reports success.
                            double rateH;
                            double rateV;
                            double rateZ;
                            // 画面サイズに対する、押された部分を割合(“_fishEye_RateH”, “_fishEye_RateV”, “_fishEyeRateZ”)を取得する。
                            if (!this.GetPosRateForFishEyeDecodeMode(areaNo, out rateH, out rateV, out rateZ, panTiltType, decodeMode))
                            {
                                // When the rate lookup fails, nothing is moved, no timer state
                                // changes and no camera command is sent.
                                return;
                            }
                            // 定置カメラのスムージングをオフにする。
                            this.SetFishEyeSmoothMove(areaNo, false);
                            // 定置カメラをPTZ値を送信する。
                            if (this.SetFishEyeCropPitchingPTZ(areaNo, this._fishEyeCropNumber, rateH, rateV, rateZ))
                            {
                                // 定置カメラのPTZをキープする。
                                this.KeepFishEyeCropInfo(areaNo, true);
                            }
                            // 押されたモジュールを番号を_moveWayに格納する。
                            this._moveWay = panTiltType;
                            // _moveWay and _zoom are set, and the timer is armed, even when
                            // SetFishEyeCropPitchingPTZ returned false and the crop info was not
                            // kept.
                            this._zoom = 0;
                            // タイマー動作中を設定する。
                            this._fishEyePTZTimer = true;
                            // _fishEyePTZTimer and tmrFishEyePTZ.Enabled are both set to true
                            // together, so the flag matches the timer's state after this call.
                            this.tmrFishEyePTZ.Enabled = true;
                            // Returning here keeps the fixed-camera crop path from also sending a
                            // directional command to the camera.
                            return;
                        }
                    }
                    // *3 再生停止中の場合
                    if (PlayStateType.Stop == this._playState)
                    {
                        // Directional commands are sent only while _playState is Stop. In any
                        // other play state the call ends here, after any 3D move done above.
                        int tempCropNumber = 0;
                        // *4 受信映像が切り出しかつ球分割：4（球場４分割）の場合
                        if (FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                        {
                            // The crop number is taken from shared state only in the four-split
                            // crop receive mode, as in the auto-pan methods.
                            tempCropNumber = this._fishEyeCropNumber;
                        }
                        // The command is cast before the receive-mode check, and the cast only
                        // runs after the UNPROCESSED test above.
                        ICameraPanTilt ctrlPanTilt = (ICameraPanTilt)cmdInfo.Command;

                        // *5 受信映像が切り出し映像系もしくはその他の場合
                        if (FishEyeReceiveModeType.FishEyeCrop1 == receiveMode ||
                            FishEyeReceiveModeType.FishEyeCrop4 == receiveMode ||
                            FishEyeReceiveModeType.Other == receiveMode)
                        {
                            // Each of the eight directions maps to its own ICameraPanTilt method
                            // with the same channel and crop number. Any other PanTiltType value
                            // matches no case and sends nothing.
                            switch (panTiltType)
                            {
                                case PanTiltType.Up:		   // 上方向
                                    ctrlPanTilt.Up(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                                case PanTiltType.RightUp:      // 右上方向
                                    ctrlPanTilt.RightUp(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                                case PanTiltType.Right:        // 右方向
                                    ctrlPanTilt.Right(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                                case PanTiltType.RightDown:    // 右下方向
                                    ctrlPanTilt.RightDown(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                                case PanTiltType.Down:		   // 下方向
                                    ctrlPanTilt.Down(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                                case PanTiltType.LeftDown:     // 左下方向
                                    ctrlPanTilt.LeftDown(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                                case PanTiltType.Left:         // 左方向
                                    ctrlPanTilt.Left(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                                case PanTiltType.LeftUp:       // 左上方向
                                    ctrlPanTilt.LeftUp(this._area[areaNo].imageInfo.cameraCH, tempCropNumber);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
