/*
 * Paints the selection, alarm and four-crop PTZ frames over the video areas, and does the
 * control's periodic work in WinForms timer ticks. OnPaint works in a fixed order. When _outFrame
 * is set it first resets the frame of every area in the current layout. It then recolours the
 * information bars, draws the selected area's frame and finally the alarm frames, so later frames
 * are drawn after earlier ones. Each tick handler stops or disables its own timer before working
 * and restarts it only when a flag or state allows, so a slow pass is never overlapped by the next
 * tick. DeleteAreaAndRestart removes one camera's area, rebuilds it in the same slot and resumes
 * the live or playback state that was active.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Lorvolin.Bus.Asx.FW.Common;                  // ＭＣＴ用

using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.AsDB;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// ImageArea(表示画面領域)内の表示領域に対する制御管理を行います
    /// </summary>
    public partial class ImageAreaUC : UserControl
    {
        #region デレゲート・メソッド

        #region イベントプロシージャ

        /// <summary>
        /// 制御領域上に画像を描画します
        /// </summary>
        protected override void OnPaint(PaintEventArgs pea)
        {
            // Any exception while painting is caught. An OutOfMemoryException is logged and ends
            // the whole process; any other exception is only logged, so the frames stay as far as
            // painting got.
            try
            {
                //位置変更要求にafter_Paintがあったが、該当する記述が無いので本メソッドで行う
                //画面情報の更新

                //-----------------------
                // 選択状態／非選択状態
                //-----------------------
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "OnPaint() Start");

                // _outFrame gates the reset pass. The area numbers of the current layout are
                // chosen first, then each of those areas has its border redrawn in the outline
                // colour or its ActiveX frame removed.
                if (_outFrame)
                {
                    int[] areaKeepNumbers;
                    // Most layouts get their area list from _screenComponent.GetAreaNo with a
                    // layout code; a few use fixed index lists written here. Each number is used
                    // directly as an index into _area, so every entry must be a valid index of
                    // _area.
                    switch (_areaMode)
                    {
                        case AreaModeType.OneMode:
                            // The single-area layout keeps only the currently selected area.
                            areaKeepNumbers = new int[1] { _selectPositon };
                            break;
                        case AreaModeType.TwoAMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(201);
                            break;
                        case AreaModeType.TwoBMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(202);
                            break;
                        case AreaModeType.FourMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(4);
                            break;
                        case AreaModeType.FourAMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(401);
                            break;
                        case AreaModeType.FourBMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(402);
                            break;
                        case AreaModeType.FourCMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(403);
                            break;
                        case AreaModeType.FourDMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(404);
                            break;
                        case AreaModeType.FourEMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(405);
                            break;
                        case AreaModeType.FourMMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(406);
                            break;
                        case AreaModeType.FiveAMode:
                        // Both five-area layouts share the same area list.
                        case AreaModeType.FiveMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(5);
                            break;
                        case AreaModeType.SixAMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(601);
                            break;
                        case AreaModeType.SixBMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(602);
                            break;
                        case AreaModeType.SixMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(6);
                            break;
                        case AreaModeType.SixCMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(603);
                            break;
                        case AreaModeType.EightAMode:
                            areaKeepNumbers = new int[8] { 0, 1, 2, 3, 4, 5, 6, 7 };
                            break;
                        case AreaModeType.EightBMode:
                            areaKeepNumbers = new int[8] { 0, 3, 7, 11, 12, 13, 14, 15 };
                            break;
                        case AreaModeType.EightCMode:
                            areaKeepNumbers = new int[8] { 0, 1, 2, 3, 4, 8, 12, 15 };
                            break;
                        case AreaModeType.NineMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(9);
                            break;
                        case AreaModeType.NineEtcMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(999);
                            break;
                        case AreaModeType.TwelveAMode:
                            areaKeepNumbers = new int[12] { 0, 1, 2, 8, 9, 10, 16, 17, 18, 24, 25, 26 };
                            break;
                        case AreaModeType.TwelveBMode:
                            areaKeepNumbers = new int[12] { 0, 1, 2, 3, 8, 9, 10, 11, 16, 17, 18, 19 };
                            break;
                        case AreaModeType.ThirteenAMode:
                            areaKeepNumbers = new int[13] { 0, 2, 3, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
                            break;
                        case AreaModeType.ThirteenBMode:
                            areaKeepNumbers = new int[13] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 12, 13, 15 };
                            break;
                        case AreaModeType.SixteenMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(16);
                            break;
                        case AreaModeType.TwentyFiveMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(25);
                            break;
                        case AreaModeType.ThirtySixMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(36);
                            break;
                        case AreaModeType.FortyNineMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(49);
                            break;
                        case AreaModeType.SixtyFourMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(64);
                            break;
                        case AreaModeType.HimaMode:
                            // The entries 14 + 1 to 14 + 3 evaluate to 15, 16 and 17, so this list
                            // is simply 0 through 19 in order.
                            areaKeepNumbers = new int[20] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 14 + 1, 14 + 2, 14 + 3, 18, 19 };
                            break;
                        case AreaModeType.ThreeAMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(301);
                            break;
                        case AreaModeType.ThreeBMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(302);
                            break;
                        case AreaModeType.ThreeCMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(303);
                            break;
                        case AreaModeType.SevenMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(7);
                            break;
                        case AreaModeType.SevenAMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(701);
                            break;
                        case AreaModeType.TenMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(10);
                            break;
                        case AreaModeType.ThirteenMode:
                            areaKeepNumbers = _screenComponent.GetAreaNo(13);
                            break;
                        default:
                            // An unrecognised layout gets a one-element array whose element
                            // defaults to 0, so only area 0 is reset.
                            areaKeepNumbers = new int[1];
                            break;
                    }


                    // For each listed area the border is reset. Unless _sequence is set, its
                    // four-crop PTZ frame is also removed.
                    foreach (int idx in areaKeepNumbers)
                    {
                        //-----------------------
                        // "選択状態"の背景描画
                        //-----------------------
                        //(規定状態に戻す)
                        if (_areaMode != AreaModeType.FourMMode)
                        {
                            // The border is drawn at the area's exact bounds with width 2. The
                            // selection and alarm frames further down are inset by 2 pixels on
                            // every side, so this outline and those frames occupy different
                            // rectangles.
                            DrawFaram(
                                    this._area[idx].locationX,
                                    this._area[idx].locationY,
                                    this._area[idx].width,
                                    this._area[idx].height,
                                    2,
                                    COLOR_OUTLINE,
                                    false);
                        }
                        else
                        {
                            //ActiveX部品
                            IVideoActiveX ActiveX = this.GetIVideoActiveXOfSpecifiedArea(idx);
                            // In FourMMode the frame belongs to the area's ActiveX component
                            // instead of this control, so the reset deletes the component's frame.
                            // An area with no component is skipped.
                            if (ActiveX != null)
                            {
                                ActiveX.DeleteAvmdSensingFrame();
                            }
                        }


                        //-----------------------
                        // 枠表示が残らない様に通常時と選択状態で4Ptz表示を切り分け
                        //-----------------------
                        if (this._sequence == false)
                        {
                            //デコード画面ではないので4Ptzを非表示をする
                            this.Delete4PtzFrame(idx);
                        }
                    }
                    if (areaKeepNumbers != null)
                    {
                        areaKeepNumbers.Initialize();
                    }
                    areaKeepNumbers = null;
                }

                // The information bars are only recoloured when bar display and selection framing
                // are both on. When selection framing is off, the else branch below resets the bar
                // colours instead.
                if (_imageInformation && _selectFrame)
                {// 表示する
                    //---- 画面情報バーの色変更 選択/非選択状態 ----
                    //選択状態：文字色を黄色
                    //非選択状態：文字色を白色
                    //SX4Uが画面情報バーの更新に時間が掛かると思われるため直接信号A/Bの出力枠を描くClass.では無くこちらで制御する
                    ImageInformationBar infobar = null;

                    // The control's own bar is a direct child named CTRNAME_INFO. The per-area
                    // bars are children of the CTRNAME_PANEL control and are matched to areas
                    // through their Tag.
                    foreach (Control ctrl in this.Controls)
                    {
                        if (0 == ctrl.Name.CompareTo(CTRNAME_INFO))
                        {// 自身の画面情報バーを更新
                            infobar = (ImageInformationBar)ctrl;
                        }
                        //↓アクティブ領域は画面情報バーをひとつ表示する実装に変更

                        if (ctrl.Name.Equals(CTRNAME_PANEL))
                        {
                            foreach (Control ctrl2 in ctrl.Controls)
                            {
                                if (ctrl2.Name.Equals(CTRNAME_INFO))
                                {
                                    ImageInformationBar imgInfoBar = (ImageInformationBar)ctrl2;
                                    // The Tag is compared with the boxed selected area number
                                    // through Equals, so it only matches when the Tag holds an int
                                    // of the same value. The selected area's bar gets the
                                    // highlight colour and every other bar the plain colour.
                                    if (ctrl2.Tag.Equals(_selectPositon))
                                    {
                                        imgInfoBar.FontColor = System.Drawing.Color.FromArgb(unchecked((int)0xffffd985));
                                    }
                                    else
                                    {
                                        imgInfoBar.FontColor = System.Drawing.Color.FromArgb(unchecked((int)0xffffffff));
                                    }
                                    imgInfoBar = null;

                                    // In FourMMode each panel bar is hidden and the control's own
                                    // bar follows _imageInformation. In every other layout the own
                                    // bar is hidden and each panel bar follows _imageInformation.
                                    if (_areaMode == AreaModeType.FourMMode)
                                    {
                                        //非アクティブ領域の画面情報は表示しない代わりに自身の位置に表示する
                                        if (infobar != null)
                                        {
                                            infobar.Visible = _imageInformation;
                                        }

                                        ctrl2.Visible = false;
                                    }
                                    else
                                    {
                                        if (infobar != null) //アクティブ領域の場合はアクティブ領域に表示できるのでここは通らない
                                        {
                                            infobar.Visible = false;
                                        }

                                        ctrl2.Visible = _imageInformation;
                                    }


                                }
                            }
                        }
                    }
                }
                else
                {
                    // With selection framing off, every panel bar goes back to the plain font
                    // colour and its visibility is left as it was. The control's own bar is not
                    // touched.
                    if (!_selectFrame)
                    {
                        // 指示が無いので、これまでの状態を引き継ぐ
                        //　選択枠のみ消去要求によるCVNCによって必要なメソッド。
                        //   SelectFrame()からpublic void SelectFrame(bool input, int index, int dispNum = 0)へ変更で
                        //      未選択の場合はUC側でフォントカラー白色を指示するように変更した。選択枠消去の都度UCが重いと困るのでこちらにした。
                        //      アクティブUC上でも情報バーは表示する仕様に変更したのでパネル内になった。
                        foreach (Control ctrl3 in this.Controls)
                        {
                            if (ctrl3.Name.Equals(CTRNAME_PANEL))
                            {
                                foreach (Control ctrl4 in ctrl3.Controls)
                                {
                                    if (ctrl4.Name.Equals(CTRNAME_INFO))
                                    {
                                        ImageInformationBar imgInfoBar = (ImageInformationBar)ctrl4;
                                        imgInfoBar.FontColor = System.Drawing.Color.FromArgb(unchecked((int)0xffffffff));

                                    }
                                }
                            }
                        }
                    }
                }
                //-------ここまで

                if (_selectFrameDisp == 1 && _selectFrame)
                {// ユーザが選択状態にあるとき
                    //-----------------------
                    // 選択状態への遷移
                    //-----------------------

                    FishEyeReceiveModeType receiveMode;
                    // The selected area's fish-eye receive and decode modes decide whether it gets
                    // the four-crop PTZ frame or the ordinary selection frame.
                    FishEyeDecodeModeType decodeMode;
                    //GetFishEyeMode
                    GetFishEyeMode(_selectPositon, out receiveMode, out decodeMode);

                    // The four-crop PTZ frame is chosen when the camera is received as panorama
                    // with AVMD and decoded as four crops, or is received directly as four crops.
                    // _draw4PtzFrameTimer_Tick repeats this same test.
                    if ((receiveMode == FishEyeReceiveModeType.PanoramaWithAvmd && FishEyeDecodeModeType.FishEyeCrop4 == decodeMode) || FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                    // ユーザが選択状態にあるカメラの映像受信画面が四つ切りリニアブラケットの時
                    {
                        this.Draw4PtzFrame(_selectPositon);

                        // 表示後、2秒後にタイマーを停止して4ptz枠を非表示にする
                        if (this._draw4PtzFrameTimer != null)
                        {
                            // Stop followed by Start restarts the countdown. Each paint therefore
                            // pushes the timer's next tick back instead of queuing another tick.
                            this._draw4PtzFrameTimer.Stop();
                            this._draw4PtzFrameTimer.Start();
                        }
                    }
                    else if (_monitor == AsLogicMain.AppType.Asm || _monitor == AsLogicMain.AppType.Sx4u) // ユーザが選択状態にあるカメラの映像受信画面が四つ切りリニアブラケットでない時
                    {
                        //MainFormより

                        if (_areaMode != AreaModeType.OneMode)
                        {
                            // The selection frame is drawn only for the Asm or Sx4u application
                            // types and never in the single-area layout. It sits 2 pixels inside
                            // the area: an area at (100, 50) sized 320x240 gets a frame at (102,
                            // 52) sized 316x236.
                            if (_areaMode != AreaModeType.FourMMode)
                            {
                                DrawFaram(
                            this._area[this._selectPositon].locationX + 2,
                            this._area[this._selectPositon].locationY + 2,
                            this._area[this._selectPositon].width - 4,
                            this._area[this._selectPositon].height - 4,
                            2,
                            COLOR_SELECTLINE,
                            _selectFrameMove);
                            }
                            else
                            {
                                //ActiveX部品
                                IVideoActiveX ActiveX = this.GetIVideoActiveXOfSpecifiedArea(this._selectPositon);
                                if (ActiveX != null)
                                {
                                    // The colour for the ActiveX frame is built by adding fixed
                                    // values into one integer before it is cast to int.
                                    long color = 0x000000;
                                    color += 0x009b00;
                                    color += 0x0000fe;
                                    // The component's old frame is deleted before the new one is
                                    // displayed, so only one frame remains on it.
                                    ActiveX.DeleteAvmdSensingFrame();
                                    ActiveX.DisplayAvmdSensingFrame((int)color, _selectFrameMove);
                                }
                            }
                        }

                    }
                }

                //-----------------------
                // アラーム表示
                //-----------------------
                for (int idx = 0; idx < _alarmFrame.Length; idx++)
                {
                    // Alarm frames are indexed by area number from 0 to _alarmFrame.Length - 1, so
                    // _area needs at least that many entries. An area whose alarm is in effect
                    // gets a frame in its own alarm colour, drawn after the selection frame.
                    if (_alarmFrame[idx].effect)
                    {
                        DrawFaram(
                                this._area[idx].locationX + 2,
                                this._area[idx].locationY + 2,
                                this._area[idx].width - 4,
                                this._area[idx].height - 4,
                                2,
                                this._alarmFrame[idx].color,
                                false);

                        // The ActiveX component also shows the alarm frame when the
                        // whole-video-image display method is in use or the layout is FourMMode.
                        if (_imageDisplayMethod == (int)ImageDisplay.MethodEnum.VideoImageWhole || _areaMode == AreaModeType.FourMMode)
                        {
                            //ActiveX部品
                            IVideoActiveX ActiveXx = this.GetIVideoActiveXOfSpecifiedArea(idx);
                            if (ActiveXx != null)
                            {
                                // The component takes the colour with its low and high bytes
                                // exchanged. Bits 0-7 move to 16-23, bits 8-15 stay and bits 16-23
                                // move to 0-7, so 0x112233 becomes 0x332211; anything above bit 23
                                // is dropped.
                                long color = (this._alarmFrame[idx].color << 16) & 0x00ff0000;
                                color += this._alarmFrame[idx].color & 0x0000ff00;
                                color += (this._alarmFrame[idx].color >> 16) & 0x000000ff;
                                ActiveXx.DeleteAvmdSensingFrame();
                                ActiveXx.DisplayAvmdSensingFrame((int)color, false);
                            }
                        }
                    }
                    else
                    {
                        // With the alarm off, only the whole-video-image display method clears the
                        // component's frame. In FourMMode with another method, the component frame
                        // set by the selection pass is kept.
                        if (_imageDisplayMethod == (int)ImageDisplay.MethodEnum.VideoImageWhole)
                        {
                            //ActiveX部品
                            IVideoActiveX ActiveXx = this.GetIVideoActiveXOfSpecifiedArea(idx);
                            if (ActiveXx != null)
                            {
                                ActiveXx.DeleteAvmdSensingFrame();
                            }
                        }
                    }
                }
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "OnPaint() End");
            }
            catch (OutOfMemoryException exo)
            {
                // Running out of memory closes the log and ends the process with exit code 0
                // instead of continuing to paint.
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + exo.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.PrintEx(nameof(ImageAreaUC), APLog.LogLevel.Trace, ex.Message);
            }
        }

        #region メソッド
        /// <summary>
        /// Refreshes the information bars on each tick. The timer is disabled while UpdatesInfoBar
        /// runs and re-enabled only while _imageInformation is true, so turning the bars off ends
        /// the refresh after the current tick.
        /// </summary>
        private void tmrInfoBarRenew_Tick(object sender, EventArgs e)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrInfoBarRenew_Tick() Start");

            tmrInfoBarRenew.Enabled = false;
            // 何かしらの理由で、本処理で更新する際に、遅延し、処理完了前に次のタイマーイベント内の本処理を実行しようとした場合対策
            this.UpdatesInfoBar();
            tmrInfoBarRenew.Enabled = _imageInformation;

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrInfoBarRenew_Tick() End");
        }

        /// <summary>
        /// Each tick calls MarkerOff; this handler itself does not change the timer's state.
        /// </summary>
        private void tmrMarkerOff_Tick(object sender, EventArgs e)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrMarkerOff_Tick() Start");

            MarkerOff();

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrMarkerOff_Tick() End");
        }
        /// <summary>
        /// Performs one step of continuous fish-eye pan, tilt or zoom while a direction is held in
        /// _moveWay or a zoom in _zoom. The timer stays disabled during the step and is re-enabled
        /// from _fishEyePTZTimer at the end, so clearing that flag in any branch ends the
        /// repetition.
        /// </summary>
        private void tmrFishEyePTZ_Tick(object sender, EventArgs e)
        {
            //ここは、"連続処理が可能なＰＴＺの継続移動処理"で利用する
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "★★★tmrFishEyePTZTimer_Tick() Start direct=" + _moveWay.ToString() + ", zoom=" + _zoom.ToString());

            //直前処理が終了するまでは、本プロセスは行わない
            this.tmrFishEyePTZ.Enabled = false;
            try
            {
                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                this.GetFishEyeMode(this._selectPositon, out receiveMode, out decodeMode);
                // In crop views (one or four crops of a panorama-with-AVMD stream) the crop itself
                // is moved. The step runs only when there is a direction other than Non or a
                // non-zero zoom.
                if (receiveMode == FishEyeReceiveModeType.PanoramaWithAvmd
                    && (decodeMode == FishEyeDecodeModeType.FishEyeCrop1 || decodeMode == FishEyeDecodeModeType.FishEyeCrop4)//魚眼クロップ１or４画面併用(通常)
                    && (this._moveWay != PanTiltType.Non || this._zoom != 0.0))
                {
                    // These two flags record which of the pan and zoom calls below reported
                    // success. A zoom-only step leaves isCropPan false, and a pan-only step leaves
                    // isCropZoom false.
                    bool isCropPan = false; //回転方向の制御を行ったのなら true (ズーム動作のみの場合は falseの状態となる)
                    bool isCropZoom = false;//ズーム率指定を行ったのなら true(回転動作のみの場合は falseの状態となる)

                    //アクティブXにCROPスムーズの停止命令を要求
                    this.SetFishEyeSmoothMove(this._selectPositon, false);

                    // Smooth crop movement is stopped before each step. The pan, tilt and zoom
                    // rates for the current direction and decode mode are applied only if
                    // GetPosRateForFishEyeDecodeMode succeeds in computing them.
                    if (this._moveWay != PanTiltType.Non)
                    {

                        double rateX = 0.0;
                        double rateY = 0.0;
                        double rateZ = 0.0;
                        if (this.GetPosRateForFishEyeDecodeMode(this._selectPositon, out rateX, out rateY, out rateZ, this._moveWay, decodeMode))
                        {
                            isCropPan = this.SetFishEyeCropPitchingPTZ(this._selectPositon, this._fishEyeCropNumber, rateX, rateY, rateZ);
                        }
                    }

                    if (this._zoom != 0.0)
                    {
                        isCropZoom = this.SetFishEyeZoomRate(this._selectPositon, this._fishEyeCropNumber, this._zoom, true);
                    }

                    // The crop state is saved and a screen-information refresh requested only if
                    // the pan or the zoom call reported success.
                    if (isCropPan || isCropZoom) //いずれかの処理を実施したのであれば、画面情報の最新化を要求
                    {
                        this.KeepFishEyeCropInfo(this._selectPositon, true);
                    }
                }
                else if (receiveMode == FishEyeReceiveModeType.PanoramaWithAvmd
                    && (decodeMode == FishEyeDecodeModeType.FishEyeCropPanorama || decodeMode == FishEyeDecodeModeType.FishEyeCropDoublePanorama))//パノラマ画面のズーム
                {
                    //成功した場合なのかどうかを待つ必要なし
                    this.EleZoomMouseWheel(this._selectPositon, 0, 0, (int)this._zoom, this._zoomRate);
                }
                else
                {
                    // Panorama and double-panorama decode modes use electronic zoom with _zoom
                    // truncated to an int and keep the timer running. Any other mode has nothing
                    // to repeat, so the flag is cleared and the timer stays off after this tick.
                    this._fishEyePTZTimer = false;
                }
            }
            catch (OutOfMemoryException exo)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + exo.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFishEyePTZTimer_Tick() ★例外発生(タイマー停止) ex=" + ex);
                //同一処理にて例外処理が繰り返された場合には無限ループしていまうので、ここで停止させる
                this._fishEyePTZTimer = false;
            }

            // This is the single place that re-enables the timer, so every branch and exception
            // path above only needs to set _fishEyePTZTimer.
            this.tmrFishEyePTZ.Enabled = this._fishEyePTZTimer;

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFishEyePTZTimer_Tick() End");
        }

        #region 同時多映像顔照合
        /// <summary>
        /// 顔マーキング開始から指定時間経過後に顔マーキング処理を行うタイマイベント
        /// </summary>
        private void tmrFaceTrack_Tick(object sender, EventArgs e)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace,"tmrFaceTrack_Tick() START");

            Stopwatch sw = new Stopwatch();
            // _stopWatch times the whole tracking session and is read once on entry. sw times only
            // this tick's processing, so the next interval can subtract it.
            long elapsedMilli = _stopWatch.ElapsedMilliseconds;    //処理開始から経過時間(ms)取得
            bool isStopMCT = false; //ＭＣＴ処理停止フラグ trueは停止の意味

            try
            {
                // The timer stays stopped for the whole tick. Only the remaining-work block
                // restarts it, so a failure or an expired session leaves it stopped.
                _timerFaceTrack.Stop();

                //マーキング経過時間計測
                sw.Reset();
                sw.Start();

                // Detection runs only while the session is shorter than _faceTrackDuration. Once
                // that time is reached, the tick skips detection and the finally block ends the
                // session.
                if (elapsedMilli < _faceTrackDuration)
                {
                    // One result object is created for each of the MCT_MAX_DETECT_NUM slots before
                    // detection. Every slot except the kept one is disposed at the end of the
                    // tick.
                    DetectResultAsm[] ter_result = new DetectResultAsm[MCT_MAX_DETECT_NUM];
                    for (int z = 0; z < MCT_MAX_DETECT_NUM; z++)
                    {
                        ter_result[z] = new DetectResultAsm();
                    }

                    CMCTImageContainerAsm imageNew_MCT = new CMCTImageContainerAsm();
                    int result_num = 0;

                    VideoImage CurrentDecodeImage = GetVideoDecodeImage(this.SelectPositon);
                    // A missing decoded image or a failed detection marks the session for
                    // stopping. The tick still continues through result matching and disposal.
                    if (CurrentDecodeImage == null || CurrentDecodeImage.Image == null)
                    {
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFaceTrack_Tick() GetVideoDecodeImage ERROR VideoImage or VideoImage.Image = null");
                        isStopMCT = true;
                    }
                    else if (!_multiCameraTracking.ExecDetectWrap(CurrentDecodeImage.Image, 1, ref imageNew_MCT, ref ter_result, ref result_num))
                    {
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFaceTrack_Tick() ExecDetectWrap ERROR DetectReturnError");
                        isStopMCT = true;
                    }

                    //同じidを持つ情報1個を保持
                    int putNum = -1;
                    // Only results whose trackingID equals that of the first entry in
                    // _colTrackResult are appended, so that collection must already hold at least
                    // one entry. putNum keeps the last matching slot, and that slot is excluded
                    // from disposal because it now lives in the collection.
                    for (int i = 0; i < result_num; i++)
                    {
                        if (_colTrackResult[0].trackingID == ter_result[i].trackingID)
                        {
                            putNum = i;
                            _colTrackResult.Add(ter_result[i]);
                            // dispRect is read as left, top, width, height. The logged
                            // bottom-right corner is left plus width and top plus height, so (10,
                            // 20, 30, 40) logs (40, 60).
                            string debugStr = "tmrFaceTrack_Tick() trackingID=" + ter_result[i].trackingID.ToString()
                                + ", TopLeft=(" + ter_result[i].dispRect[0].ToString() + "," + ter_result[i].dispRect[1].ToString() + ")"
                                + ", BottomRight=(" + (ter_result[i].dispRect[0] + ter_result[i].dispRect[2]).ToString() + "," + (ter_result[i].dispRect[1] + ter_result[i].dispRect[3]).ToString() + ")";
                            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, debugStr);
                        }
                    }

                    if (CurrentDecodeImage == null || CurrentDecodeImage.Image == null)
                    {
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFaceTrack_Tick() ERROR VideoImage.Image = null");
                        isStopMCT = true;
                    }
                    else
                    {
                        // The decoded frame and the MCT image container are fetched or created
                        // anew on every tick, so both are disposed here before the tick ends.
                        CurrentDecodeImage.Image.Dispose();
                    }

                    if (imageNew_MCT == null)
                    {
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFaceTrack_Tick() ERROR image = null");
                        isStopMCT = true;
                    }
                    else
                    {
                        imageNew_MCT.Dispose();
                    }

                    //残処理
                    if (this._stopWatch.IsRunning && !isStopMCT)
                    {
                        // The next tick is timed so that ticks stay _faceTrackInterval apart from
                        // start to start: with a 500 ms interval and 120 ms of processing, the
                        // timer is set to 380 ms. When processing leaves less than
                        // MIN_TIMER_INTERVAL, that minimum is used instead.
                        if (sw.ElapsedMilliseconds <= this._faceTrackInterval - MIN_TIMER_INTERVAL)
                        {
                            this._timerFaceTrack.Interval = (int)(this._faceTrackInterval - sw.ElapsedMilliseconds);
                        }
                        else
                        {
                            this._timerFaceTrack.Interval = MIN_TIMER_INTERVAL;
                        }
                        this._timerFaceTrack.Start();
                    }

                    //保持したもの以外の判定結果を解放
                    for (int f = 0; f < MCT_MAX_DETECT_NUM; f++)
                    {
                        if (putNum != f)
                        {
                            ter_result[f].Dispose();
                        }
                    }
                }
                // Returning from inside the try still runs the finally block, which decides
                // whether the session ends.
                return;
            }
            catch (OutOfMemoryException exo)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + exo.ToString());
                APLog.Close();
                Environment.Exit(0);
                return;
            }
            catch (Exception ex)
            {
                // An unexpected exception is logged with its stack trace and marks the session for
                // stopping, so the finally block ends it.
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace,"tmrFaceTrack_Tick() Exception Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                isStopMCT = true;
            }
            finally
            {
                //Timerイベントの中で止めるのかduration時間経過で止めるのか
                if (elapsedMilli >= this._faceTrackDuration || isStopMCT)
                {
                    //Stopwatch停止 初期化
                    this._stopWatch.Reset();

                    //詳細ボタン操作で起動されたダイアログを閉じる
                    if (this._faceDetectWindow != null)
                    {
                        // When the session ends, the stopwatch has already been reset, so a later
                        // tick fails the IsRunning check. The detail dialog, if one is open, is
                        // closed and its reference cleared.
                        this._faceDetectWindow.Close(false);
                        this._faceDetectWindow = null;
                    }

                    // MainFormEnableSet receives true when the session stopped through an error
                    // and false when its duration ran out. Its result is only logged.
                    bool res = this.MainFormEnableSet(isStopMCT);
                    APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFaceTrack_Tick() MainFormEnableSet result = " + res.ToString());
                }
                sw.Stop();
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "tmrFaceTrack_Tick() END");
            }
        }
        #endregion 同時多映像顔照合

        #region 色強調表示
        /// <summary>
        /// 色強調表示処理を継続するか確認するためのタイマーイベント
        /// </summary>
        private void _timerVisibilityEnhancement_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while SendVisibilityEnhancement runs. It is restarted only
            // while _timerVisibilityEnhancementStopFlg is false, so setting that flag ends the
            // repetition after the current send.
            _timerVisibilityEnhancement.Stop();
            SendVisibilityEnhancement();

            if (!_timerVisibilityEnhancementStopFlg)
            {
                _timerVisibilityEnhancement.Start();
            }
        }
        #endregion 色強調表示処理
        #region PTZ枠表示機能
        /// <summary>
        /// 品番６UcamＰＴＺ枠表示を継続するか確認するためのタイマーイベント
        /// </summary>
        private void _draw4PtzFrameTimer_Tick(object sender, EventArgs e)
        {
            // The selected camera's mode is checked again at tick time, and the four-crop PTZ
            // frame is redrawn only if it still qualifies. This handler stops the timer and never
            // restarts it, so each Start from OnPaint yields a single tick.
            if (this._draw4PtzFrameTimer != null)
            {
                this._draw4PtzFrameTimer.Stop();

                FishEyeReceiveModeType receiveMode;
                FishEyeDecodeModeType decodeMode;
                //GetFishEyeMode
                this.GetFishEyeMode(_selectPositon, out receiveMode, out decodeMode);

                if ((receiveMode == FishEyeReceiveModeType.PanoramaWithAvmd && FishEyeDecodeModeType.FishEyeCrop4 == decodeMode) || FishEyeReceiveModeType.FishEyeCrop4 == receiveMode)
                // ユーザが選択状態にあるカメラの映像受信画面が四つ切りリニアブラケットの時
                {
                    this.Draw4PtzFrame(_selectPositon);
                }

            }
        }
        #endregion PTZ枠表示機能

        #region DeleteAreaAndRestart用

        /// <summary>指定された装置番号、カメラ番号の表示エリア情報を削除し、再接続する</summary>
        /// <remarks>エリアの番号を変更しない</remarks>
        /// <param name="equipmentId">装置番号</param>
        /// <param name="cameraId">カメラ番号</param>
        /// <param name="imageInfoIni">画面情報初期化フラグ(デフォルトfalse)</param>
        public void DeleteAreaAndRestart(int equipmentId, int cameraId, bool imageInfoIni = false)
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() Start");

            // A negative area number means the camera is shown in no area. In that case nothing is
            // deleted or restarted and only a log line is written.
            int areaNo = this.GetAreaNo(equipmentId, cameraId); //指定カメラの表示エリア番号
            if (areaNo >= 0)
            {
                // Outside live view, playback is paused and the time from AcquiresSlowestAreaTime
                // is saved in _playBackTime before the area is removed. A null result is logged
                // here and later makes playback fall back to StartRecoveryPlay.
                if (this._playState != PlayStateType.Live) // 再生停止
                {
                    //削除する前に再生時刻を取得
                    this.Pause();
                    this._playBackTime = AcquiresSlowestAreaTime();
                    if (this._playBackTime == null)
                    {
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() 再生時刻取得できず");
                    }
                }

                //指定カメラの表示エリア情報を削除する
                if (this.CheckSameEquipmentInAreaNo(areaNo))
                {
                    //エリアID存在する場合は、再生停止。UID保持
                    APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() UID保持でライブor再生停止");
                    // The network status given to DeleteImageArea depends on whether
                    // CheckSameEquipmentInAreaNo finds the area number. imageInfoIni is passed
                    // through unchanged in both branches.
                    this.DeleteImageArea(areaNo, NetworkErrorStatus.Nedia, imageInfoIni);
                }
                else
                {
                    //エリアID存在しない場合は、ライブ停止。UID破棄
                    APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() UID破棄でライブor再生停止");
                    this.DeleteImageArea(areaNo, NetworkErrorStatus.Normal, imageInfoIni);
                }


                //削除した表示エリアを再生成する
                //左寄せ、上寄せにするため、既存エリアは移動させる
                if (CreateArea(areaNo, 0) != 0)
                {
                    //EquipmentReturnが更地（何もない）状態でCreateArea（デコード準備完了）になっても画面情報だけが更新されて表示されていないようにするため画面キャプチャを空のキャプチャで上書きする
                    ReturnInfo aChangeStateData = new ReturnInfo((int)ReturnID.UpdateDisplayData, (int)State.Initialized, 0, null, new int[] { areaNo });//コネクション変更中の状態(状態初期化)にしたら正道だが共用機能活用
                    // When CreateArea returns non-zero, an UpdateDisplayData message with state
                    // Initialized for just this area is sent to the main application. This happens
                    // only if its remote object client is registered; otherwise no notification is
                    // sent.
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                    {
                        MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), aChangeStateData);
                    }
                }

                //ｶﾒﾗ切替完了待ち用処理
                this.AxChangeASR500();

                // The restart follows the play state kept across the deletion. Live view restarts
                // live in the same area, normal and SD playback resume from the saved time, and a
                // missing saved time falls back to StartRecoveryPlay.
                switch (this._playState)
                {
                    case PlayStateType.Live:
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() ライブ開始");
                        this.StartLiveSelectArea(areaNo, false, null);
                        break;

                    case PlayStateType.Play:
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() 再生開始");
                        if (this._playBackTime != null)
                        {
                            //　再生開始
                            bool isKeep = false;
                            // isKeep is true only when the layout is split and the play stream
                            // mode setting is Multi. The single-area layout always passes false.
                            if ((AreaModeType)this.AreaMode != AreaModeType.OneMode)
                            {
                                //画面が分割されている場合はTRUE
                                if (SettingData.Instance.PlayStreamMode == (int)PlayStreamMode.Multi)
                                {
                                    //動作設定情報画面の再生ストリームがマルチストリーム選択時はTRUE
                                    isKeep = true;
                                }
                            }

                            this.GoToPlay(this._playBackTime, SdSearchStatus.Disuse, isKeep);
                        }
                        else
                        {
                            this.StartRecoveryPlay();
                        }
                        break;

                    case PlayStateType.PlaySD:
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() SD再生開始");
                        // SD playback always passes false for isKeep and requests SD search
                        // execution, with no check of the system time range.
                        if (this._playBackTime != null)
                        {
                            //　SD再生開始
                            //　システム時間外の場合もＳＴＰＯＰしてもよいのでここでは考慮しない
                            this.GoToPlay(this._playBackTime, SdSearchStatus.Execution, false);
                        }
                        else
                        {
                            this.StartRecoveryPlay();
                        }
                        break;

                    default:
                        // Any other play state restarts nothing, and the state is logged as its
                        // numeric value.
                        APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() ★状態エラー _playState=" + this._playState.ToString("d"));
                        break;
                }
            }
            else
            {
                APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() ★指定レコーダー＆カメラはエリアに存在しません");
            }

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "DeleteAreaAndRestart() End");
        }

        /// <summary>すべての映像表示エリアを停止する</summary>
        public void StopAllArea()
        {
            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "StopAllArea() Start");

            // Every area's image is stopped with the Normal network status, the same status
            // DeleteAreaAndRestart uses when CheckSameEquipmentInAreaNo fails.
            this.StopAllImage(NetworkErrorStatus.Normal);

            APLog.Print(nameof(ImageAreaUC), APLog.LogLevel.Trace, "StopAllArea() End");
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
