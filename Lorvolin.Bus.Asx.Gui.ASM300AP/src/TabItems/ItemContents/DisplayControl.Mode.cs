/*
 * Coordinates the live video areas of the main display: swapping a camera between two areas,
 * dragging a camera, an equipment or a tree selection toward the live view, listing the area
 * indexes of a split mode, and starting timeline data loading for the shown cameras. All of these
 * read and write the shared state in _G, chiefly the _areaInfo array, _areaMode, _selectArea and
 * PlayState, and reach other screens and threads through _owner. StartLiveForSwap sends its
 * notifications through LiveIP_Assist.WcfCtl, swaps the matching _areaInfo entries so they agree
 * with what the server was told, and then restarts timeline loading with
 * StartTimeLineDataGetThread. The drag handler uses GetLiveIPAreas to cap how many cameras it
 * packs into the dragged model, and getEquipmentModelInfo serves as the permission-checked
 * equipment lookup for both the drag and the timeline paths.
 */
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Windows;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using System.Linq;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System.Windows.Input;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using static Lorvolin.Bus.Asx.FW.Common.ConstantManager;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvLiveStartNtyData;
using Microsoft.VisualBasic;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 映像エリア制御クラス
    /// </summary>
    public partial class DisplayControl : Controllers.WcfCall
    {
        /// <summary>
        /// 指定したエリアでライブを開始する。
        /// </summary>
        /// <param name="eq">機器情報</param>
        /// <param name="position">映像エリアの位置</param>
        /// <param name="callControl">戻り先の画面設定</param>
        public void StartLiveForSwap(EquipmentModel eq, int position, CallControls callControl)
        {
            // Swaps the content of the area at position with the area that already shows one of
            // eq's cameras. If no such area exists, or it is position itself, the method returns
            // before any notification is sent or any state is changed.
            APLog.Print("MainForm", APLog.LogLevel.TRACE, $"StartLiveForEquipmentAndPosition() position = {position}");

            // 機種変更をしてはいけない映像を探す
            int posPrev = -1;
            // Every camera of eq is checked without stopping at the first hit, so when several of
            // its cameras are on screen posPrev ends up at the area of the last matching camera in
            // CameraList order. Cameras whose CompressType is 4 are skipped entirely.
            foreach (KeyValuePair<int, CameraModel> cam in eq.CameraList)
            {
                if (cam.Value.CompressType != 4) // pano除外
                {
                    // Only the first 64 area slots are searched, and within one camera the lowest
                    // matching index is kept because of the break.
                    for (int i = 0; i < 64; i++)
                    {
                        // 機種変更をしてはいけない映像
                        if (_G._areaInfo[i].imageInfo.cameraID == cam.Value.CameraId)
                        {
                            posPrev = i;
                            break;
                        }
                    }
                }
            }
            if (posPrev == -1 || posPrev == position)
            {
                return;
            }

            // DisposeDataMode is raised for the whole length of the swap. It is lowered again at
            // the end only when _playContinuePause still equals DateTime.MinValue, so in any other
            // case it stays true after this method returns.
            if (_owner.cu950Control.cu950ControllerEventManager != null)
            {
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
            }

            // ズーム中なら止める。
            StopControlTimer();

            // アフター用帳票画面の区間を停止する
            StopImageAreaReportEntry();

            // 次回起動時も再生させる時
            if (_G.PlayState != PlayStateType.STOP && RegistryAssistant.Instance.PlayContiniue)
            {
                // This pause request is paired with the PlayContinue(sourceEqID) call further
                // down, which resumes playback only when the same PlayState and registry condition
                // still holds at that point.
                LiveIP_Assist?.WcfCtl?.PlayContinueStartNty();  // 一旦停止リクエスト
            }

            // リセットする
            LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.AudioTypeNa, "0");
            // Audio extraction and the free ROI clip are reset to "0" on the current selection
            // before the areas change, and _lastGroupID is cleared along with them.
            LiveIP_Assist?.WcfCtl.CroppingNty(CroppingAreaType.ROI_FREE_CLIP_AREA, "0", (int)_G._areaMode, _G._selectArea);
            _G._lastGroupID = 0;
            _owner.MicSetupPanelClose(null, null);

            // The mode is captured once here so that both LiveStartNty calls report the same mode
            // value for the exchange.
            int areaModeCur = (int)_G._areaMode;

            // Live ストリーム開始
            int targetPos = position;

            // IDs are read before the swap below takes place. sourceEqID and sourceCamID belong to
            // the area that already showed eq's camera, and the target IDs belong to the area the
            // caller asked for.
            int sourceEqID = _G._areaInfo[posPrev].imageInfo.equipmentID;
            int targetEqID = _G._areaInfo[targetPos].imageInfo.equipmentID;

            int sourceCamID = _G._areaInfo[posPrev].imageInfo.cameraID;
            int targetCamID = _G._areaInfo[targetPos].imageInfo.cameraID;

            // Both areas are cleared first, then each area is restarted crosswise. For example, if
            // area 2 shows camera 7 and position is 5 showing camera 9, area 5 is started with
            // camera 7 and area 2 with camera 9. The selection is then moved to the source camera.
            LiveIP_Assist?.WcfCtl?.AreaClearSearchNty((int)_G._areaMode, targetPos);
            LiveIP_Assist?.WcfCtl?.AreaClearSearchNty((int)_G._areaMode, posPrev);
            LiveIP_Assist?.WcfCtl?.LiveStartNty(LiveType.CHANGE, areaModeCur, targetPos, sourceEqID, sourceCamID, "");
            LiveIP_Assist?.WcfCtl?.LiveStartNty(LiveType.CHANGE, areaModeCur, posPrev, targetEqID, targetCamID, "");
            LiveIP_Assist?.WcfCtl?.ChangeSelectAreaNty(sourceCamID);

            // if.211116_RT3 表示情報を入れ替え
            ImageInfo tmp = _G._areaInfo[posPrev].imageInfo;
            // The local imageInfo entries are exchanged so that _G._areaInfo matches what the
            // server was just told to show. Code after this point that reads an area's camera
            // therefore sees the swapped values.
            _G._areaInfo[posPrev].imageInfo = _G._areaInfo[targetPos].imageInfo;
            _G._areaInfo[targetPos].imageInfo = tmp;

            // If.211116_RT3 Session old: 機種入れ替え時 クライアントの選択を誤認防止 // Session new: 入れ替えたカメラの判定
            _G._selectArea = targetPos;
            // Selecting targetPos and raising the area click makes the moved camera the current
            // selection before any layout change happens.
            imageArea_AreaClick();

            // Live再生終了後、機種選択枠に戻す。
            if (GetCameraSelectDisplay() == true)
            {
                _G._selectArea = position;
                // When the camera selection display is active, the view goes back to single-area
                // LIVE_1 mode on position, which is the same area as targetPos.
                mnuStrokesSwitch(AreaModeType.LIVE_1, CallControls.None, true, false);
            }

            // 次回起動時も再生させる時
            if (_G.PlayState != PlayStateType.STOP && RegistryAssistant.Instance.PlayContiniue)
            {
                // Playback resumes for the source equipment, whose camera now sits at the target
                // area. When the resume condition is not met, PlayState is forced to STOP instead.
                PlayContinue(sourceEqID);
            }
            else
            {
                _G.PlayState = PlayStateType.STOP;
            }

            // Timeline data is requested for a window around DisplayDate, from one day before to
            // two days after, minus one second. For a display date of the 10th at 00:00 this gives
            // the 9th 00:00:00 through the 11th 23:59:59.
            var useDate = _owner.TimeLine.DisplayDate;
            var startDate = useDate.AddDays(-1);
            var endDate = useDate.AddDays(2).AddSeconds(-1);

            // The timeline is reloaded because the top-left areas it reads from _G._areaInfo may
            // have just exchanged cameras.
            StartTimeLineDataGetThread(startDate, endDate, _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);

            // 変更後に非表示になるので強制変更
            imageArea_AreaClick();
            // The area click and mode change are raised again after the timeline reload, which
            // keeps the areas visible with the callControl return setting applied.
            imageArea_AreaModeChange(_G._areaMode, callControl);
            // One operation log entry is written for each camera that moved, using the IDs
            // captured before the swap.
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_CAMERA_ICON", sourceEqID, sourceCamID, _G._flgFullScreenForm, false, false);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EQUIP_CLICK_CAMERA_ICON", targetEqID, targetCamID, _G._flgFullScreenForm, false, false);

            // ★LiveIpメイン画面分割の不具合対応
            //画面分割時に旧状態の画像が表示される不具合の対応
            if (_owner.cu950Control.cu950ControllerEventManager != null && _G._playContinuePause == DateTime.MinValue)
            {
                // This is the point where DisposeDataMode, raised at the start of the swap, is
                // cleared.
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
            }
        }

        /// <summary>
        /// アフター用帳票画面の区間を停止する
        /// </summary>
        public void StopImageAreaReportEntry()
        {
            // Stops the image areas of the report entry form, the reporting window and the POS
            // control. The work is posted to the dispatcher and runs later, so callers continue
            // before those areas have actually stopped.
            APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, "Start");

            // Each target is checked for null when the posted action runs, not when it is queued,
            // so forms closed in the meantime are simply skipped.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (_owner.ReportEntryForm != null)
                    {
                        _owner.ReportEntryForm.StopImageArea();
                    }

                    if (_owner.ReportingWindow != null)
                    {
                        _owner.ReportingWindow.StopImageArea();
                    }

                    if (_owner.PosControl != null)
                    {
                        // The POS control is stopped only while it is visible. A hidden instance
                        // is left as it is.
                        if (_owner.PosControl.IsVisible)
                        {
                            _owner.PosControl.StopImageArea();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the posted work is logged here and not rethrown, so it
                    // never reaches the dispatcher.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }), System.Array.Empty<object>());
        }

        /// <summary>
        /// ライブ映像エリアD&Dイベントハンドラ
        /// </summary>
        /// <param name="tvwCommon">asm tree control</param>
        /// <param name="e">MouseEventArgs</param>
        public void tvwEquipmentsTree_MouseMove(AsmTreeViewModel tvwCommon, System.Windows.Input.MouseEventArgs e)
        {
            // Builds an EquipmentModel from the tree node under the drag, writes it to
            // DragDropMemoryMap and starts a WPF copy drag with it. A null node ends the method
            // without starting a drag.
            APLog.Print("MainForm", APLog.LogLevel.TRACE, $"tvwEquipmentsTree_MouseMove()");

            // 184821
            if (tvwCommon == null) return;

            // The dragged IDs are taken from the node the handler was given, not from the tree's
            // selection.
            int cameraId = tvwCommon.CameraID;
            int equipmentId = tvwCommon.EquipmentID;

            // 184821
            EquipmentModel dropEqModel;
            int targetEqID = 0;
            int targetCamID = 0;

            // tvwEquipmentsTree.SelectedItemで取得すると、新規でツリーを展開した時
            // カメラ選択不可に&カメラを選択しなくても、ツリー中のカメラ番号を入れた上に、機器番号は0で入ってしまうため修正
            // カメラの選択に関わらずD&Dした情報で判定していく
            int clickCondition = -1;
            // Whenever either ID is nonzero, both IDs are copied unchanged. When both are zero the
            // targets stay at zero, so in every case targetEqID and targetCamID end up equal to
            // the node's own IDs.
            if (cameraId == 0 && equipmentId == 0)
            {
                // 未選択
                clickCondition = 0;
            }
            if (cameraId != 0 && equipmentId == 0)
            {
                // カメラ選択
                clickCondition = 1;
            }
            if (cameraId == 0 && equipmentId != 0)
            {
                //機器選択
                clickCondition = 2;
            }
            if (cameraId != 0 && equipmentId != 0)
            {
                // 機器とカメラ選択
                clickCondition = 3;
            }

            switch (clickCondition)
            {
                case 1:
                case 2:
                case 3:
                    targetEqID = equipmentId;
                    targetCamID = cameraId;
                    break;

                default:
                    break;
            }

            // 184821
            if (targetCamID != 0)
            {
                // D&Dされたのがカメラなら
                EquipmentModel equipment = getEquipmentModelInfo(targetEqID);
                // A failed equipment lookup, whether from a denied permission or a database error,
                // ends the drag before it starts.
                if (equipment == null) return;
                CameraModel camModel = GetCameraInfo(targetCamID);

                // The dragged camera is added to the equipment model under its channel ID, so the
                // dropped model carries that camera along with its owning equipment.
                equipment.CameraList.Add(camModel.ChannelId, camModel);
                dropEqModel = equipment;
            }
            else
            {
                // liveIPs is the number of area indexes that GetLiveIPAreas lists for the current
                // mode. It caps how many cameras the dropped model may carry.
                var liveIPs = GetLiveIPAreas(_G._areaMode).Count;
                //  184821 機器をドラックした場合は、
                if (targetEqID != 0)
                {
                    dropEqModel = getEquipmentModelInfo(targetEqID);
                    if (dropEqModel == null) return;

                    // check permission
                    CommandInfo commandInfo; //コマンド
                    // When the camera-info permission query does not succeed, the model is dragged
                    // as getEquipmentModelInfo returned it, and no cameras are added from the
                    // database.
                    PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);

                    // コマンド取得成功
                    if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.SUCCESS)
                    {
                        Collection<CameraModel> cameras = new Collection<CameraModel>();
                        if (ASDBRemoteObjectWrapper.GetCameraList(targetEqID, ref cameras) == ASDBConnectionError.NoError)
                        {
                            foreach (var item in cameras)
                            {
                                // A camera is kept only when the logged-on user's camera partition
                                // enables both its equipment ID (first argument 0) and its camera
                                // ID (first argument 1), and when its CompressType is not 4.
                                if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, item.EquipmentId) && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, item.CameraId) && item.CompressType != 4)
                                {
                                    dropEqModel.CameraList.Add(item.ChannelId, item);
                                }
                            }

                            // If.211110 <Change/Start> ver3.2(184821)　機器ドラッグドロップの機種不具合の修正　カメラ数の調整
                            while (dropEqModel.CameraList.Count > liveIPs)
                            {
                                // Entries past the cap are removed one at a time at index liveIPs.
                                // For example, 6 cameras with liveIPs 4 leaves the first 4 after
                                // two removals.
                                dropEqModel.CameraList.RemoveAt(liveIPs);
                            }
                            // If.211110 <Change/End>
                        }
                    }
                }
                else
                {
                    //上記以外はツリー上をドロップされたと判定する
                    dropEqModel = new EquipmentModel();
                    // EquipmentType -1 marks a model that was assembled from the tree's child
                    // items rather than taken from a single equipment.
                    dropEqModel.EquipmentType = -1;

                    // If.211110 ver3.2(184821)　機器ドラッグドロップの機種不具合の修正　カメラ数の調整
                    // 被りカメラを最新にするために、置き換える形にする(カメラを被らせない)
                    Dictionary<int, CameraModel> cameraDictionary = new Dictionary<int, CameraModel>();

                    // If.211110 <Change/Start> ver3.2(184821)　機器ドラッグドロップの機種不具合の修正
                    foreach (AsmTreeViewModel treeItems in tvwCommon.Items)
                    {
                        // Only children that carry a camera ID are used. A camera whose lookup
                        // returns null is skipped.
                        if (treeItems.CameraID != 0)
                        {
                            CameraModel camera = GetCameraInfo(treeItems.CameraID);
                            if (camera != null)
                            {
                                // If.211110 同カメラが入っていない場合のみ追加
                                if (!cameraDictionary.ContainsKey(camera.CameraId))
                                {
                                    // Keying by camera ID keeps just the first occurrence of each
                                    // camera. The loop stops once the count reaches liveIPs, so
                                    // with liveIPs 0 exactly one camera is still added before the
                                    // break.
                                    cameraDictionary.Add(camera.CameraId, camera);

                                    // If.211110 最大数いっているなら、もう以下の処理は無駄なのでBreakする
                                    if (cameraDictionary.Count >= liveIPs)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // The collected cameras are stored under sequential keys from 0 instead of
                    // their channel IDs.
                    int addCameraCount = 0;
                    foreach (var camera in cameraDictionary)
                    {
                        dropEqModel.CameraList.Add(addCameraCount, camera.Value);
                        addCameraCount++;
                    }

                    // If.211110 <Change/End>
                }
            }

            APLog.Print("MainForm", APLog.LogLevel.TRACE, $"tvwEquipmentsTree_MouseMove() Drop Start.");

            // D&D位置がLiveIP上にあるか
            var mousePoint = new Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
            // The screen cursor position is converted into _owner coordinates, so it can be
            // compared with the display area origin returned by GetProcessDisplayArea.
            var areaViewerCenter = _owner.PointFromScreen(mousePoint);

            // firstLoadPoint, displayMode, tooBarWidth, tooBarHeightはCameraMainControl
            // AreaParamへ設定する値を参考にした。
            LiveIpProcessAssistant.GetProcessDisplayArea(System.Windows.Window.GetWindow(_owner), _owner.ImageAreaGrid, out int firstLoadPointX, out int firstLoadPointY);
            int displayMode = (int)_owner.ImageAreaGrid.ActualWidth;
            int displayModeY = (int)_owner.ImageAreaGrid.ActualHeight;

            //ディスプレイを拡大した時D&Dの不具合対応
            Window window = Window.GetWindow(_owner);
            double scaleX = 1.0;
            double scaleY = 1.0;
            // The scale is applied only when the window's DataContext is exactly an
            // AsmWindowViewModel; any other type leaves 1.0.
            if (window != null && window.DataContext != null && window.DataContext.GetType() == typeof(AsmWindowViewModel))
            {
                AsmWindowViewModel winViewModel = window.DataContext as AsmWindowViewModel;
                scaleX = winViewModel.ScaleX;
                scaleY = winViewModel.ScaleY;
            }
            // The grid's size is scaled to match the display scaling. For example, 800 by 450 at
            // scale 1.5 gives 1200 by 675. isPosInArea is taken from the cursor position at the
            // moment the drag begins, not where it is later dropped.
            int scalingDisplayModeX = (int)(displayMode * scaleX);
            int scalingDisplayModeY = (int)(displayModeY * scaleY);

            // If.211116_RT3 Session Changed
            System.Drawing.Rectangle imageAreaRect = new System.Drawing.Rectangle(firstLoadPointX, firstLoadPointY, scalingDisplayModeX, scalingDisplayModeY);

            //D&Dの位置判定 CuProcessControlのimageArea_MouseDownイベント参考
            bool isPosInArea = imageAreaRect.Contains((int)areaViewerCenter.X, (int)areaViewerCenter.Y);

            // ★LiveIPドロップ元クラッシュ対応
            // GetData(typeof(EquipmentModel)) を参照したタイミングで先にドラッグ中のデータをメモリへ書き込む
            DragDropMemoryMap.WriteMemoryMap(dropEqModel, System.Windows.Forms.DragDropEffects.Copy);

            // DoDragDropは処理のキック後、D&Dが完了するまで処理を抜けないので、BeginInvokeで実行する。
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // D&Dを開始させる
                System.Windows.DragDropEffects res = DragDrop.DoDragDrop(_owner, dropEqModel, System.Windows.DragDropEffects.Copy);

                // The memory map written before the drag is cleared afterward when nothing
                // accepted the drop, or when the cursor was outside the image area as the drag
                // began. In every other case it is left in place for the drop target.
                APLog.Print("MainForm", APLog.LogLevel.TRACE, $"tvwEquipmentsTree_MouseMove() Drop End. Effect:{res}, isPosInArea:{isPosInArea}");

                // ★LiveIPドロップ元クラッシュ対応
                // ライブ画面にドロップせず、ドロップデータをクリアしていないなら
                if (res == System.Windows.DragDropEffects.None || isPosInArea == false)
                {
                    DragDropMemoryMap.ClearMemoryMap();
                }
            }), Array.Empty<object>());
        }

        /// <summary>
        /// 指定モードのLiveIPのエリアの一覧を取得する。
        /// </summary>
        /// <param name="areaMode"></param>
        /// <returns></returns>
        private List<int> GetLiveIPAreas(AreaModeType areaMode)
        {
            // The parameter only feeds the screen count and areaList. The switch below reads
            // _G._areaMode, so the two agree only when the caller passes the current mode, as the
            // drag handler does.
            APLog.Print("MainForm", APLog.LogLevel.TRACE, $"GetLiveIPAreas() area = {areaMode}");

            List<int> result = new List<int>();

            // The screen count of the mode is adjusted by GetScreenCount, then turned into
            // concrete area numbers by _G._screenComponent.
            int AreaCount = AreaModeToScreenCnt(areaMode);
            AreaCount = GetScreenCount(AreaCount, areaMode);
            int[] areaList = _G._screenComponent.GetAreaNo(AreaCount);

            switch (_G._areaMode)
            {
                // Single-area mode returns just the currently selected area.
                case AreaModeType.LIVE_1:
                    result.Add(_G._selectArea);
                    break;

                case AreaModeType.LIVE_2A:
                case AreaModeType.LIVE_2B:
                case AreaModeType.LIVE_3C:
                case AreaModeType.LIVE_4:
                case AreaModeType.LIVE_5:
                case AreaModeType.LIVE_6A:
                case AreaModeType.LIVE_6C:
                case AreaModeType.LIVE_3A:
                case AreaModeType.LIVE_3B:
                case AreaModeType.LIVE_2B_CROPPING:
                case AreaModeType.LIVE_2A_LINE3_FIXED:
                case AreaModeType.LIVE_2A_LINE4_FIXED:
                case AreaModeType.LIVE_2A_LINE5_FIXED:
                case AreaModeType.LIVE_2A_LINE6_FIXED:
                case AreaModeType.LIVE_2A_LINE7_FIXED:
                case AreaModeType.LIVE_2A_LINE8_FIXED:
                case AreaModeType.LIVE_4_LINE5_FIXED:
                case AreaModeType.LIVE_4_LINE6_FIXED:
                case AreaModeType.LIVE_4_LINE7_FIXED:
                case AreaModeType.LIVE_4_LINE8_FIXED:
                case AreaModeType.LIVE_5_LINE6_FIXED:
                case AreaModeType.LIVE_5_LINE7_FIXED:
                case AreaModeType.LIVE_5_LINE8_FIXED:
                case AreaModeType.LIVE_6A_LINE7_FIXED:
                    // For the split and fixed-line modes, the list is exactly the area numbers
                    // that _screenComponent reports for the adjusted screen count.
                    for (int i = 0; i < areaList.Length; i++)
                    {
                        result.Add(areaList[i]);
                    }
                    break;

                // The cropping modes return fixed lists that combine plain indexes with the
                // STROKES_SWITCH tag constants. Any mode not named in the switch returns an empty
                // list, which gives the drag handler a cap of 0.
                case AreaModeType.LIVE_3C_CROPPING:
                    result.Add(0);
                    result.Add(1);
                    result.Add(2);
                    result.Add(3);
                    result.Add(4);
                    result.Add(8);
                    result.Add(9);
                    result.Add(STROKES_SWITCH_64_TAGNO);
                    result.Add(STROKES_SWITCH_6_TAGNO);
                    result.Add(STROKES_SWITCH_3A_TAGNO);
                    result.Add(STROKES_SWITCH_13_TAGNO);
                    result.Add(STROKES_SWITCH_2A_TAGNO);
                    result.Add(STROKES_SWITCH_2B_TAGNO);
                    result.Add(STROKES_SWITCH_3C_TAGNO);
                    result.Add(STROKES_SWITCH_4_TAGNO);
                    result.Add(STROKES_SWITCH_6C_TAGNO);
                    result.Add(STROKES_SWITCH_7A_TAGNO);
                    result.Add(STROKES_SWITCH_FIVE_CROPPING_TAGNO);
                    result.Add(STROKES_SWITCH_ONE_CROPPING_TAGNO);
                    result.Add(28);
                    result.Add(32);
                    result.Add(33);
                    result.Add(34);
                    result.Add(35);
                    result.Add(36);
                    break;

                case AreaModeType.LIVE_4_CROPPING:
                    result.Add(0);
                    result.Add(1);
                    result.Add(2);
                    result.Add(3);
                    result.Add(4);
                    result.Add(5);
                    result.Add(8);
                    result.Add(9);
                    result.Add(STROKES_SWITCH_64_TAGNO);
                    result.Add(STROKES_SWITCH_6_TAGNO);
                    result.Add(STROKES_SWITCH_3A_TAGNO);
                    result.Add(STROKES_SWITCH_3B_TAGNO);
                    result.Add(STROKES_SWITCH_13_TAGNO);
                    result.Add(STROKES_SWITCH_2A_TAGNO);
                    result.Add(STROKES_SWITCH_2B_TAGNO);
                    result.Add(STROKES_SWITCH_3C_TAGNO);
                    result.Add(STROKES_SWITCH_4_TAGNO);
                    result.Add(STROKES_SWITCH_4E_TAGNO);
                    result.Add(STROKES_SWITCH_6C_TAGNO);
                    result.Add(STROKES_SWITCH_7A_TAGNO);
                    result.Add(STROKES_SWITCH_FIVE_CROPPING_TAGNO);
                    result.Add(STROKES_SWITCH_ONE_CROPPING_TAGNO);
                    result.Add(28);
                    result.Add(29);
                    result.Add(32);
                    result.Add(33);
                    result.Add(34);
                    result.Add(35);
                    result.Add(36);
                    result.Add(37);
                    result.Add(40);
                    result.Add(41);
                    result.Add(42);
                    result.Add(43);
                    result.Add(44);
                    result.Add(45);
                    break;

                case AreaModeType.LIVE_4E_CROPPING:
                    result.Add(0);
                    result.Add(1);
                    result.Add(2);
                    result.Add(3);
                    result.Add(4);
                    result.Add(5);
                    result.Add(6);
                    result.Add(8);
                    result.Add(9);
                    result.Add(STROKES_SWITCH_64_TAGNO);
                    result.Add(STROKES_SWITCH_6_TAGNO);
                    result.Add(STROKES_SWITCH_3A_TAGNO);
                    result.Add(STROKES_SWITCH_3B_TAGNO);
                    result.Add(STROKES_SWITCH_7_TAGNO);
                    result.Add(STROKES_SWITCH_13_TAGNO);
                    result.Add(STROKES_SWITCH_2A_TAGNO);
                    result.Add(STROKES_SWITCH_2B_TAGNO);
                    result.Add(STROKES_SWITCH_3C_TAGNO);
                    result.Add(STROKES_SWITCH_4_TAGNO);
                    result.Add(STROKES_SWITCH_4E_TAGNO);
                    result.Add(STROKES_SWITCH_5_TAGNO);
                    result.Add(STROKES_SWITCH_6C_TAGNO);
                    result.Add(STROKES_SWITCH_7A_TAGNO);
                    result.Add(STROKES_SWITCH_FIVE_CROPPING_TAGNO);
                    result.Add(STROKES_SWITCH_ONE_CROPPING_TAGNO);
                    result.Add(28);
                    result.Add(29);
                    result.Add(30);
                    result.Add(32);
                    result.Add(33);
                    result.Add(34);
                    result.Add(35);
                    result.Add(36);
                    result.Add(37);
                    result.Add(38);
                    result.Add(40);
                    result.Add(41);
                    result.Add(42);
                    result.Add(43);
                    result.Add(44);
                    result.Add(45);
                    result.Add(46);
                    result.Add(48);
                    result.Add(49);
                    result.Add(50);
                    result.Add(51);
                    result.Add(52);
                    result.Add(53);
                    result.Add(54);
                    break;

                case AreaModeType.LIVE_5_CROPPING:
                    result.Add(0);
                    result.Add(1);
                    result.Add(2);
                    result.Add(3);
                    result.Add(4);
                    result.Add(5);
                    result.Add(6);
                    result.Add(7);
                    result.Add(8);
                    result.Add(9);
                    result.Add(STROKES_SWITCH_64_TAGNO);
                    result.Add(STROKES_SWITCH_6_TAGNO);
                    result.Add(STROKES_SWITCH_3A_TAGNO);
                    result.Add(STROKES_SWITCH_3B_TAGNO);
                    result.Add(STROKES_SWITCH_7_TAGNO);
                    result.Add(STROKES_SWITCH_10_TAGNO);
                    result.Add(STROKES_SWITCH_13_TAGNO);
                    result.Add(STROKES_SWITCH_2A_TAGNO);
                    result.Add(STROKES_SWITCH_2B_TAGNO);
                    result.Add(STROKES_SWITCH_3C_TAGNO);
                    result.Add(STROKES_SWITCH_4_TAGNO);
                    result.Add(STROKES_SWITCH_4E_TAGNO);
                    result.Add(STROKES_SWITCH_5_TAGNO);
                    result.Add(STROKES_SWITCH_6A_TAGNO);
                    result.Add(STROKES_SWITCH_6C_TAGNO);
                    result.Add(STROKES_SWITCH_7A_TAGNO);
                    result.Add(STROKES_SWITCH_FIVE_CROPPING_TAGNO);
                    result.Add(STROKES_SWITCH_ONE_CROPPING_TAGNO);
                    // LIVE_5_CROPPING adds every index from 28 through 63, which is 36 values,
                    // after its fixed entries.
                    for (int i = 28; i < 64; i++)
                    {
                        result.Add(i);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Camera/Eqipment ID 情報を元に、新しい構成を作成する
        /// </summary>
        /// <returns></returns>
        public EquipmentModel getEquipmentModelInfo(int equipmentID)
        {
            // check permission
            CommandInfo commandInfo; //コマンド
            // Returns the equipment only when the EquipmentInfo permission query succeeds and the
            // database read reports NoError. Both failure cases return null, which the callers
            // check for.
            PermissionController.Instance.QueryCommand("EquipmentInfo", null, out commandInfo);

            // コマンド取得成功
            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.SUCCESS)
            {
                EquipmentModel equipmentModel = null;
                // カメラリストに表示されているカメラをリストに追加する
                if (ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentID, ref equipmentModel) == ASDBConnectionError.NoError)
                {
                    return equipmentModel;
                }
            }
            return null;
        }

        /// <summary>
        /// 上部、左上の映像エリアの表示を指定の行へ移動する。
        /// </summary>
        /// <param name="topLine">移動後の行番号 ※指定なしは現在の場所</param>
        public void SetDispTopLine(int topLine)
        {
            APLog.PrintEx("DisplayControl", APLog.LogLevel.TRACE, string.Format("SetDispTopLine() topLine={0}", topLine));  //if.15165_RV7

            try
            {
                // Moves the top display line through the timeline data thread manager. Any
                // exception is logged and swallowed, so the caller is never told about a failure.
                _owner.TlDataGetThreadManager.SetDispTopLine(topLine);
            }
            catch (Exception ex)
            {
                //エラーログ出力
                APLog.PrintEx("DisplayControl", APLog.LogLevel.ERROR, ex.Message);                       //if.15165_RV7
            }
        }

        /// <summary>
        /// カメラアイコンのリストを渡し、タイムラインデータの取得情報を設定する際に渡す
        /// </summary>
        public void StartTimeLineDataGetThread(DateTime startDate, DateTime endDate, DateTime dispStartDate, DateTime dispEndDate)
        {
            APLog.Print("MainForm", APLog.LogLevel.TRACE, "SetDisplayData()");

            try
            {
                //ネットワークパネル情報取得
                SystemSettingModel netPanelInfo = new SystemSettingModel();
                // The system setting is read fresh on every call, and nothing is started unless
                // its timeline panel display flag is on.
                ASDBRemoteObjectWrapper.GetSystemSetting(ref netPanelInfo);

                //ONの場合のみ
                if (netPanelInfo.TimelinePannelDisp == true)
                {
                    Collection<TimeLineAreaInfo> _cameraInfomation = new Collection<TimeLineAreaInfo>();

                    // If.42865←依頼 カメラ取得情報修正
                    int[] topLeftIdx = GetTopLeftLiveIPAreas();

                    // Each top-left area that holds a camera gets one TimeLineAreaInfo, with the
                    // camera and equipment data fetched anew from the database. Any exception
                    // raised while the list is being built skips the thread start entirely and is
                    // only logged.
                    foreach (int areaPos in topLeftIdx)
                    {
                        if (_G._areaInfo[areaPos].imageInfo.cameraID != 0)
                        {
                            // If.42865← カメラ情報を再取得そのものを実行する
                            CameraModel camera = GetCameraInfo(_G._areaInfo[areaPos].imageInfo.cameraID);
                            EquipmentModel equipment = getEquipmentModelInfo(GetEquipmentID(_G._areaInfo[areaPos].imageInfo.cameraID));

                            //TextVendorは除外で
                            string iconType = EquipmentManager.Instance.GetInfo(_G._areaInfo[areaPos].imageInfo.equipmentID, "IconType", null);
                            // Cameras of camera-type equipment whose icon type is not the excluded
                            // one are drawn on the timeline. Two icon types take their port from
                            // HttpPortNo, and every other type uses FtpPortNo.
                            if (_G._areaInfo[areaPos].imageInfo.equipmentType == FW.Equipments.EquipmentType.CAMERA && (iconType != "HD300"))
                            {
                                TimeLineAreaInfo info = new TimeLineAreaInfo();
                                info.CameraID = _G._areaInfo[areaPos].imageInfo.cameraID;       //カメラID
                                info.CameraName = _G._areaInfo[areaPos].imageInfo.cameraName;   //カメラ名
                                info.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);                     //アイコン
                                info.IPAddress = equipment.IPAddress;                           //IPアドレス
                                //if.211215(v4.0 198074)
                                if (iconType == "ASR500" || iconType == "VI")
                                {
                                    info.FtpPort = equipment.HttpPortNo;   //FTPポート
                                }
                                else
                                {
                                    info.FtpPort = equipment.FtpPortNo;   //FTPポート
                                }
                                info.Ch = camera.ChannelId; //機器内ch
                                info.TimeLineFlg = true;        //タイムライン描画フラグ
                                _cameraInfomation.Add(info); //リストに追加

                            }
                            else
                            {
                                // All other entries are still added, so the list stays aligned
                                // with the occupied areas, but with TimeLineFlg false and always
                                // the FTP port.
                                TimeLineAreaInfo info = new TimeLineAreaInfo();
                                info.CameraID = _G._areaInfo[areaPos].imageInfo.cameraID;        //カメラID
                                info.CameraName = _G._areaInfo[areaPos].imageInfo.cameraName;    //カメラ名
                                info.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);                      //アイコン
                                info.IPAddress = equipment.IPAddress;                            //IPアドレス
                                info.FtpPort = equipment.FtpPortNo;    //FTPポート
                                info.Ch = camera.ChannelId;	//機器内ch
                                info.TimeLineFlg = false;        //タイムライン描画フラグ
                                _cameraInfomation.Add(info); //リストに追加
                            }
                        }
                    }

                    // ★LiveIpのメイン画面がクラッシュする不具合対応
                    // _TlDataGetThreadManager.StartTimeLineDataThread() 内で
                    // TimeLineGetDataComplete() イベントが発生する可能性があるため
                    // _TlDataGetThreadManager が有効であることを確認して実行する。
                    if (_owner.TlDataGetThreadManager != null)
                    {
                        _owner.TlDataGetThreadManager.StartTimeLineDataThread(_cameraInfomation, startDate, endDate, dispStartDate, dispEndDate);
                    }
                }
            }
            catch (Exception ex)
            {
                //エラーログ出力
                APLog.PrintEx("DisplayControl", APLog.LogLevel.ERROR, ex.Message);    //if.15165_RV7
            }
        }
    }
}
