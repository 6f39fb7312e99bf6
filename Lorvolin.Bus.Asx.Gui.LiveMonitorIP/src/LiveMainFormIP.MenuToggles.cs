/*
 * Event handlers for the live monitor form. They keep the selected image area (uiaImageArea), the
 * context menus and every connected WCF client in step. mnuPopUp_Opening decides which rotation
 * items to show from the lineup, the selected area's fisheye settings, the equipment type and the
 * user's permissions. The Resize handler re-lays out the image area and refreshes the face frame,
 * the audio icon and the cropping overlay. The overlay toggle handlers store a flag on
 * uiaImageArea and broadcast the new visibility to clients; EV mode hides the other overlays and
 * restores them later from the menu check marks. The fisheye form handlers copy crop selection and
 * position back into the image area, but only for the position that form is showing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    public partial class LiveMainFormIP : System.Windows.Forms.Form
    {
        #region 宣言

        // Form固有の定数
        private const string CATEGORY_TYPE_CONTROL = "control";     // コマンド種類：制御コマンド
        /// <summary>
        /// Passed to PermissionController.QueryCommand in mnuPopUp_Opening. The equipment lookup
        /// there runs only when the returned CommandInfo is non-null and its status is OK.
        /// </summary>
        private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo"; // コマンド種類 ← QueryCommandPermission()メソッドのプロトコルの定数は未実装なので直接値をセットする
        /// <summary>
        /// Checked with QueryCommandCategory in the Resize handler; without this permission, face
        /// frames are never cleared on resize.
        /// </summary>
        private const string CATEGORY_TYPE_FACEOPERATION = "faceOperation";           //コマンド種類：FaceOperationCommand
        /// <summary>
        /// Form name passed as the last argument to each OperationLogWriter.Write in the AVMD frame
        /// handlers.
        /// </summary>
        private const string OPELOG_FORM_LIVE = "OPE_LOG_FORMNAME_LIVEMAIN";

        /// <summary>
        /// LiveMonitorIP起動時の1コマ目ならTrue、それ以降はFalse。
        /// </summary>
        private bool _firstAvmdFrame = true;
        /// <summary>
        /// Works for mnuAvmdTraceLine_CheckedChanged the way _firstAvmdFrame works for both AVMD
        /// frame handlers. While it is true, the handler returns without setting TraceLineValid or
        /// notifying clients.
        /// </summary>
        private bool _firstAvmdTraceLine = true;

        /// <summary>
        /// マルチ（１、４、９、１６分割）の左上から右、下へ番号付けされる。
        /// 例：４分割の場合、左上が０、右上が１で、左下が２、右下が３となる。
        /// </summary>
        private int _LiveMonitorIdx = 0;

        /// <summary>
        /// FishEyeForm
        /// </summary>
        private FishEyeForm _fishEyeForm = null;
        /// <summary>
        /// Set to 2 by _fishEyeForm_CropAreaMoved when a finished crop drag leaves the decode mode
        /// unchanged.
        /// </summary>
        private int _fisheyeSmoothMovingFlag = 0;

        // 2017AGmodifys ST↓  PF008対応
        /// <summary>
        /// メイン   2020MCUpdate
        /// </summary>
        private ImageAreaUC uiaImageArea;
        // 2017AGmodifys ED↑
        private ToolStripMenuItem mnuAvmdFrame;
        /// <summary>
        /// Second AVMD frame style. It and mnuAvmdFrame act as a pair: checking either one unchecks
        /// the other. This one maps to notification Param 2 and, after EV mode is turned off, to
        /// AvmdFrameValid 2.
        /// </summary>
        private ToolStripMenuItem mnuAvmdFrame2;
        private ToolStripMenuItem mnuAvmdTraceLine;
        private ToolStripMenuItem mnuMenuPanel;
        private ToolStripMenuItem mnuFaceFrame;
        private ToolStripMenuItem mnuEvMode;
        /// <summary>
        /// Parent of the rotation items. mnuPopUp_Opening sets its Visible every time the popup
        /// opens.
        /// </summary>
        private ToolStripMenuItem mnuPopUpRotation;
        /// <summary>
        /// The five panorama step items (R1, R30, L1, L30, Initial) are shown together, and only in
        /// FishEyeCropPanorama decode mode.
        /// </summary>
        private ToolStripMenuItem mnuPopUpRotationPanoramaR1;
        private ToolStripMenuItem mnuPopUpRotationPanoramaR30;
        private ToolStripMenuItem mnuPopUpRotationPanoramaL1;
        private ToolStripMenuItem mnuPopUpRotationPanoramaL30;
        private ToolStripMenuItem mnuPopUpRotationPanoramaInitial;
        /// <summary>
        /// The 0/180 pair is shown only in FishEyeCropDoublePanorama mode. Exactly one of the two
        /// is checked, matching the position's upside-down state.
        /// </summary>
        private ToolStripMenuItem mnuPopUpRotationDoublePanorama0;
        private ToolStripMenuItem mnuPopUpRotationDoublePanorama180;

        #endregion

        #region Properties

        /// <summary>　このフォームを操作するための静的プロパティ
        /// 
        /// </summary>
        public static LiveMainFormIP Instance
        {
            // Static, so one form reference serves the whole process; whatever is assigned last is
            // what callers reach.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// widePopupMenuが開く前に操作状態を反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPopUp_Opening(object sender, CancelEventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Information, "★★★mnuPopUp_Opening()");

            // Lineup別設定 2012.6.27
            if (ConstantManager.Lineup != ConstantManager.LineupType.AM290)
            {
                // On any other lineup the submenu is hidden and nothing else is checked. The child
                // items keep whatever Visible and Checked values they had from earlier.
                mnuPopUpRotation.Visible = false;
                return;
            }

            // Each query below is made for the selected position, so the menu describes the area
            // that is currently selected.
            int position = uiaImageArea.SelectPositon;

            // FisheyeReceiveMode(自動か手動か)を確認する
            ImageAreaUC.FishEyeReceiveModeType fEReceiveMode;
            ImageAreaUC.FishEyeDecodeModeType fEDecodeMode;
            // Receive mode (Manual or automatic) and decode mode both come from the position's
            // current fisheye settings. The decode mode later picks which rotation items appear.
            uiaImageArea.GetFishEyeMode(position, out fEReceiveMode, out fEDecodeMode);

            // 2010.6.1 カメラ回転対応
            bool UsingMjpeg = uiaImageArea.JudgeAcquireImage(position);

            // iconType is what the long catalog comparison further down tests. It is a different
            // value from the equipment model's CatalogName fetched inside the single-area block.
            string CatalogName = uiaImageArea.SelectAreaInfo.iconType;
            ImageAreaUC.ElectronicZoomType selectAreaElectronicZoom = uiaImageArea.SelectAreaElectronicZoom;
            ImageAreaUC.AreaModeType areaMode = uiaImageArea.AreaMode;
            bool distortionCorrection = uiaImageArea.GetDistortionCorrectionEnable(position);

            // ASR-500のカメラ回転が有効なときにConST/PoST両方のメニューを出してはいけない
            if (areaMode == ImageAreaUC.AreaModeType.OneMode && UsingMjpeg)
            {
                // This equipment check runs only in single-area mode when JudgeAcquireImage
                // returns true for the position. The EquipmentInfo command must be permitted
                // before the equipment record is fetched.
                CommandInfo commandInfo;
                PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO
                    , null, out commandInfo);

                if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.OK)
                {
                    // 機器名、ステータスの実績値を取得
                    EquipmentModel model = null;
                    // A return value of 0 is taken as success; model is read only in that case.
                    if (ASDBRemoteObjectWrapper.GetEquipmentInfo(uiaImageArea.SelectAreaInfo.equipmentID, ref model) == 0)
                    {
                        // For the first catalog name, the submenu is hidden when getTarget is 1 or
                        // playback is active. For the second, it is hidden whatever the state.
                        if (model.CatalogName.Equals("ASR500"))
                        {
                            if (uiaImageArea.SelectAreaInfo.getTarget == 1
                                || uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
                            {
                                mnuPopUpRotation.Visible = false;
                            }
                        }
                        // 2014AG05OECD対応↓ VI対応
                        else if (model.CatalogName.Equals("VI"))
                        {
                            mnuPopUpRotation.Visible = false;
                        }
                        // ↑2014AG05OECD対応 VI対応
                    }
                }
            }

            // NDタイプの時にConST回転メニューを出す
            if (CatalogName == "ND400"
                || CatalogName == "NV200"
                // 2009.09.15 IV-NDに表示名を変更したけどiconType値を変更するのはASM-NWSに影響大なので、IV-NDでも以前のiconType値を使うことにした。
                || CatalogName == "FishEyeCamera"
                // 2009.09.15 IV-NXを追加
                || CatalogName == "NX400"
                // 2009.11.12 IV-NXを追加
                || CatalogName == "NX200"
                // 2010.01.12 IV-NX300を追加
                || CatalogName == "NX300"
                // 2010.02.26 IV-NX100を追加
                || CatalogName == "NX100"
                // 2010.04.07 υ300N対応
                || CatalogName == "NU101"
                || CatalogName == "NU201"
                // 2010.04.17 NU300N対応
                || CatalogName == "NU300"
                || CatalogName == "NU301"
                // 2011.11.25 IV-NX410&NX510を追加
                || CatalogName == "NX410"
                || CatalogName == "NX510"
                // 2011.11.25 IV-NX210&NX310を追加
                || CatalogName == "NX210"
                || CatalogName == "NX310")
            {                
                // 2009.09.15 歪み補正ON、回転無し、1倍表、歪補正後の画像サイズがNV/ND:640より大きい(NV/NXとNDの境界値は調査中)
                // 2011.11.25 2倍表を対象外にするのを解除する。
                // 2014AG05OECD対応 開発検証No.278対応
                // 2014AG05OECD対応 デフォルトを「非対応」にして対応しているものを対応にする
                if ( distortionCorrection
                   && fEReceiveMode == ImageAreaUC.FishEyeReceiveModeType.Manual
                   && (selectAreaElectronicZoom == ImageAreaUC.ElectronicZoomType.OneTimes)
                   && (uiaImageArea.GetFishEyeImageSize(position) > 640))
                {
                    // Reached only when distortion correction is on, receive mode is Manual, zoom
                    // is 1x and the fisheye image size is strictly above 640. A size of exactly
                    // 640 goes to the else branch and hides the submenu.
                    switch (fEDecodeMode)
                    {
                        // Whole-image, one-crop and four-crop modes all fall through to the same
                        // case, which hides rotation.
                        case ImageAreaUC.FishEyeDecodeModeType.FishEye:
                        case ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1:
                            // 画像モードが１画面（単画面形式）でかつ全方位モード以外のとき回転しない
                        case ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4:
                            // 2009.09.15 FishEyeのとき回転しないde-warpingのとき回転するという仕様は変わるかもしれない
                            mnuPopUpRotation.Visible = false;
                            break;
                        // Panorama shows only the step-rotation items and hides the 0/180 pair, so
                        // the two kinds of rotation item never appear together.
                        case ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama:
                            // 2009.09.15 de-warpingのとき回転することにする。
                            mnuPopUpRotation.Visible = true;

                            // ConSTのメニューを設定
                            mnuPopUpRotationPanoramaR1.Visible = true;
                            mnuPopUpRotationPanoramaR30.Visible = true;
                            mnuPopUpRotationPanoramaL1.Visible = true;
                            mnuPopUpRotationPanoramaL30.Visible = true;
                            mnuPopUpRotationPanoramaInitial.Visible = true;

                            // 2013AG05OECD対応 合併パナロードの
                            // PostSTのメニューを設定
                            mnuPopUpRotationDoublePanorama0.Visible = false;
                            mnuPopUpRotationDoublePanorama180.Visible = false;

                            break;
                        // Double panorama is the reverse of the panorama case: the step items are
                        // hidden and only the 0/180 pair is shown.
                        case ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama:
                            // 2009.09.15 de-warpingのとき回転することにする。
                            mnuPopUpRotation.Visible = true;

                            // ConSTのメニューを設定
                            mnuPopUpRotationPanoramaR1.Visible = false;
                            mnuPopUpRotationPanoramaR30.Visible = false;
                            mnuPopUpRotationPanoramaL1.Visible = false;
                            mnuPopUpRotationPanoramaL30.Visible = false;
                            mnuPopUpRotationPanoramaInitial.Visible = false;

                            // 2013AG05OECD対応 合併パナロードの
                            // PostSTのメニューを設定
                            mnuPopUpRotationDoublePanorama0.Visible = true;
                            mnuPopUpRotationDoublePanorama180.Visible = true;

                            // 180°回転チェックボックス
                            // 合併パノラマなら表示
                            if (uiaImageArea.IsFishEyeDecodeDoublePaonoramaUpsideDownOn(position))
                            {
                                // Check marks are rewritten on every opening from the image area's
                                // state, so they stay correct even after the state changes
                                // elsewhere.
                                mnuPopUpRotationDoublePanorama0.Checked = false;
                                mnuPopUpRotationDoublePanorama180.Checked = true;
                            }
                            else
                            {
                                mnuPopUpRotationDoublePanorama0.Checked = true;
                                mnuPopUpRotationDoublePanorama180.Checked = false;
                            }
                            break;
                        default:
                            mnuPopUpRotation.Visible = true;
                            mnuPopUpRotation.Visible = false;
                            break;
                    }
                    // Runs after the switch, so a missing control-category permission hides the
                    // submenu in every decode mode, including the two panorama modes that just
                    // showed it.
                    if (!PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL))
                        mnuPopUpRotation.Visible = false;
                }
                else
                {
                    // Any failed precondition (correction off, automatic receive, zoom other than
                    // 1x, or size 640 or below) hides rotation.
                    mnuPopUpRotation.Visible = false;
                }
                // 2010.01.18 IV-NX対応
            }
            else
            { // 2009.09.15 NDタイプ以外はCST回転不可
                // Icon types not in the list never get rotation, whatever their fisheye settings.
                mnuPopUpRotation.Visible = false;
            }
        }


        
        /// <summary>
        /// 　フォームサイズ変更時、コントロールも同様リサイズする。
        /// </summary>
        private void LiveMainFormIP_Resize(object sender, EventArgs e)
        {
            // AM-300では画像エリアを左上の角に固定する          
            uiaImageArea.Location = new Point(0, 0);

            // 2013AG05OECD対応
            uiaImageArea.Size = new Size(ClientRectangle.Size.Width, ClientRectangle.Size.Height);

            #region Fmパネル表示制御
            // Face frames are cleared on resize only when all of these hold: the FM live option is
            // licensed, face operation is permitted, _LiveMonitorIdx is 10, and face detection has
            // not started. Otherwise existing frames are left as they are.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FMLIVE))
            {
                if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION))
                {
                    if (_LiveMonitorIdx == 10 && !uiaImageArea.FaceDetectStartFlg)
                    {
                        uiaImageArea.ClearFaceFrameForResize();
                    }
                }

            }
            #endregion

            #region 手動抽音アイコンの表示制御
            // Extraction audio mode is set again on every resize whenever
            // CheckExtractionAudioIconMode returns true.
            if (uiaImageArea.CheckExtractionAudioIconMode())
            {
                uiaImageArea.SetExtractionAudioMode(true);
            }
            #endregion

            #region 拡大操作
            IVideoActiveX cropVideoActiveX;
            // The cropping area is rebuilt from the selected position's video control, keeping the
            // current CroppingMode. This needs cropping enabled, a non-null control, and a decoded
            // width and height both above zero. A 0 in either dimension skips the rebuild, so
            // CreateCroppingArea never gets an empty image size.
            if (uiaImageArea.CheckCroppingAreaEnable(uiaImageArea.SelectPositon, out cropVideoActiveX))
            {
                if (cropVideoActiveX != null)
                {
                    if (cropVideoActiveX.ImageDecodeWidth > 0 && cropVideoActiveX.ImageDecodeHeight > 0)
                    {
                        CroppingComponent.Instance.CreateCroppingArea(cropVideoActiveX,
                                                                        CroppingComponent.Instance.CroppingMode);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Logs the managed heap size, forces a full collection, and logs the size again. It then
        /// logs the process's GDI and USER handle counts; the two helpers are defined elsewhere in
        /// the form.
        /// </summary>
        private void _releaseMemorytimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // GetTotalMemory(false) does not collect by itself, so the Before value is the heap as
            // it stood when the timer fired.
            APLog.Print("LiveMonitorMEMORY", APLog.LogLevel.Information, "★ReleaseMemory Before= " + GC.GetTotalMemory(false));
            GC.Collect();
            APLog.Print("LiveMonitorMEMORY", APLog.LogLevel.Information, "☆ReleaseMemory After= " + GC.GetTotalMemory(false));

            int resourceGDI = GetGuiResourcesGDICount();
            int resourceUser = GetGuiResourcesUserCount();
            APLog.Print("LiveMonitorResource", APLog.LogLevel.Information, "■GDI Resource:" + resourceGDI + " ■USER Resource:" + resourceUser);
        }

        /// <summary>
        /// Does nothing while _firstAvmdFrame is true. Otherwise, checking broadcasts Param 1 and
        /// writes the AVMD frame log entry; unchecking broadcasts Param 0 and writes the not-frame
        /// entry. This handler only notifies clients; it does not set AvmdFrameValid on the image
        /// area.
        /// </summary>
        private void mnuAvmdFrame_CheckedChanged(object sender, EventArgs e)
        {
            if (!_firstAvmdFrame)
            {
                APLog.Print("TRACE", APLog.LogLevel.Information
                    , "LiveMainFormIP.mnuAvmdFrame_CheckedChanged");

                // Titleから機種名を取得する
                string strTitleText = this.Text;

                // 【Sequence】
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VAM))
                {
                    string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("-")) + ")";
                }
                else
                {
                    string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("("));
                }

                if (mnuAvmdFrame.Checked == true)
                {
                    APLog.SeqArrowLiveIpToOpe("ClAVMDFrameVisibleNty");
                    ClAVMDFrameVisibleNtyData data = new ClAVMDFrameVisibleNtyData();
                    data.Param = 1;
                    // Clients are notified directly on the UI thread, unlike the
                    // monitor-visibility toggles further down, which notify from a new thread.
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClAVMDFrameVisibleNty(data);

                    OperationLogWriter.Write("OPE_LOG_AVMD_FRAME", 0, 0, OPELOG_FORM_LIVE);

                    // The other item's handler is detached while it is unchecked. If it fired, its
                    // unchecked branch would send Param 0 and a not-frame log right after the
                    // Param 1 just sent. The handler is reattached straight afterwards.
                    mnuAvmdFrame2.CheckedChanged -= new EventHandler(mnuAvmdFrame2_CheckedChanged);
                    mnuAvmdFrame2.Checked = false;
                    APLog.PrintEx("AVMD情報変更", APLog.LogLevel.Information, "mnuAvmdFrame2 = " + mnuAvmdFrame2.Checked);
                    mnuAvmdFrame2.CheckedChanged += new EventHandler(mnuAvmdFrame2_CheckedChanged);
                }
                else
                {
                    APLog.SeqArrowLiveIpToOpe("ClAVMDFrameVisibleNty");
                    ClAVMDFrameVisibleNtyData data = new ClAVMDFrameVisibleNtyData();
                    data.Param = 0;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClAVMDFrameVisibleNty(data);

                    OperationLogWriter.Write("OPE_LOG_AVMD_NOT_FRAME", 0, 0, OPELOG_FORM_LIVE);
                }
            }
        }

        /// <summary>
        /// Same as mnuAvmdFrame_CheckedChanged, but checking sends Param 2 with its own log entry.
        /// Unchecking sends the same Param 0 and not-frame log as the first item.
        /// </summary>
        private void mnuAvmdFrame2_CheckedChanged(object sender, EventArgs e)
        {
            if (!_firstAvmdFrame)
            {
                APLog.Print("TRACE", APLog.LogLevel.Information
                    , "LiveMainFormIP.mnuAvmdFrame2_CheckedChanged");

                // Titleから機種名を取得する
                string strTitleText = this.Text;
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VAM))
                {
                    string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("-")) + ")";
                }
                else
                {
                    string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("("));
                }
                if (mnuAvmdFrame2.Checked == true)
                {
                    APLog.SeqArrowLiveIpToOpe("ClAVMDFrameVisibleNty");
                    ClAVMDFrameVisibleNtyData data = new ClAVMDFrameVisibleNtyData();
                    data.Param = 2;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClAVMDFrameVisibleNty(data);

                    OperationLogWriter.Write("OPE_LOG_AVMD_FRAME2", 0, 0, OPELOG_FORM_LIVE);

                    // Same detach-set-reattach pattern as in the first handler, so unchecking the
                    // partner item does not broadcast Param 0 over the Param 2 just sent.
                    mnuAvmdFrame.CheckedChanged -= new EventHandler(mnuAvmdFrame_CheckedChanged);
                    mnuAvmdFrame.Checked = false;
                    APLog.PrintEx("AVMD情報変更", APLog.LogLevel.Information, "mnuAvmdFrame = " + mnuAvmdFrame.Checked);
                    mnuAvmdFrame.CheckedChanged += new EventHandler(mnuAvmdFrame_CheckedChanged);
                }
                else
                {
                    APLog.SeqArrowLiveIpToOpe("ClAVMDFrameVisibleNty");
                    ClAVMDFrameVisibleNtyData data = new ClAVMDFrameVisibleNtyData();
                    data.Param = 0;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClAVMDFrameVisibleNty(data);

                    OperationLogWriter.Write("OPE_LOG_AVMD_NOT_FRAME", 0, 0, OPELOG_FORM_LIVE);
                }
            }
        }

        /// <summary>
        /// Gated by _firstAvmdTraceLine. TraceLineValid is set on the UI thread first (1 for
        /// checked, 0 for unchecked), and clients are then told the TRACELINE visibility from a new
        /// thread.
        /// </summary>
        private void mnuAvmdTraceLine_CheckedChanged(object sender, EventArgs e)
        {

            if (!_firstAvmdTraceLine)
            {
                APLog.Print("TRACE", APLog.LogLevel.Information
                    , "LiveMainFormIP.mnuAvmdTraceLine_CheckedChanged");

                // Titleから機種名を取得する
                string strTitleText = this.Text;

                // 【Sequence】
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VAM))
                {
                    string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("-")) + ")";
                }
                else
                {
                    string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("("));
                }

                if (mnuAvmdTraceLine.Checked == true)
                {
                    uiaImageArea.TraceLineValid = 1;

                    // The client calls run on a separate thread, so the menu handler returns
                    // without waiting for remote clients.
                    Thread thread = new Thread(() =>
                    {
                        APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                        ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                        data.visibleFlg = true;
                        foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                            client.ClMoniVisibleNty(data
                                , ClMoniVisibleNtyData.VisibleType.TRACELINE);
                    });
                    thread.Start();
                }
                else
                {
                    uiaImageArea.TraceLineValid = 0;

                    Thread thread = new Thread(() =>
                    {
                        APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                        ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                        data.visibleFlg = false;
                        foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                            client.ClMoniVisibleNty(data
                                , ClMoniVisibleNtyData.VisibleType.TRACELINE);
                    });
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Only notifies clients of the MENUPANEL visibility, from a new thread. There is no
        /// first-time gate, and nothing on the image area changes.
        /// </summary>
        private void mnuMenuPanel_CheckedChanged(object sender, EventArgs e)
        {
            // 【log】
            APLog.Print("TRACE", APLog.LogLevel.Information
                , "LiveMainFormIP.mnuMenuPanel_CheckedChanged");

            // Titleから機種名を取得する
            string strTitleText = this.Text;

            // 【Sequence】
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VAM))
            {
                string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("-")) + ")";
            }
            else
            {
                string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("("));
            }
            if (mnuMenuPanel.Checked == true)
            {
                Thread thread = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                    ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                    data.visibleFlg = true;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClMoniVisibleNty(data
                            , ClMoniVisibleNtyData.VisibleType.MENUPANEL);
                });
                thread.Start();
            }
            else
            {
                Thread thread = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                    ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                    data.visibleFlg = false;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClMoniVisibleNty(data
                            , ClMoniVisibleNtyData.VisibleType.MENUPANEL);
                });
                thread.Start();
            }
        }

        /// <summary>
        /// Sets FaceFrameValid (1 or 0) on the UI thread, then broadcasts FACEFRAME visibility from
        /// a new thread. Unlike the AVMD handlers, there is no first-time gate.
        /// </summary>
        private void mnuFaceFrame_CheckedChanged(object sender, EventArgs e)
        {
            // 【log】
            APLog.Print("TRACE", APLog.LogLevel.Information
                , "LiveMainFormIP.mnuFaceFrame_CheckedChanged");

            // Titleから機種名を取得する
            string strTitleText = this.Text;

            // 【Sequence】
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VAM))
            {
                string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("-")) + ")";
            }
            else
            {
                string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("("));
            }
            if (mnuFaceFrame.Checked == true)
            {
                uiaImageArea.FaceFrameValid = 1;

                Thread thread = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                    ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                    data.visibleFlg = true;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClMoniVisibleNty(data
                            , ClMoniVisibleNtyData.VisibleType.FACEFRAME);
                });
                thread.Start();
            }
            else
            {
                uiaImageArea.FaceFrameValid = 0;

                Thread thread = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                    ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                    data.visibleFlg = false;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClMoniVisibleNty(data
                            , ClMoniVisibleNtyData.VisibleType.FACEFRAME);
                });
                thread.Start(); ;
            }
        }

        /// <summary>
        /// Turning EV mode on clears the AVMD, trace-line and face-frame flags so only EV mode is
        /// drawn. Turning it off rebuilds those flags from the menu check marks. Either way,
        /// clients get the EVMODE visibility from a new thread.
        /// </summary>
        private void mnuEvMode_CheckedChanged(object sender, EventArgs e)
        {
            // 【log】
            APLog.Print("TRACE", APLog.LogLevel.Information
                , "LiveMainFormIP.mnuEvMode_CheckedChanged");

            // Titleから機種名を取得する
            string strTitleText = this.Text;

            // 【Sequence】
            //ASM530でドットバイドットならOS判断
            //参照URL:http://msdn.microsoft.com/ja-jp/library/System.Environment.OSVersion.aspx
            double osNum = (System.Environment.OSVersion.Version.Major * 10
                            + System.Environment.OSVersion.Version.Minor) / 10d;
            if (((SettingData.Instance.ImageDisplayMethod) != SettingData.ImageDisplayMethodType.DotByDot)
                && (osNum >= 6.1))
            {
                string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("-")) + ")";
            }
            else
            {
                string openParenthesis = strTitleText.Substring(0, strTitleText.IndexOf("("));
            }
            if (mnuEvMode.Checked == true)
            {
                uiaImageArea.EvModeValid = 1;

                // 2017AG04MIC_network-007対応 ↓
                // Evモードをオンにしたときに他が表示されないように全部消す
                uiaImageArea.AvmdFrameValid = 0;
                uiaImageArea.TraceLineValid = 0;
                uiaImageArea.FaceFrameValid = 0;
                // 2017AG04MIC_network-007対応 ↑

                Thread thread = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                    ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                    data.visibleFlg = true;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClMoniVisibleNty(data
                            , ClMoniVisibleNtyData.VisibleType.EVMODE);
                });
                thread.Start();
            }
            else
            {
                uiaImageArea.EvModeValid = 0;

                // 2017AG04MIC_network-007対応 ↓
                // 他の機能を再表示する
                if (mnuAvmdFrame.Checked)
                {
                    uiaImageArea.AvmdFrameValid = 1;
                }
                if (mnuAvmdFrame2.Checked)
                {
                    uiaImageArea.AvmdFrameValid = 2;
                }
                if (mnuAvmdTraceLine.Checked)
                {
                    uiaImageArea.TraceLineValid = 1;
                }
                if (mnuFaceFrame.Checked)
                {
                    uiaImageArea.FaceFrameValid = 1;
                }
                // 2017AG04MIC_network-007対応 ↑

                Thread thread = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClMoniVisibleNty");
                    ClMoniVisibleNtyData data = new ClMoniVisibleNtyData();
                    data.visibleFlg = false;
                    foreach (IClient client in Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.ServerImpl.Clients)
                        client.ClMoniVisibleNty(data
                            , ClMoniVisibleNtyData.VisibleType.EVMODE);
                });
                thread.Start();
            }
        }
        

        /// <summary>
        /// Acts only when the fisheye form shows the same position as the selected area. In Manual
        /// receive with one-crop or four-crop decode, the form's selected crop number is copied
        /// into the image area. Four-crop then redraws the PTZ frames for that position. The
        /// control refresh runs for every matching position, whatever the mode.
        /// </summary>
        private void _fishEyeForm_SelectAreaChanged(object sender, FishEyeForm.FishEyeControlEventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Information, "_fishEyeForm_SelectAreaChanged()");
            if (uiaImageArea.SelectPositon == _fishEyeForm.SelectPositon)
            {
                // 全方位系
                ImageAreaUC.FishEyeReceiveModeType fEReceiveMode;
                ImageAreaUC.FishEyeDecodeModeType fEDecodeMode;
                uiaImageArea.GetFishEyeMode(_fishEyeForm.SelectPositon, out fEReceiveMode, out fEDecodeMode);
                if (fEReceiveMode == ImageAreaUC.FishEyeReceiveModeType.Manual
                && (fEDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1
                || fEDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4))
                {
                    uiaImageArea.FishEyeCropNumber = _fishEyeForm.SelectedCropNumber;

                    if (fEDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4)
                    {
                        // 4-crop : 表示切換時は描画を直前Cropに戻す
                        uiaImageArea.Draw4PtzFrame(_fishEyeForm.SelectPositon);
                    }
                }
                UpdateFishEyeControl(true);
            }
        }

        /// <summary>
        /// While a crop is being dragged, the control is refreshed with false, and only when both
        /// the position and the crop number match the image area.
        /// </summary>
        private void _fishEyeForm_CropAreaMoving(object sender, FishEyeForm.FishEyeControlEventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Information, "_fishEyeForm_CropAreaMoving()");
            if (uiaImageArea.SelectPositon == _fishEyeForm.SelectPositon &&
                uiaImageArea.FishEyeCropNumber == _fishEyeForm.SelectedCropNumber)
            {
                UpdateFishEyeControl(false);
            }
        }

        /// <summary>
        /// On drop, the crop position is set from the event's X and Y, scaled by the fisheye form's
        /// image area size. This is done only for a matching position and crop number, in Manual
        /// receive with one-crop or four-crop decode.
        /// </summary>
        private void _fishEyeForm_CropAreaMoved(object sender, FishEyeForm.FishEyeControlEventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Information, "_fishEyeForm_CropAreaMoved()");
            if (uiaImageArea.SelectPositon == _fishEyeForm.SelectPositon &&
                uiaImageArea.FishEyeCropNumber == _fishEyeForm.SelectedCropNumber)
            {
                // 全方位系
                ImageAreaUC.FishEyeReceiveModeType fEReceiveMode;
                ImageAreaUC.FishEyeDecodeModeType fEDecodeMode;
                uiaImageArea.GetFishEyeMode(_fishEyeForm.SelectPositon, out fEReceiveMode, out fEDecodeMode);

                if (fEReceiveMode == ImageAreaUC.FishEyeReceiveModeType.Manual
                    && (fEDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1
                    || fEDecodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4))
                {
                    // Filled in by SetFishEyeCropPosFishEyeControl. It is false when applying the
                    // new position changed the decode mode.
                    bool isSameDecodeMode;

                    // FisheyeForm → ImageAreaUC → Form_LiveMonitor
                    // 2014AG05OECD対応 Form_itemからパラメータ受取り
                    uiaImageArea.SetFishEyeCropPosFishEyeControl(_fishEyeForm.SelectPositon, _fishEyeForm.SelectedCropNumber, e.X
                                                                    , e.Y, _fishEyeForm.ImageAreaSize.Width, _fishEyeForm.ImageAreaSize.Height, out isSameDecodeMode);

                    // デコード変更あり
                    if (isSameDecodeMode == false)
                    {
                        // A changed decode mode makes the image area keep the crop information for
                        // that position. An unchanged mode only sets the smooth-moving flag.
                        uiaImageArea.KeepFishEyeCropInfo(_fishEyeForm.SelectPositon, true);
                    }
                    else
                    {
                        // 2012.2 動的抽音のカメラかどうかの情報を渡す。
                        _fisheyeSmoothMovingFlag = 2;
                    }
                }
            }

            // Unlike the other two fisheye handlers, this refresh and the crop-position operation
            // log run on every drop, even when the position or crop number does not match.
            UpdateFishEyeControl(true);
            OperationLogWriterLap("OPE_LOG_FISHEYE_CROPPOS", true, true, false, false);
        }
    }
}
