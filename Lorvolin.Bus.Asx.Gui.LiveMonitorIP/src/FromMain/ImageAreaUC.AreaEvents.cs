/*
 * Handles mouse, drag-and-drop and video-control events for the video areas inside ImageAreaUC,
 * turning them into zoom requests, pan/tilt clicks, position swaps and black-image skipping. A
 * single click is deferred: Area_DragAndZoom starts _clickTimer when no zoom rectangle was applied
 * and a click sender is stored, while Area_DoubleClickDelay stops that timer and clears the stored
 * click fields. A drag is armed in Area_MouseDown, which records _areaDownPoint and hooks
 * Area_MouseMove; the move, mouse-up and capture-change handlers reset that point and unhook
 * again. The dragged EquipmentModel is also written to DragDropMemoryMap, which the drop, notify
 * and query-continue handlers read or clear. Drops and double clicks that pass
 * CheckExclusionControl send a ReturnInfo to the MainAPRemoteObject client when one is registered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using APLogLib = Lorvolin.Bus.Asx.FW.APLogLib;
using EvApi = ASM970.Lib.EvApi;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        #region イベント

        /// <summary>
        /// ビデオ領域：エリア ダブルクリック遅延
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Area_DoubleClickDelay(object sender, EventArgs e)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "★★★Area_DoubleClickDelay()");
            // The timer is stopped first so that, for this click sequence, it cannot fire after
            // the double click has been recognised.
            _clickTimer.Stop();

            // Clearing the saved click sender and event args drops the pending single click;
            // Area_DragAndZoom only restarts the timer while _clickSender is non-null.
            _clickSender = null;
            _clickE = null;
            _mouseClickE = null;

            // デリゲートを実行
            if (AreaDoubleClick != null)
            {
                // AreaDoubleClick subscribers are raised before any of the checks below, so they
                // run even when the sender is not an IVideoActiveX or the exclusion check later
                // fails.
                AreaDoubleClick(sender, e);
            }

            // The rest of the handling runs only when _liveIndex equals MIN_TIMER_INTERVAL; in
            // every other case the double click only raises the event above.
            if (_liveIndex == MIN_TIMER_INTERVAL)
            {
                IVideoActiveX ctrl = sender as IVideoActiveX;
                if (ctrl != null)
                {
                    // The control's Tag holds its display position as an int; the cast throws if
                    // Tag holds anything else.
                    int position = (int)ctrl.Tag;
                    // On the already selected position, the double click is acted on only when
                    // cropping is not enabled there and playback is not in PlaySD state; on any
                    // other position it is acted on without those checks. The out argument
                    // overwrites ctrl, which is not read again afterwards.
                    if (_selectPositon == position)   // 選択済みの端末か否かチェック
                    {
                        if (this.CheckCroppingAreaEnable(_selectPositon, out ctrl) == false && _playState != PlayStateType.PlaySD)
                        {
                            // The user operation is logged, then CheckExclusionControl is awaited;
                            // a false result ends the handler with no click processing and no
                            // notification.
                            APLogLib.APLog.RnoteOverUSER("ダブルクリック");

                            //排他制御の割り込みあり
                            if (!await CheckExclusionControl())
                            {
                                //何もしない。ここで処理抜け
                                return;
                            }

                            // Area_Click_ForTimer is run directly with the double click's sender
                            // and args, because _clickTimer was stopped and its saved click
                            // cleared at the start of this handler.
                            Area_Click_ForTimer(sender, e);
                            // ReturnInfo carries the SD_REC_ON_STATE_FLAG constant, the position
                            // read from Tag and _liveIPIndex, with no equipment attached.
                            ReturnInfo info = new ReturnInfo(SD_REC_ON_STATE_FLAG, position, _liveIPIndex, null);

                            // The message is sent only when a MainAPRemoteObject client is
                            // registered; otherwise the double click ends here with no remote
                            // notification.
                            if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                            {
                                MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemote.MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), info);
                            }
                        }
                    }
                    else
                    {
                        // Same sequence as the selected-position branch, but without the cropping
                        // and PlaySD checks.
                        APLogLib.APLog.RnoteOverUSER("ダブルクリック");

                        //排他制御の割り込みあり
                        if (!await CheckExclusionControl())
                        {
                            //何もしない。ここで処理抜け
                            return;
                        }

                        Area_Click_ForTimer(sender, e);
                        ReturnInfo info = new ReturnInfo(SD_REC_ON_STATE_FLAG, position, _liveIPIndex, null);

                        if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                        {
                            MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemote.MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ビデオ領域：エリア マウスのボタンが解放されたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_MouseUp(object sender, MouseEventArgs e)
        {
            APLogLib.APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "★★★Area_MouseUp()");

            // OnMouseUp raises ImageAreaUC's own MouseUp event for the inner control's release, so
            // owners of this user control see it too.
            OnMouseUp(e);

            {
                APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE,
                                                            "Area_MouseCaptureChanged()");
                IVideoActiveX ctrl = sender as IVideoActiveX;
                if (ctrl != null)
                {
                    // Releasing the button ends any armed drag: the down point is reset and
                    // Area_MouseMove is unhooked. Removing a handler built from the same method
                    // matches the attached one, and removing one that is not attached has no
                    // effect.
                    _areaDownPoint = System.Drawing.Point.Empty;
                    ctrl.MouseMove -= new MouseEventHandler(Area_MouseMove);
                }
            }
        }
        /// <summary>
        /// ビデオ領域：エリア マウスのボタンが押下されたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_MouseDown(object sender, MouseEventArgs e)
        {
            APLogLib.APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "★★★Area_MouseDown()");

            // OnMouseDown forwards the press to ImageAreaUC's own MouseDown subscribers before the
            // drag check below.
            OnMouseDown(e);

            // D18836対応 左クリック&ドラッグが整理(シングル画面時)画面でのみ有効となるよう条件追加(ループ左ペイン付録モニタ「1x1」表示時(選択不可)のドラッグ禁止対応)
            if ((int)ConstantManager.Lineup == 300 && _monitor == Logic.AsDB.AsLogicMain.AppType.MODE_NORMAL && e.Button == MouseButtons.Left && _parentimageCount > 1)
            {
                APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE,
                                                    "Area_MouseDown() ImageCount = " + _parentimageCount.ToString());
                if (sender is IVideoActiveX)
                {
                    IVideoActiveX ctrl = (IVideoActiveX)sender;
                    if (ctrl != null)
                    {
                        // Recording the press point and subscribing to MouseMove is what arms a
                        // drag; Area_MouseMove measures movement from _areaDownPoint until one of
                        // the reset paths clears it.
                        _areaDownPoint = new System.Drawing.Point(e.X, e.Y);
                        ctrl.MouseMove += new MouseEventHandler(Area_MouseMove);
                    }
                }
            }
        }

        /// <summary>
        /// ビデオ領域：ホイールが回転するマウス エリア
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_MouseWheel(object sender, MouseEventArgs e)
        {
            APLogLib.APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "★★★Area_MouseWheel()");

            // The wheel is only forwarded to ImageAreaUC's own MouseWheel subscribers.
            OnMouseWheel(e);
        }

        /// <summary>
        /// ビデオ領域：マウスが移動した
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_MouseMove(object sender, MouseEventArgs e)
        {
            APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE, "Area_MouseMove()");
            IVideoActiveX video = sender as IVideoActiveX;

            // Only a move with the left button held can start a drag; any other move disarms
            // tracking in the else branch.
            if (e.Button == MouseButtons.Left)
            {
                bool isDrag = false;
                // With the 3D fisheye view shown, a drag starts only once the pointer leaves the
                // view, e.g. e.X = -1 or e.X > ViewWidth. Otherwise a move of 5 pixels or more on
                // either axis from the press point starts it, e.g. a press at (100,100) and a move
                // to (105,100).
                if (video.Fish3DVisible)
                {
                    if (e.X < 0 || video.ViewWidth < e.X || e.Y < 0 || video.ViewHeight < e.Y)
                    {
                        isDrag = true;
                    }
                }
                else
                {
                    if (_areaDownPoint.X - 5 >= e.X || _areaDownPoint.X + 5 <= e.X ||
                        _areaDownPoint.Y - 5 >= e.Y || _areaDownPoint.Y + 5 <= e.Y)
                    {
                        isDrag = true;
                    }
                }
                if (isDrag && video != null)
                {
                    // The equipment behind the camera is the drag payload; it is written to the
                    // memory map before DoDragDrop so that NotifyDragDrop and
                    // Area_QueryContinueDrag can read it while the drag runs.
                    EquipmentModel eq = GetEquipmentModelFromCameraID(video.CameraId);
                    APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE,
                                            "Area_MouseMove() Drag Start.");

                    Logic.Equipments.Common.DragDropMemoryMap.WriteMemoryMap(eq, DragDropEffects.Move);
                    // DoDragDrop blocks until the drop completes or is cancelled, and returns the
                    // effect the target chose.
                    DragDropEffects dde = video.Parent.DoDragDrop(eq, DragDropEffects.Move);
                    // After the drag, the cursor is tested against this control's client
                    // rectangle; a drag that ended with None or outside that rectangle clears the
                    // memory map, while one that ended inside with an effect leaves it for a
                    // reader.
                    Point areaP = this.PointToClient(Cursor.Position);
                    Rectangle areaR = this.ClientRectangle;
                    bool isPosInArea = areaR.Contains(areaP);

                    APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE,
                                            "Area_MouseMove() Drop End. Effect:" + dde.ToString()
                                            + ", isPosInArea:" + isPosInArea.ToString());
                    //Effectプロパティを参照し、Dropで操作された結果によってEffect値が設定される
                    //Value     Description
                    //None      ドロップターゲットはドラッグ操作をサポートしていない（この列挙型体の既定値）
                    //Copy      ドロップされたデータはドロップ先からコピーされる
                    //Move      ドロップされたデータはドロップ先から移動される
                    //Link      ドロップターゲットによってドロップターゲットからドロップ元にデータへのリンクが確立される
                    //  ⇒None値の場合は、Drag&Dropがキャンセルされた場合と無効な場所に
                    //  　Dropした事が判定できる。

                    if (dde == DragDropEffects.None || isPosInArea == false)
                    {
                        Logic.Equipments.Common.DragDropMemoryMap.ClearMemoryMap();
                    }

                    // ビデオ領域に一回ドロップインするとスタートポジションがずれて、
                    // 他の端末にそのままドラッグできないので、位置情報をクリアしておく
                    _areaDownPoint = System.Drawing.Point.Empty;
                    // Unhooking after the drag means further moves cannot start another drag until
                    // a new press arms it again.
                    video.MouseMove -= new MouseEventHandler(Area_MouseMove);

                    // 右クリックした位置に、目のアニメーションが残るので、右クリックの位置状態もクリア
                    video.ResetMouseState();
                }
            }
            else
            {
                // A move without the left button means the press that armed tracking is over, so
                // the down point is reset and the handler unhooked.
                APLog.Print("MainForm", APLog.LogLevel.TRACE, "Area_MouseMove() Invalid Move.");

                _areaDownPoint = System.Drawing.Point.Empty;
                // マッピングをクリアする必要がなさそうなので、マウスムーブイベントの解除だけにして、
                // 常に検出されている状態を抑制に留める。
                if (video != null)
                {
                    video.MouseMove -= new MouseEventHandler(Area_MouseMove);
                }
            }

        }

        /// <summary>
        /// ビデオ領域：InvaridateCapture状態が変更したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_MouseCaptureChanged(object sender, EventArgs e)
        {
            // MouseCaptureChanged is raised when capture is taken or lost; only the loss resets
            // drag tracking, the same reset as in Area_MouseUp.
            Control ctrl = sender as Control;
            if (!ctrl.Capture)
            {
                APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE,
                                                    "Area_MouseCaptureChanged()");
                IVideoActiveX video = sender as IVideoActiveX;
                if (video != null)
                {
                    _areaDownPoint = System.Drawing.Point.Empty;
                    video.MouseMove -= new MouseEventHandler(Area_MouseMove);
                }
            }
        }

        /// <summary>
        /// ビデオ領域：ドラッグ＆ズーム範囲設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_DragAndZoom(object sender, MouseEventArgs e)
        {
            // isDragAndZoom records whether a zoom rectangle was applied; it decides at the end
            // whether the release is treated as a possible single click.
            bool isDragAndZoom = false;
            // Senders of type Panel or ImageInformationBar skip the zoom step, and only the
            // click-timer logic at the end applies to them.
            if (sender.GetType() != typeof(Panel) && sender.GetType() != typeof(ImageInformationBar))
            {
                try
                {
                    IVideoActiveX ctrl = (IVideoActiveX)sender;

                    // In fixed electronic-zoom mode the drawn rectangle is passed in view
                    // coordinates, without scaling, to FixedAreaDragAndZoom.
                    if (ctrl.FixedEleZoomEnable)
                    {
                        int ViewX = 0, ViewY = 0, ViewEX = 0, ViewEY = 0;
                        ctrl.GetPosition(ref ViewX, ref ViewY, ref ViewEX, ref ViewEY);
                        // The control's stored rectangle is reset right after being read.
                        ctrl.ClearPosition();

                        // A rectangle counts only when it has extent on both axes and each side is
                        // at least MIN_TIMER_INTERVAL; a drag from right to left gives a negative
                        // width and is ignored.
                        if (ViewX != ViewEX && ViewY != ViewEY &&
                            ViewEX - ViewX >= MIN_TIMER_INTERVAL &&
                            ViewEY - ViewY >= MIN_TIMER_INTERVAL)
                        {
                            DragAndZoomInfo info;
                            info.sx = ViewX;
                            info.sy = ViewY;
                            info.ex = ViewEX;
                            info.ey = ViewEY;

                            FixedAreaDragAndZoom(info);
                            isDragAndZoom = true;
                        }
                    }
                    else
                    {
                        // ctrl.ViewHeight,ctrl.ViewWidthは、ビデオ表示領域(自動伸縮されているので、表示の倍率計算が自力では出来ない)
                        int posx = 0, posy = 0, posex = 0, posey = 0;
                        ctrl.GetPosition(ref posx, ref posy, ref posex, ref posey);
                        ctrl.ClearPosition();

                        // デコード画像サイズ
                        int imageWidth = 0, imageHeight = 0;
                        // The decode aspect ratio picks a fixed reference frame: exactly 1 gives
                        // 640x640, below 1.55 gives 640x480, otherwise 640x360. For example
                        // 1920x1080 gives 1.777… and so 640x360, while 1280x960 gives 1.333… and
                        // so 640x480.
                        double rate = (double)ctrl.ImageDecodeWidth / (double)ctrl.ImageDecodeHeight;
                        if (rate == 1)
                        {
                            imageWidth = 640;
                            imageHeight = 640;
                        }
                        else if (rate < 1.55)
                        {
                            imageWidth = 640;
                            imageHeight = 480;
                        }
                        else
                        {
                            imageWidth = 640;
                            imageHeight = 360;
                        }

                        // Scaling multiplies first and then uses integer division, so view
                        // coordinates map proportionally into the reference frame; with a 640x360
                        // frame and a 1280-wide view, x = 300 becomes 300 * 640 / 1280 = 150.
                        if (posx != posex && posy != posey)
                        {
                            // デコード画像 / 表示対象領域 で表示位置を計算
                            posx = posx * imageWidth / ctrl.ViewWidth;
                            posy = posy * imageHeight / ctrl.ViewHeight;
                            posex = posex * imageWidth / ctrl.ViewWidth;
                            posey = posey * imageHeight / ctrl.ViewHeight;

                            // 変換チェック
                            if (posx < 0 || imageWidth < posx || posy < 0 || imageHeight < posy
                                || posex < 0 || imageWidth < posex || posey < 0 || imageHeight < posey)
                            {
                                // The exception is only logged by the general catch below, so no
                                // zoom happens and the release falls through to the click timer.
                                throw new Exception("変換座標(640X480or640x360)が範囲外：sx=" + posx.ToString() + ",sy="
                                                                                            + posy.ToString() + ",ex="
                                                                                            + posex.ToString() + ",ey="
                                                                                            + posey.ToString()
                                                                                            );
                            }

                            //表示領域の右下座標が映像サイズを超えたとき、-1で掴む対策
                            if (posex >= imageWidth)
                            {
                                // A corner exactly on the frame edge, e.g. posex = 640, becomes
                                // 639 and so stays within the pixel range 0 to 639.
                                posex -= 1;
                            }

                            if (posey >= imageHeight)
                            {
                                posey -= 1;
                            }

                            //D19867 （３次元選択後の最小範囲の動作是正）//10画素以上の場合だけ処理するように変更
                            if (posex - posx >= MIN_TIMER_INTERVAL && posey - posy >= MIN_TIMER_INTERVAL)
                            {
                                DragAndZoomInfo info;
                                info.sx = posx;
                                info.sy = posy;
                                info.ex = posex;
                                info.ey = posey;

                                // AreaDragAndZoom receives reference-frame coordinates, whereas
                                // FixedAreaDragAndZoom above receives raw view coordinates.
                                AreaDragAndZoom(info);
                                isDragAndZoom = true;
                            }
                        }
                    }
                }
                catch (OutOfMemoryException oomex)
                {
                    // Running out of memory ends the process with exit code 0 after the error is
                    // logged and the log closed.
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oomex.ToString());
                    APLog.Close();
                    System.Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "Area_DragAndZoom()でエラー " + ex.Message);
                }
            }

            // Without a zoom the release may be a single click, so the timer starts with the
            // system double-click time as its interval, and the saved click stays pending until
            // the timer fires or Area_DoubleClickDelay clears it.
            if (isDragAndZoom == false)
            {
                //シングルクリック時にはタイマを開始する
                if (_clickTimer != null && _clickSender != null)
                {
                    //ダブルクリックの時間は、設定(コントロールパネル/マウス)変更を反映する
                    _clickTimer.Interval = SystemInformation.DoubleClickTime;
                    // Reading SystemInformation.DoubleClickTime on each start picks up changes to
                    // the system setting without restarting the program.
                    _clickTimer.Start();
                }
            }
            else
            {
                //3次元拡大ボタンがONの場合シングル処理しない
                if (((IVideoActiveX)sender).Fish3DVisible)
                {
                    //シングルクリック無しのためクリア
                    _clickSender = null;
                    _clickE = null;
                    _mouseClickE = null;
                }
            }
        }

        /// <summary>
        /// ビデオ領域：パン＆チルトクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_PanTiltClick(object sender, MouseEventArgs e)
        {
            APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE, "Area_PanTiltClick()");

            // Only the mouse args are saved in _mouseClickE; Area_DoubleClickDelay and
            // Area_DragAndZoom clear this field when the click is not to be processed.
            _mouseClickE = e;
        }
        /// <summary>
        /// Converts a plain click, with no drawn rectangle, into percent and reference-frame
        /// coordinates and raises AreaPanTiltClick, unless the click selects a different quarter of
        /// a four-way fisheye crop.
        /// </summary>
        private void Area_PanTiltClick_ForTimer(object sender, MouseEventArgs e)
        {
            APLogLib.APLog.Print("ImageAreUC", APLog.LogLevel.TRACE, "Area_PanTiltClick_ForTimer()");

            try
            {
                IVideoActiveX ctrl = (IVideoActiveX)sender;
                int posx = 0, posy = 0, posex = 0, posey = 0;
                ctrl.GetPosition(ref posx, ref posy, ref posex, ref posey);

                // デコード画像サイズ
                int imageWidth = 0, imageHeight = 0;
                // The reference frame is chosen with the same aspect-ratio rule as in
                // Area_DragAndZoom.
                double rate = (double)ctrl.ImageDecodeWidth / (double)ctrl.ImageDecodeHeight;
                if (rate == 1)
                {
                    imageWidth = 640;
                    imageHeight = 640;
                }
                else if (rate < 1.55)
                {
                    imageWidth = 640;
                    imageHeight = 480;
                }
                else
                {
                    imageWidth = 640;
                    imageHeight = 360;
                }

                // The click counts only when the stored rectangle is a single point, meaning no
                // rectangle was dragged, and when _panTiltClick is set.
                if (posx == posex && posy == posey && _panTiltClick == true)
                {
                    if (AreaPanTiltClick != null)
                    {
                        ctrl = (IVideoActiveX)sender;
                        // x and y are percentages of the view computed from the 1-based pixel;
                        // with ViewWidth 400, e.X = 199 gives (200 * 100) / 400 = 50.
                        int x = ((e.X + 1) * 100 / ctrl.ViewWidth);
                        int y = ((e.Y + 1) * 100 / ctrl.ViewHeight);
                        // 変換チェック
                        if (0 > x && x < 100 && 0 > y && y < 100)
                        {
                            throw new Exception("変換座標が0～100以外");
                        }

                        // x_org and y_org scale the click into the reference frame and truncate;
                        // with a 640x480 frame and a 320x240 view, (100, 50) becomes (200, 100).
                        double ratex = (double)imageWidth / (double)ctrl.ViewWidth;
                        int x_org = (int)((double)e.X * ratex);
                        double ratey = (double)imageHeight / (double)ctrl.ViewHeight;
                        int y_org = (int)((double)e.Y * ratey);

                        APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE,
                                    "★★★ X_org=" + x_org.ToString("d") + ", Y_org=" + y_org.ToString("d"));

                        // 変換チェック
                        if (0 > x_org || imageWidth < x_org || 0 > y_org || imageHeight < y_org)
                        {
                            throw new Exception("変換座標(640X480or640x360)が範囲外：X_org = " + x_org.ToString() + ",Y_org = " +
                                                                    y_org.ToString());
                        }

                        // 表示領域の右下座標が画像サイズを超えたとき、
                        // （最右下のクリック）-1で掴む対策
                        if (x_org == imageWidth)
                        {
                            x_org -= 1;
                        }

                        if (y_org == imageHeight)
                        {
                            y_org -= 1;
                        }
                        // In four-way crop mode, GetFishEyeClickArea maps the percent coordinates
                        // to a quarter; a quarter other than _fishEyeCropNumber only updates that
                        // number and redraws through Draw4PtzFrame, and no pan/tilt is sent. A
                        // click on the current quarter raises AreaPanTiltClick, and outside crop
                        // mode the number is reset to 1 before the event is raised.
                        bool bPtz4Crop = false;
                        FishEyeReceiveModeType func;
                        FishEyeDecodeModeType mode;
                        this.GetFishEyeMode(_selectPositon, out func, out mode);
                        if ((func == FishEyeReceiveModeType.FishEyeMinViewMode && mode == FishEyeDecodeModeType.FishEyeCrop4)
                            ||
                           (func == FishEyeReceiveModeType.FishEyeCrop4))
                        {
                            int no = GetFishEyeClickArea(x, y);
                            if (_fishEyeCropNumber != no)
                            {
                                _fishEyeCropNumber = no;
                                bPtz4Crop = true;
                                this.Draw4PtzFrame(_selectPositon);
                            }
                        }
                        else
                        {
                            _fishEyeCropNumber = 1;
                        }

                        if(!bPtz4Crop)
                        {
                            //4分割パ ン＆チルトの場合はパン＆チルト制御しない
                            AreaPanTiltClick(sender, new ImageClickEventArgs(e.Button, e.Clicks, e.X, e.Y, x, y, x_org, y_org, e.Delta));
                        }
                    }
                }
            }
            catch (OutOfMemoryException oomex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oomex.ToString());
                APLog.Close();
                System.Environment.Exit(0);
            }
            catch (Exception ex)
            {
                // Conversion failures thrown above end here as a log line, so no AreaPanTiltClick
                // is raised for that click.
                APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "Area_PanTiltClick()でエラー " + ex.Message);
            }
        }

        /// <summary>
        /// ビデオ領域：ブラックイメージ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_BlackImage(object sender, EventArgs e)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "★★★Area_BlackImage()");

            // UserControl で処理されるまで、別スレッドで動かす
            if (((IVideoActiveX)sender).UserControl != null)
            {
                // When the control has a UserControl, the skip runs asynchronously through the
                // delegate's BeginInvoke so this handler returns at once; otherwise it runs on the
                // calling thread.
                threadBlackImageDelegate = new BlackImageDelegate(ThreadArea_BlackImage);
                threadBlackImageDelegate.BeginInvoke(sender, null, null);
            }
            else
            {
                ThreadArea_BlackImage(sender);
            }
        }

        // ビデオ領域：Drop(Drag操作を許可した時)
        private void Area_DragEnter(object sender, DragEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "ImageAreaUC.Area_DragEnter()");

            // Every offered format is tried; the first whose data is an EquipmentModel accepts the
            // drop with the effects the source allows, and if none is one the drop is refused with
            // None.
            foreach (string format in e.Data.GetFormats())
            {
                 if (e.Data.GetDataPresent(format))
                {
                    EquipmentModel eq = e.Data.GetData(format) as EquipmentModel;
                    if (eq != null)
                    {
                        APLog.Print("MainAp", APLog.LogLevel.DEBUG, "ImageAreaUC.Area_DragEnter() Drop permission.");
                        e.Effect = e.AllowedEffect;
                        return;
                    }
                }
            }

            e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        // ビデオ領域：ドラッグドロップとき
        private async void Area_DragDrop(object sender, DragEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "ImageAreaUC.Area_DragDrop()");
            // The memory map is cleared on every drop that reaches this handler, even when the
            // data is rejected below; the payload is read from e.Data instead.
            DragDropMemoryMap.ClearMemoryMap();

            string[] formats = e.Data.GetFormats();
            // Only the first listed format is examined, and the drop is handled only when its data
            // is an EquipmentModel and the sender is a Control.
            if (e.Data.GetDataPresent(formats[0]))
            {
                // EquipmentModelオブジェクト
                object obj = e.Data.GetData(formats[0]);

                // どのビデオコンテンツに落ちたか
                Control ctrl = sender as Control;
                EquipmentModel eq = obj as EquipmentModel;

                if (ctrl != null && eq != null)
                {
                    APLogLib.APLog.RnoteOverUSER("ドラッグ&ドロップ");

                    //排他制御の割り込みあり
                    if (!await CheckExclusionControl()) //WAIT処理は非同期にて実施する
                    {
                        //何もしない。ここで処理抜け
                        return;
                    }

                    // The target position comes from the Tag of the control that received the
                    // drop.
                    int positionId = (int)ctrl.Tag;

                    APLog.Print("MainAp", APLog.LogLevel.DEBUG, "ImageAreaUC.Area_DragEnter() Drop permission. Position = " + positionId.ToString() + ", LiveIP = " + _liveIPIndex.ToString());

                    int SD_REC_ON_STATE_FLAG;

                    // A Copy effect requests a shallow-copy swap, and any other effect, Move
                    // included, requests a move swap. The local SD_REC_ON_STATE_FLAG hides the
                    // class member of the same name used in Area_DoubleClickDelay.
                    SD_REC_ON_STATE_FLAG = e.Effect == DragDropEffects.Copy ? (int)ReturnInfoFlagType.PositionSwapShallowCopy : (int)ReturnInfoFlagType.PositionSwapMove;

                    ReturnInfo info = new ReturnInfo(SD_REC_ON_STATE_FLAG, positionId, _liveIPIndex, eq);
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                    {
                        MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemote.MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), info);

                    }
                }
            }
        }

        /// <summary>
        /// ドラッグドロップを通知
        /// </summary>
        /// <param name="sender"></param>
        private async void NotifyDragDrop(object sender)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "ImageAreaUC.NotifyDragDrop()");

            IVideoActiveX ctrl = sender as IVideoActiveX;
            EquipmentModel eq = null;
            DragDropEffects effect = DragDropEffects.None;
            // The map is read and then cleared at once, so each stored drag is acted on at most
            // once, even when ctrl is null or the exclusion check fails.
            bool bDnDSuccesFlag = Logic.Equipments.Common.DragDropMemoryMap.ReadMemoryMap(out eq, out effect);
            Logic.Equipments.Common.DragDropMemoryMap.ClearMemoryMap();

            if (ctrl != null)
            {
                if (bDnDSuccesFlag)
                {
                    APLogLib.APLog.RnoteOverUSER("ドラッグ&ドロップ");

                    //排他制御の割り込みあり
                    if (!await CheckExclusionControl()) //WAIT処理は非同期にて実施する
                    {
                        //何もしない。ここで処理抜け
                        return;
                    }

                    int positionId = (int)ctrl.Tag;
                    APLog.Print("MainAp", APLog.LogLevel.DEBUG,
                                "ImageAreaUC.NotifyDragDrop() Drop permission. Position = " + positionId.ToString()
                                 + ", LiveIP = " + _liveIPIndex.ToString());

                    int SD_REC_ON_STATE_FLAG;

                    // Unlike Area_DragDrop, only Copy and Move map to a swap; any other stored
                    // effect ends the method without a notification.
                    switch (effect)
                    {
                        case DragDropEffects.Copy:
                            SD_REC_ON_STATE_FLAG = (int)ReturnInfoFlagType.PositionSwapShallowCopy;
                            break;
                        case DragDropEffects.Move:
                            SD_REC_ON_STATE_FLAG = (int)ReturnInfoFlagType.PositionSwapMove;
                            break;
                        default:
                            return;
                    }

                    ReturnInfo info = new ReturnInfo(SD_REC_ON_STATE_FLAG, positionId, _liveIPIndex, eq);
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                    {
                        MainAPRemoteObjectWrapper.NotifyMessageReturn((MainAPRemote.MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), info);
                    }
                }
            }
        }

        /// <summary>
        /// Query Continue Drag State イベント
        /// </summary>
        private void Area_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // The memory map is read only when more than _dragStateCheckInterval has passed since
            // the previous check, which limits how often this frequently raised event touches the
            // map.
            if (DateTime.Now - _prevDragStateCheckTime > _dragStateCheckInterval)
            {
                //---------------------------------------------------------------------
                // Continueイベントでは、次の条件で抜けてこられる。
                //   1. Escキー押下
                //   2. マウス両ボタン同時押下
                //   3. マウスボタンいずれかの離し
                //   4. 上記以外の場合
                //   　4.1 アプリケーションが操作を逃している（アプリケーション処理が
                //      >>追いつかない場合：物理的に高速な移動はSkip多発）
                //   　4.2 Windows内部的な処理のために操作を逃している

                // (1)処理が追いつかない or (2)内部的な処理のためにイベントが抜けてくる
                // 判定の代替として使ってみる
                EquipmentModel eq;
                DragDropEffects effect;
                // An empty map, for example after Area_DragDrop or NotifyDragDrop has cleared it,
                // cancels the running drag.
                if (!Logic.Equipments.Common.DragDropMemoryMap.ReadMemoryMap(out eq, out effect))
                {
                    APLog.Print("MainForm_4K", APLog.LogLevel.TRACE,
                                "ImageAreaUC.Area_QueryContinueDrag() No Data. Drag Cancel.");
                    e.Action = DragAction.Cancel;
                }
                // The check time advances after every throttled check, whatever the result.
                _prevDragStateCheckTime = DateTime.Now;
            }
        }

        // ビデオ領域：ブラックイメージ処理
        private void ThreadArea_BlackImage(object sender)
        {
            IVideoActiveX ctrl = (IVideoActiveX)sender;

            // Each VideoCtrs entry found for the control's equipment gets its own play command
            // query, and a successful one skips the black image on all of that entry's video
            // controls in one call.
            List<VideoCtrs> listCtr = GetVideoCtrList(ctrl.EquipmentId);

            // A single QueryCommandParameter is reused for every entry, with only EquipmentId
            // changed per query.
            QueryCommandParameter qcp = new QueryCommandParameter();

            foreach (VideoCtrs v in listCtr)
            {
                qcp.EquipmentId = v.EquipmentId;
                CommandInfo ci = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, qcp);

                // Queries that do not return Success are passed over without logging.
                if (ci.CommandStatus == CommandStatus.Success)
                {
                    IPlay ip = (IPlay)ci.Command;
                    ip.SkipBlackImage(v.iVideoActiveX.ToArray());
                }
                ci = null;
            }
            listCtr.Clear();
            listCtr = null;
            ctrl = null;
            qcp = null;
        }


        #region EvApi

        /// <summary>
        /// Every error is logged with its code and description; the listed codes fall into empty
        /// cases, so logging is the only effect.
        /// </summary>
        public void Area_EvVideo_Error(object sender, EvApi.ErrorArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "EvVideo.EvVideo_Errorイベント エラーコード=" + e.ErrorCode.ToString() + "・エラーの説明=" + e.Description);
            switch (e.ErrorCode)
            {
                case -17:  // HealthCheck Timeout Error

                    break;
                case -16:  // HealthCheck Error

                    break;
                case -15:  // Bitrate Error

                    break;
                case -14:  // FrameRate Error

                    break;
                case -13:  // Decode Error

                    break;


            }
        }

        /// <summary>
        /// Only the status is logged; the switch has no cases.
        /// </summary>
        public void Area_EvVideo_PlayStatus(object sender, EvApi.PlayStatusArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "EvVideo.EvVideo_PlayStatusイベント ステータスコード=" + e.Status.ToString());
            switch (e.Status)
            {
            }

        }

        /// <summary>
        /// Only the event itself is logged; the record status contents are not read.
        /// </summary>
        public void Area_EvVideo_RecordStatus(object sender, EvApi.RecordStatus e)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "EvVideo.EvVideo_RecordStatusイベント");
        }

        /// <summary>
        /// Only the event itself is logged; the download status contents are not read.
        /// </summary>
        public void Area_EvVideo_DownloadStatus(object sender, EvApi.DownloadStatus e)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "EvVideo.EvVideo_DownloadStatusイベント");
        }



        /// <summary>
        /// Only the alarm value is logged; the switch has no cases.
        /// </summary>
        public void Area_EvVideo_Alarm(object sender, EvApi.AlarmType e)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "EvVideo.EvVideo_Alarmイベント アラーム値=" + e.Value.ToString());
            switch (e.Value)
            {
            }
        }

        /// <summary>
        /// Only the search status is logged; the switch has no cases.
        /// </summary>
        public void Area_EvVideo_SearchStatus(object sender, EvApi.SearchStatus e)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "EvVideo.EvVideo_SearchStatusイベント ステータスコード=" + e.Status.ToString());
            switch (e.Status)
            {

            }
        }
        #endregion

        #endregion
    }
}
