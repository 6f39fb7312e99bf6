/*
 * Backs a WPF user control that lists POS search results and plays camera video linked to the
 * selected result in an embedded image area (_uc2). Initialize makes sure the logged-on user and
 * that user's default search conditions exist in the database, then reloads the saved-condition
 * list while keeping the current selection. The other members show or hide panels, start and stop
 * playback, mark health states in the equipment tree, write operation logs, and build tooltips and
 * context menus. They share _uc2, _sqlPos, the selected result _selectSearchResultItem, the
 * terminal-to-camera map _posLinkCam and several flags, and SetImageAreaInitialize and
 * OperationLogWriterLap use _uc2 without a null check, so it must already exist when they run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Diagnostics;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    ///<summary>
    /// POS表示クラス
    /// </summary>
    public partial class PosListControl : System.Windows.Controls.UserControl, IDisposable
    {
        #region overrides
        /// <summary>
        /// Returns true only when every database step succeeds and nothing throws. A user who is
        /// not yet registered is registered first and given the culture's default search
        /// conditions; after that the saved-condition list is rebuilt in every case.
        /// </summary>
        public bool Initialize()
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.Initialize()");
            bool ret = true;
            try
            {
                // A false result can mean either that the user is not registered or that the query
                // failed. SqlExecuted on _sqlPos.Result tells the two apart, so registration goes
                // ahead only after a successful query that found no record.
                if (!_sqlPos.CheckPOSRegUserInfo(PermissionController.Instance.LogOnUserInfo.UserId))
                {
                    if (!SqlExecuted(_sqlPos.Result))
                    {
                        APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.Initialize() Registered User did not get.");
                        return false;
                    }
                    // Registration comes before the default conditions are inserted. Any failure
                    // in this block returns false straight away, so the list reload below is
                    // skipped.
                    _sqlPos.SetPOSRegUserInfo(PermissionController.Instance.LogOnUserInfo.UserId);
                    if (!SqlExecuted(_sqlPos.Result))
                    {
                        APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.Initialize() Registered User did not set.");
                        return false;
                    }
                    // The defaults come from the registry culture. Each one is stored under its
                    // byte key for the logged-on user, with 0 as the first argument, and the first
                    // failed insert stops the loop.
                    foreach (KeyValuePair<byte, POSSearchConditionModel> item in POSComponent.GetDefaultSearchCondition(RegistryAssistant.Instance.Culture))
                    {
                        _sqlPos.SetPOSSearchConditionInfo(0, PermissionController.Instance.LogOnUserInfo.UserId, item.Key, item.Value.Title, item.Value.Items);
                        if (!SqlExecuted(_sqlPos.Result))
                        {
                            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.Initialize() Default Search Condition "+ item.Value.Title + " did not set.");
                            return false;
                        }
                    }
                }
                // The handler is detached while the list is repopulated and the old index is
                // restored, so neither step fires SearchConditionList_SelectionChanged. It is
                // reattached afterwards so that user selections are handled again.
                SearchConditionList.SelectionChanged -= SearchConditionList_SelectionChanged;
                int index = SearchConditionList.SelectedIndex;
                SetSearchConditionList();
                SearchConditionList.SelectedIndex = index;
                SearchConditionList.SelectionChanged += SearchConditionList_SelectionChanged;
                // Keeps the restored selection visible after the list has been rebuilt.
                SearchConditionList.ScrollIntoView(SearchConditionList.SelectedItem);
                // _isFirst is cleared after the date-time control is initialized, so repeated
                // Initialize calls leave the user's date-time input unchanged.
                if (_isFirst)
                {
                    APLog.Print("MainAp", APLog.LogLevel.Info, "PosListControl.Initialize() 1st display.");
                    //起動時初回表示時のみ実行
                    dTime.DateTimeInitialize();
                    _isFirst = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their stack trace and turned into a false return
                // instead of being passed on. The early returns above log only their own debug
                // message.
                APLog.Print("MainAp", APLog.LogLevel.Error, "PosListControl.Initialize() Error = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region  内部メソッド
        /// <summary>
        /// 情報バーの表示/非表示処理
        /// </summary>
        /// <param name="visible">表示値</param>
        public void SetImageInformationBar(bool visible)
        {
            // Passes the flag to the image area; nothing happens when _uc2 has not been created.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetImageInformationBar() Visible = " + visible.ToString());
            if (_uc2 != null)
            {
                this._uc2.ImageInformation = visible;
            }
        }

        /// <summary>
        /// 検索エリアの表示/非表示処理
        /// </summary>
        /// <param name="visible">表示値</param>
        public void SetSearchGridVisible(bool visible)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetSearchGridVisible() Visible = " + visible.ToString());
            if (_uc2 != null)
            {
                //iWindow非表示の時のリサイズの表示崩れが気になったのに対する対応
                _uc2.SuspendLayout();
            }
            // When true, shows the search grid and the left arrow, enables the menu panel, and the
            // tooltip offers to minimize. When false, all of this is reversed and the tooltip
            // offers to maximize.
            if (visible)
            {
                //分割枠表示
                SearchVisibleModeGrid.Visibility = Visibility.Visible;
                ImageLeft.Visibility = Visibility.Visible;
                ImageRight.Visibility = Visibility.Collapsed;
                MenuPanelGrid.IsEnabled = true;
                SearchHideModeGrid.ToolTip = MainAPResource.POS_TOOL_TIP_PANEL_MINIMUM;
            }
            else
            {
                //分割枠非表示
                SearchVisibleModeGrid.Visibility = Visibility.Collapsed;
                ImageLeft.Visibility = Visibility.Collapsed;
                ImageRight.Visibility = Visibility.Visible;
                MenuPanelGrid.IsEnabled = false;
                SearchHideModeGrid.ToolTip = MainAPResource.POS_TOOL_TIP_PANEL_MAXIMUM;
            }
            // Runs the size-changed handler with null sender and arguments so the layout is
            // recalculated after the visibility change; that handler therefore has to accept
            // nulls.
            this.UserControl_SizeChanged(null, null);
        }
        /// <summary>
        /// 再生コントロールエリアの表示/非表示処理
        /// </summary>
        /// <param name="visible">表示値</param>
        public void SetPlayControlVisible(bool visible)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetPlayControlVisible() Visible = " + visible.ToString());
            //iWindow非表示の時のリサイズの表示崩れが気になったのに対する対応
            if (_uc2 != null)
            {
                _uc2.SuspendLayout();
            }
            // Mirrors SetSearchGridVisible for the play-control area. When hidden,
            // PlayControlHidePanel takes the grid's place and the up/down arrows swap.
            if (visible)
            {
                PlayControlGrid.Visibility = Visibility.Visible;
                PlayControlHidePanel.Visibility = Visibility.Collapsed;
                ImageDown.Visibility = Visibility.Visible;
                ImageUp.Visibility = Visibility.Collapsed;
                PlayControlGrid.IsEnabled = true;
                PlayControlSeparator.ToolTip = MainAPResource.POS_TOOL_TIP_PANEL_MINIMUM;
            }
            else
            {
                PlayControlGrid.Visibility = Visibility.Collapsed;
                PlayControlHidePanel.Visibility = Visibility.Visible;
                ImageDown.Visibility = Visibility.Collapsed;
                ImageUp.Visibility = Visibility.Visible;
                PlayControlGrid.IsEnabled = false;
                PlayControlSeparator.ToolTip = MainAPResource.POS_TOOL_TIP_PANEL_MAXIMUM;
            }
            // Recomputes the layout in the same way as SetSearchGridVisible once the play area has
            // been shown or hidden.
            this.UserControl_SizeChanged(null, null);
        }

        /// <summary>
        /// ダウンロードボタンを押下可能にする
        /// </summary>
        /// <param name="enable">表示値</param>
        public void SetEnableDownload(bool enable)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.PlayStart()");
            // Without a selected search result the Output button is left as it is, so calling this
            // after ClearEventList has no effect until a new result is selected.
            if(_selectSearchResultItem != null)
            {
                this.OutputButton.IsEnabled = enable;
            }
        }

        /// <summary>
        /// 映像エリア再生を開始
        /// </summary>
        /// <param name="cam">カメラ情報</param>
        public void PlayStart(CameraModel cam)
        {
            // Does nothing unless a camera is given and an event is selected. If the camera is the
            // one linked to the result's terminal, playback goes through the linkage seek path;
            // otherwise the camera is played as a single live-type stream from a chosen start
            // time.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.PlayStart()");
            if (cam != null)
            {
                if (EventList.SelectedItem != null)
                {
                    int terminalID;
                    // TerminalID is parsed with NumberStyles.Any and the invariant culture. If the
                    // text is not a number, the linkage check is skipped and plain playback
                    // follows.
                    if (int.TryParse(((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out terminalID))
                    {
                        // A CameraID of -1 in _posLinkCam marks a terminal with no linked camera,
                        // so such a terminal never takes the seek path.
                        if (_posLinkCam.ContainsKey(terminalID) &&
                            (_posLinkCam[terminalID].CameraID != -1))
                        {
                            if (_posLinkCam[terminalID].CameraID == cam.CameraId)
                            {
                                //リンク済のカメラを選択している場合は、シーク再生を行う。
                                this.LinkageCameraButton_Click(null, null);
                                return;
                            }
                        }
                    }
                    // Clears any end time left from an earlier playback before the new stream
                    // starts.
                    _endDateTime = null;

                    // The equipment name, type and icon type are looked up by equipment ID. The
                    // camera fields come straight from the selected CameraModel.
                    ImageInfo inf = new ImageInfo();
                    inf.equipmentID = cam.EquipmentId;
                    inf.equipmentName = GetEquipmentName(cam.EquipmentId);
                    inf.equipmentType = GetEquipmentType(cam.EquipmentId);
                    inf.iconType = EquipmentManager.Instance.GetInfo(inf.equipmentID, "IconType");
                    inf.getTarget = cam.GetTarget;
                    inf.type = COMMAND_TYPE_LIVE; //Live
                    inf.cameraID = cam.CameraId;
                    inf.cameraName = cam.CameraName;
                    inf.cameraCH = cam.ChannelId;
                    //先頭の映像
                    AsDateTime startDateTime;
                    // While playback is running, the new camera continues from the current play
                    // time so that switching cameras keeps the position. After a record-not-found
                    // error, _lastCommandDateTime is used instead. When playback is not running,
                    // it starts at the selected result's StartTime.
                    if (_uc2.PlayState == PlayStateType.Play)
                    {
                        
                        if (_recordNotFoundErrFlg) startDateTime = _lastCommandDateTime;
                        else startDateTime = _uc2.Playtime;
                    }
                    else
                    {
                        startDateTime = ((POSSearchResultModel)_selectSearchResultItem.Tag).StartTime;
                    }
                    SingleStrokePlay(inf, startDateTime);
                    // ListPanel-->追加ボタン
                    PrintButton.IsEnabled = true;
                    // Export stays disabled while the download form is open; Print is always
                    // enabled here.
                    if (!_isDownlodFormOpen)
                    {
                        OutputButton.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 映像エリア再生を停止
        /// </summary>
        public void StopImageArea()
        {
            // Stops the timer, clears the image area, resets the play-state icon to STOP and the
            // related controls, and restores the return button caption. ClearEventList relies on
            // this as its last step.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.StopImageArea()");
            _timer.Stop();
            if (_uc2 != null)
            {
                _uc2.ClearForPos();
            }
            PlayButton.Visibility = System.Windows.Visibility.Collapsed;
            PauseButton.Visibility = System.Windows.Visibility.Visible;
            SoundPicBox.Visibility = System.Windows.Visibility.Hidden;
            SetPlayStateIcon((int)PlayState.STOP, 0);
            InitializeForPlayState();
            ReturnButtonTitle.Text = MainAPResource.POS_RETURN_BUTTON_TITLE;
        }

        /// <summary>
        /// イベントリストのイベントをクリアする
        /// </summary>
        public void ClearEventList()
        {
            // Empties the result list, drops the selected result, resets both counters to "0" and
            // then stops playback, so no video is left for a result that no longer exists.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.ClearEventList()");
            EventList.ClearEventData();
            _selectSearchResultItem = null;
            txtStartNum.Text = "0";
            txtEndNum.Text = "0";
            StopImageArea();
        }
        /// <summary>
        /// 早送り再生・逆再生時、Directによる再生の実行
        /// </summary>
        /// <param name="playFlags">Trueのとき早送り、Falseのとき逆再生</param>
        /// <param name="directStep">コマ送り間隔</param>
        public void DirectFastPlaySetting(bool playFlags, int directStep)
        {
            // For each video control in the image area, the Play command is looked up by its
            // equipment ID. Equipment whose command lookup reports Error is skipped and the rest
            // still run. True runs DirectFastPlay and false runs DirectBackFastPlay, both with the
            // same step, image count, shared-memory name, mutex and area number; the forward call
            // also passes two extra zeros.
            if (_uc2 != null)
            {
                //再生枠に表示しているすべての装置→CH
                foreach (VideoCtrs iCamInfo in _uc2.GetVideoCtrList())
                {
                    QueryCommandParameter param = new QueryCommandParameter();
                    param.EquipmentId = iCamInfo.EquipmentId;
                    // Play コマンドの取得
                    CommandInfo result = FW.Commands.CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, param);
                    if (result.CommandStatus == CommandStatus.Error) continue;
                    IPlay play = (IPlay)result.Command;
                    if (playFlags)
                    {
                        play.DirectFastPlay(iCamInfo.iVideoActiveX.ToArray(), directStep, _uc2.ImageCount, ShareMemName, iCamInfo.AreaNo, ShareMemMutex, 0, 0);
                    }
                    else
                    {
                        play.DirectBackFastPlay(iCamInfo.iVideoActiveX.ToArray(), directStep, _uc2.ImageCount, ShareMemName, iCamInfo.AreaNo, ShareMemMutex);
                    }
                }
            }
        }

        #endregion

        #region パブリックメソッド
        /// <summary>
        /// カメラツリー装置ヘルス情報設定(正常)
        /// </summary>
        /// <param name="equipmentID">装置 ID</param>
        /// <param name="cameraID">カメラ ID 0の場合全てのカメラ</param>
        public void SetEquipmentHealthStateOk(int equipmentID, int cameraID)
        {
            // Looks only at top-level nodes of a List<EquipmentTreeNode> ItemsSource; any other
            // source is ignored.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetEquipmentHealthStateOk() EquipmentID = " + equipmentID.ToString() + ", CameraID" + cameraID.ToString());
            List<EquipmentTreeNode> list = EqTreeView.ItemsSource as List<EquipmentTreeNode>;
            if (list != null)
            {
                foreach (EquipmentTreeNode eState in list)
                {
                    if (equipmentID == eState.EquipmentID)
                    {
                        // With a non-zero cameraID, only the matching child is marked OK and the
                        // method returns; the equipment node itself is left as it is. If no child
                        // matches, the search moves on to any later node with the same equipment
                        // ID. For example, (5, 3) marks only camera 3 under equipment 5.
                        if (cameraID != 0)
                        {
                            foreach (EquipmentTreeNode iCameraState in eState.ChildrenNodes)
                            {
                                if (cameraID == iCameraState.CameraID)
                                {
                                    iCameraState.OkVisible = Visibility.Visible;
                                    iCameraState.NgVisible = Visibility.Collapsed;
                                    return;
                                }
                            }
                            continue;
                        }
                        else
                        {
                            // A cameraID of 0 marks the equipment node and all of its child
                            // cameras OK, then stops at the first matching equipment. For example,
                            // (5, 0) updates node 5 and every camera under it.
                            eState.OkVisible = Visibility.Visible;
                            eState.NgVisible = Visibility.Collapsed;

                            foreach (EquipmentTreeNode iCameraState in eState.ChildrenNodes)
                            {
                                iCameraState.OkVisible = Visibility.Visible;
                                iCameraState.NgVisible = Visibility.Collapsed;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// カメラツリー装置ヘルス情報設定(異常)
        /// </summary>
        /// <param name="equipmentID">装置 ID</param>
        /// <param name="cameraID">カメラ ID 0の場合全てのカメラ</param>
        public void SetEquipmentHealthStateNg(int equipmentID, int cameraID)
        {
            // Mirror image of SetEquipmentHealthStateOk with the OK and NG visibilities swapped;
            // it has the same matching rules and the same return, continue and break paths.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetEquipmentHealthStateNg() EquipmentID = " + equipmentID.ToString() + ", CameraID" + cameraID.ToString());
            List<EquipmentTreeNode> list = EqTreeView.ItemsSource as List<EquipmentTreeNode>;
            if (list != null)
            {
                foreach (EquipmentTreeNode eState in list)
                {
                    if (equipmentID == eState.EquipmentID)
                    {
                        // A non-zero cameraID marks only that child NG. If no child matches, the
                        // search goes on to later nodes with the same equipment ID.
                        if (cameraID != 0)
                        {
                            foreach (EquipmentTreeNode iCameraState in eState.ChildrenNodes)
                            {
                                if (cameraID == iCameraState.CameraID)
                                {
                                    iCameraState.OkVisible = Visibility.Collapsed;
                                    iCameraState.NgVisible = Visibility.Visible;
                                    return;
                                }
                            }
                            continue;
                        }
                        else
                        {
                            // A cameraID of 0 marks the equipment and every one of its cameras NG.
                            eState.OkVisible = Visibility.Collapsed;
                            eState.NgVisible = Visibility.Visible;

                            foreach (EquipmentTreeNode iCameraState in eState.ChildrenNodes)
                            {
                                iCameraState.OkVisible = Visibility.Collapsed;
                                iCameraState.NgVisible = Visibility.Visible;
                            }
                        }
                        break;
                    }
                }
            }
        }

        #region operationをログ取る
        /// <summary>
        /// operation log自作メソッド
        /// </summary>
        /// <param name="logMasseg">ログをとるメッセージ</param>
        /// <param name="equipment">装置情報有無</param>
        /// <param name="camera">カメラ情報有無</param>
        /// <param name="allInfo">true:再生窓すべての装置・カメラ情報、false:選択している装置・カメラのみ</param>
        public void OperationLogWriterLap(string logMasseg, bool equipment = false, bool camera = false, bool allInfo = false, int windowMode = 0)
        {
            // windowMode picks the form ID recorded with the entry. Any value other than 1–4 falls
            // back to the search form, so both 0 and 7 log as "OPE_LOG_FORMNAME_POS_SEARCH".
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.OperationLogWriterLap()");
            int operationEquimentID = 0;
            int operationCameraID = 0;
            string operationFormID;
            switch (windowMode)
            {
                case 0:
                default:
                    operationFormID = "OPE_LOG_FORMNAME_POS_SEARCH";
                    break;
                case 1:
                    operationFormID = "OPE_LOG_FORMNAME_POS_SIMPLE_PLAY_PANEL";
                    break;
                case 2:
                    operationFormID = "OPE_LOG_FORMNAME_POS_CAMERA_PANEL";
                    break;
                case 3:
                    operationFormID = "OPE_LOG_FORMNAME_POS_PRINT_FORM";
                    break;
                case 4:
                    operationFormID = "OPE_LOG_FORMNAME_POS_EXPORT_FORM";
                    break;
            }
            // With allInfo, one entry is written for each image shown in the play area. The IDs
            // are reset on every pass, so a false flag always logs 0 for that ID.
            if (allInfo)
            {
                foreach (ImageInfo iImageInfo in _uc2.DisplayedImageInfoInfo)
                {
                    operationEquimentID = 0;
                    operationCameraID = 0;
                    if (equipment) operationEquimentID = iImageInfo.equipmentID;
                    if (camera) operationCameraID = iImageInfo.cameraID;
                    OperationLogWriter.Write(logMasseg, operationEquimentID, operationCameraID, operationFormID);
                }
            }
            else
            {
                // Otherwise only the selected area is logged. For example, windowMode 3 with
                // equipment true and camera false writes the selected equipment's ID with camera 0
                // under the print form.
                if (equipment) operationEquimentID = _uc2.SelectAreaInfo.equipmentID;
                if (camera)
                {
                    operationCameraID = _uc2.SelectAreaInfo.cameraID;
                    // When a camera ID is requested but the selected area has camera 0, nothing is
                    // logged at all.
                    if (operationCameraID == 0)
                    {
                        return;
                    }
                }
                OperationLogWriter.Write(logMasseg, operationEquimentID, operationCameraID, operationFormID);
            }
        }
        #endregion

        /// <summary>
        /// 検索処理をキャンセルする
        /// </summary>
        public void CancelPosSearch()
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.CancelPosSearch()");
            // Passes the cancel request to the SQL helper if one exists; if not, there is nothing
            // to cancel.
            if (_sqlPos != null)
            {
                _sqlPos.Cancel();
            }
        }

        /// <summary>
        /// 備考の保存確認
        /// </summary>
        /// <returns>保存するならTrue</returns>
        public bool CheckNoteUnsaved()
        {
            // Unsaved notes are detected when the memo title marker is Visible; otherwise this
            // returns true without asking. Callers should go ahead only on true.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.CheckNoteUnsaved()");
            bool returnValue = true;
            if (iWindow.InfoMemoSpaceTitleVisibility == Visibility.Visible)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(MainAPResource.POS_CHECK_NOTES, MainAPResource.POS_NOTES_TITLE, System.Windows.Forms.MessageBoxButtons.YesNoCancel , System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                // Yes saves through SaveButton_Click and then reads _noteSavedSuccessFlag, which
                // that handler is expected to set. A failed save returns false, so the caller
                // stays on the current note.
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    //はい
                    SaveButton_Click(null, null);
                    if (!_noteSavedSuccessFlag)
                    {
                        returnValue = false;
                    }
                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    // No throws away the edits: the memo is restored from _memoSpaceCopy and the
                    // unsaved marker is hidden, so the caller may go ahead.
                    iWindow.InfoMemoSpace = this._memoSpaceCopy;
                    iWindow.InfoMemoSpaceTitleVisibility = Visibility.Hidden;
                }
                else
                {
                    //キャンセル
                    returnValue = false;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// リンク可能かどうかのチェック
        /// </summary>
        /// <param name="equipmentID">装置ID</param>
        /// <returns>リンク可能ならTrue</returns>
        public bool CheckPlayableEquipment(int equipmentID)
        {
            // The selection check comes first, so with no event selected the user sees only the
            // "not selected" message even if the equipment is also unsupported. Every refusal
            // shows a message and returns false.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.CheckPlayableEquipment() EquipmentID = " + equipmentID.ToString());
            string iconType = Lorvolin.Bus.Asx.FW.Equipments.EquipmentManager.Instance.GetInfo(equipmentID, "IconType");
            // イベントリストの未選択 
            if (EventList.SelectedItem == null)
            {
                System.Windows.Forms.MessageBox.Show(MainAPResource.POS_MAP_LINKAGE_NOT_SELECTED, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            //非リンク対象
            if ((GetEquipmentType(equipmentID) != 0)
                || iconType == "HD300"
                || iconType == "ASR500"
                || iconType == "VI"
                || (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, equipmentID))) //パーテーションロック
            {
                System.Windows.Forms.MessageBox.Show(MainAPResource.POS_MAP_LINKAGE_NOT_SUPPORTED, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        #endregion
        #region 隠蔽メソッド
        /// <summary>
        /// ツールチップを表示
        /// </summary>
        private void SetToolTip()
        {
            // Assigns localized tooltip text from MainAPResource to the search, camera-tree and
            // output controls.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetToolTip()");
            SearchPanelHeader.ToolTip = MainAPResource.POS_TOOL_TIP_SEARCH_PANEL;
            dTime.ToolTip = MainAPResource.POS_TOOL_TIP_DATETIME;
            SearchConditionList.ToolTip = MainAPResource.POS_TOOL_TIP_REG_SEARCH_LIST;
            SearchConditionName.ToolTip = MainAPResource.POS_TOOL_TIP_SEARCH_TITLE;
            AddButton.ToolTip = MainAPResource.POS_TOOL_TIP_SEARCH_ADD;
            UpdateButton.ToolTip = MainAPResource.POS_TOOL_TIP_SEARCH_UPDATE;
            DeleteButton.ToolTip = MainAPResource.POS_TOOL_TIP_SEARCH_DELETE;
            SearchButton.ToolTip = MainAPResource.POS_TOOL_TIP_EXEC_SEARCH;
            CameraTreeHeader.ToolTip = MainAPResource.POS_TOOL_TIP_CAMERA_PANEL;
            LinkageCameraButton.ToolTip = MainAPResource.POS_TOOL_TIP_LINKAGE_CAMERA;
            PrintButton.ToolTip = MainAPResource.POS_TOOL_TIP_PRINT;
            OutputButton.ToolTip = MainAPResource.POS_TOOL_TIP_EXPORT;
        }

        /// <summary>
        /// コンテキストメニューの設定
        /// </summary>
        private void SetContextMenu()
        {
            // Builds three WPF context menus. Two are single "hide panel" items for the search
            // menu panel and the play-control grid, each wired to the same click handler as its
            // panel toggle.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetContextMenu()");
            System.Windows.Controls.ContextMenu iMenu = new System.Windows.Controls.ContextMenu();
            System.Windows.Controls.MenuItem iMenuHideSp = new System.Windows.Controls.MenuItem();
            iMenuHideSp.Header = MainAPResource.POS_HIDE_PANEL;
            iMenuHideSp.Click += new RoutedEventHandler(SearchDisplay_Click);
            iMenu.Items.Add(iMenuHideSp);
            MenuPanelGrid.ContextMenu = iMenu;

            System.Windows.Controls.ContextMenu iMenuPC = new System.Windows.Controls.ContextMenu();
            System.Windows.Controls.MenuItem iMenuHidePC = new System.Windows.Controls.MenuItem();
            iMenuHidePC.Header = MainAPResource.POS_HIDE_PANEL;
            iMenuHidePC.Click += new RoutedEventHandler(PlayControlDisplay_Click);
            iMenuPC.Items.Add(iMenuHidePC);
            PlayControlGrid.ContextMenu = iMenuPC;

            // The sound menu uses an opening handler. Its three checkable volume items share one
            // click handler and are told apart only by their Tag values.
            System.Windows.Controls.ContextMenu cmnSound = new System.Windows.Controls.ContextMenu();
            cmnSound.ContextMenuOpening += new ContextMenuEventHandler(SoundPicBox_Opening);
            SoundPicBox.ContextMenu = cmnSound;
            // The volume items are kept in fields so they can be reached outside this method, for
            // example from the opening and click handlers.
            _cmnVolumeUp = new System.Windows.Controls.MenuItem();
            _cmnVolumeUp.Header = MainAPResource.POS_VOLUME_UP;
            _cmnVolumeUp.Tag = 0x0a;
            _cmnVolumeUp.IsCheckable = true;
            _cmnVolumeUp.Click += new RoutedEventHandler(SoundPicBox_VolumeItem_Click);
            cmnSound.Items.Add(_cmnVolumeUp);
            _cmnVolumeNormal = new System.Windows.Controls.MenuItem();
            _cmnVolumeNormal.Header = MainAPResource.POS_VOLUME_NORMAL;
            _cmnVolumeNormal.Tag = 0x09;
            _cmnVolumeNormal.IsCheckable = true;
            _cmnVolumeNormal.Click += new RoutedEventHandler(SoundPicBox_VolumeItem_Click);
            cmnSound.Items.Add(_cmnVolumeNormal);
            _cmnVolumeDown = new System.Windows.Controls.MenuItem();
            _cmnVolumeDown.Header = MainAPResource.POS_VOLUME_DOWN;
            _cmnVolumeDown.Tag = 0x08;
            _cmnVolumeDown.IsCheckable = true;
            _cmnVolumeDown.Click += new RoutedEventHandler(SoundPicBox_VolumeItem_Click);
            cmnSound.Items.Add(_cmnVolumeDown);

        }

        /// <summary>
        /// 映像エリアの初期化
        /// </summary>
        private void SetImageAreaInitialize()
        {
            // Sets up the image area for single-area POS playback with sequence off. The
            // fast-play, fish-eye, date and time display settings come from the registry.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetImageAreaInitialize()");
            _uc2.AreaMode = AreaModeType.OneMode;
            _uc2.ImageDisplayMethod = 1;
            _uc2.SmoothFastPlayModeReg = RegistryAssistant.Instance.SmoothFastPlay;
            _uc2.SmoothFastPlaySkipModeReg = RegistryAssistant.Instance.SmoothFastPlaySkip;
            _uc2.FishEyeDecodeMode = RegistryAssistant.Instance.FishEyeDecodeMode;
            _uc2.Monitor = AsLogicMain.AppType.NONE;
            _uc2.Sequence = false;           //シーケンスOFF
            // When live audio is enabled, playback starts at volume 9 with mute off; otherwise it
            // starts at volume 0 with mute on.
            if (RegistryAssistant.Instance.AudioLivePlay)
            {
                _uc2.Volume = 9;             //Normal
                _uc2.Mute = 0;               //Mute Off
            }
            else
            {
                _uc2.Volume = 0;
                _uc2.Mute = 1;               //Mute On
            }
            _uc2.DateFormat = RegistryAssistant.Instance.DateFormat;
            _uc2.TimeNotation = RegistryAssistant.Instance.TimeNotation;

            // Turns off the AVMD frame and trace-line overlays and takes the AVMD area mode from
            // the constant table.
            _uc2.AvmdFrameValid = 0;
            _uc2.TraceLineValid = 0;
            _uc2.AvmdAreaMode = ConstantManager.Instance.GetAsInt("Operation_AvmdAreaMode");
            this._uc2.MouseWheel += Area_MouseWheel;

            // The image area takes a Windows Forms ContextMenuStrip, unlike the WPF menus above.
            // Its only top-level item is an electronic-zoom submenu.
            _cmnImageArea = new ContextMenuStrip();
            _cmnElZoom = new ToolStripMenuItem();
            _cmnElZoom1 = new ToolStripMenuItem();
            _cmnElZoom2 = new ToolStripMenuItem();
            _cmnElZoom4 = new ToolStripMenuItem();
            _cmnElZoom8 = new ToolStripMenuItem();

            // The opening handler cmnImageArea_Opening is attached here, before the menu is
            // assigned to the image area.
            _cmnImageArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._cmnElZoom});
            this._cmnImageArea.Opening += new CancelEventHandler(cmnImageArea_Opening);
            // _cmnElZoom
            this._cmnElZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._cmnElZoom1,
            this._cmnElZoom2,
            this._cmnElZoom4,
            this._cmnElZoom8});

            // _cmnElZoom1
            this._cmnElZoom1.Checked = true;
            // All four zoom items start checked, toggle on click, and share
            // cmnElectronicZoom_Click, which has to work out from the sender which item was
            // chosen.
            this._cmnElZoom1.CheckOnClick = true;
            this._cmnElZoom1.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cmnElZoom1.Click += new EventHandler(cmnElectronicZoom_Click);

            // _cmnElZoom2
            this._cmnElZoom2.Checked = true;
            this._cmnElZoom2.CheckOnClick = true;
            this._cmnElZoom2.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cmnElZoom2.Click += new EventHandler(cmnElectronicZoom_Click);

            // _cmnElZoom4
            this._cmnElZoom4.Checked = true;
            this._cmnElZoom4.CheckOnClick = true;
            this._cmnElZoom4.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cmnElZoom4.Click += new EventHandler(cmnElectronicZoom_Click);

            // _cmnElZoom8
            this._cmnElZoom8.Checked = true;
            this._cmnElZoom8.CheckOnClick = true;
            this._cmnElZoom8.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cmnElZoom8.Click += new EventHandler(cmnElectronicZoom_Click);

            
            // Attaches the finished strip to the image area; until this line runs, right-clicking
            // the video shows no zoom menu.
            this._uc2.ContextMenuStrip = this._cmnImageArea;

        }
        #endregion

    }
}
