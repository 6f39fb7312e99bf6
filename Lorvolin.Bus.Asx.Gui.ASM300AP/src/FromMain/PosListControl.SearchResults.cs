/*
 * Handles the POS search screen's user actions: deleting a saved search condition, playing a
 * linked or tree-selected camera, building the recorder and camera tree, and filling and sorting
 * the search result list. A delete goes through a modal DialogControl, and after it the display
 * order of the remaining conditions is rewritten. Camera playback goes through PlayStart or
 * SingleStrokePlay, with a time taken from _uc2 or from the last command. The tree handlers share
 * the _isProcessing flag, which Item_Selected raises until the dispatcher is idle, so key and
 * mouse input that arrives in the meantime is swallowed. SetSearchResult builds the rows and
 * starts a default start-time sort with _internalSortFlg set. EventListSort keeps per-column
 * direction toggles, re-sorts by insertion and writes an operation log only for user-driven sorts.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.ImageWindowControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using BitmapImage = System.Windows.Media.Imaging.BitmapImage;
using FormsToolTip = System.Windows.Forms.ToolTip;
using ListBox = System.Windows.Controls.ListBox;
using MessageBox = System.Windows.Forms.MessageBox;
using TextBlock = System.Windows.Controls.TextBlock;
using Timer = System.Timers.Timer;
using ToolTip = System.Windows.Controls.ToolTip;
using TreeView = System.Windows.Controls.TreeView;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    public partial class PosListControl : UserControl
    {
        #region イベントハンドラ

        #region 削除ボタンのクリック
        /// <summary>
        /// 検索条件の削除ボタン
        /// </summary>
        private void DeleteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.DeleteButton_Click()");

            // Cancel is the default button (Button2), so pressing Enter on the warning does not
            // delete; only an explicit OK continues.
            if (System.Windows.Forms.MessageBox.Show(MainAPResource.POS_SEARCH_DELETE, MainAPResource.POS_SEARCH_DELETE_TITLE,
                    System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
            {
                // Created before the try so the finally block can dispose it whether the delete
                // succeeds, fails or throws.
                DialogControl dlg = new DialogControl(3);

                try
                {
                    // Stays 0 when no list item is selected or the selected item's Tag is not a
                    // POSSearchConditionModel; the dialog then receives 0 as the ID.
                    int SearchConditionId = 0;
                    SearchConditionListBoxItem selectMenu = SearchConditionList.SelectedItem as SearchConditionListBoxItem;
                    POSSearchConditionModel sc = null;
                    if (selectMenu != null)
                    {
                        sc = selectMenu.Tag as POSSearchConditionModel;
                        if (sc != null)
                        {
                            //検索条件リストボックスから、選択した検索条件のデータを取得
                            SearchConditionId = sc.InternalSearchConditionID;
                        }
                    }

                    // The dialog runs the delete through the shared _sqlPos instance, with the
                    // condition ID passed as TransactionID; ShowDialog blocks until it closes and
                    // leaves the outcome in dlg.Result.
                    dlg.MessageType = 1;
                    dlg.SqlPOS = this._sqlPos;
                    dlg.TransactionID = SearchConditionId;

                    dlg.ShowDialog();
                
                    // The result is reported first, and the list is reloaded whatever the result
                    // was, so the list shows what the store holds after the attempt.
                    SqlExecuted(dlg.Result);

                    SetSearchConditionList();

                    // Only after a successful delete are the remaining conditions renumbered, so
                    // their stored order values become contiguous again.
                    if (dlg.Result == SqlPOSInfo.SqlResult.SQL_RESULT_OK)
                    {
                        // Keys are 1-based positions in the reloaded list and values are condition
                        // IDs: three remaining conditions with IDs 7, 3 and 9, in that display
                        // order, give {1:7, 2:3, 3:9}. The key is a byte, so the counter wraps to
                        // 0 after 255.
                        SortedList<byte, int> lbInfo = new SortedList<byte, int>();
                        byte sortOrder = 1;
                        foreach (var item in SearchConditionList.ItemsSource)
                        {
                            // Every ItemsSource entry is cast directly, so each one must be a
                            // SearchConditionListBoxItem tagged with a POSSearchConditionModel, or
                            // the cast throws into the catch below.
                            POSSearchConditionModel data = (POSSearchConditionModel)((SearchConditionListBoxItem)item).Tag;
                            lbInfo.Add(sortOrder, data.InternalSearchConditionID);
                            sortOrder += 1;
                        }

                        // Persists the new order and reports its result through SqlExecuted, the
                        // same way as the delete.
                        this._sqlPos.SetPOSSearchConditionOrderInfo(lbInfo);
                        SqlExecuted(this._sqlPos.Result);
                    }

                    // Runs for any dialog result. It uses the title of the condition captured
                    // before the reload.
                    this.OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_CONDITION_DELETE," + sc.Title.ToString(), false, false, false, 0);
                }
                catch (Exception ex)
                {
                    // Exceptions are only written to the debug log; the user sees no message.
                    APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.DeleteButton_Click() Error = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                }
                finally
                {
                    if (dlg != null)
                    {
                        dlg.Dispose();
                        dlg = null;
                    }
                }
            }
        }
        #endregion

        #region リンクカメラボタンのクリック
        /// <summary>
        /// カメラ画像エリアのリンクカメラボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkageCameraButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.LinkageCameraButton_Click()");

            int terminalID;
            // Filled only when the selected result's terminal has a usable linked camera;
            // otherwise it is discarded.
            ImageInfo info = new ImageInfo();
            // All four checks must pass: the terminal ID text parses as an integer
            // (NumberStyles.Any with the invariant culture, so " 12 " gives 12), _posLinkCam has
            // an entry for it, that entry's camera ID is not -1, and the logged-on user's camera
            // partition allows that camera. _selectSearchResultItem must be set and tagged with a
            // POSSearchResultModel, or the cast throws.
            if (int.TryParse(((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID, NumberStyles.Any, CultureInfo.InvariantCulture, out terminalID)
                && _posLinkCam.ContainsKey(terminalID) && _posLinkCam[terminalID].CameraID != -1
                && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, _posLinkCam[terminalID].CameraID))
            {
                POSLinkageCameraModel linkData = this._posLinkCam[terminalID];
                // Equipment ID, name, type and icon type are all looked up from the linked camera
                // ID, so the request targets whatever equipment GetEquipmentID returns for that
                // camera.
                info.type = COMMAND_TYPE_LIVE;
                info.equipmentID = GetEquipmentID(linkData.CameraID);
                info.equipmentName = GetEquipmentName(info.equipmentID);
                info.equipmentType = GetEquipmentType(info.equipmentID);
                info.iconType = EquipmentManager.Instance.GetInfo(info.equipmentID, "IconType", null);
                info.cameraID = linkData.CameraID;
                info.cameraName = GetCameraName(linkData.CameraID);
                info.cameraCH = GetCameraCh(linkData.CameraID);
                info.getTarget = 1;

                AsDateTime time;
                // After a record-not-found error, playback starts at the last commanded time
                // instead of the player's current position.
                if (this._recordNotFoundErrFlg)
                {
                    time = this._lastCommandDateTime;
                }
                else
                {
                    time = this._uc2.Playtime;
                }

                // Once playback is requested, printing is enabled. Output stays disabled while the
                // download form is open.
                SingleStrokePlay(info, time);
                this.PrintButton.IsEnabled = true;
                if (!_isDownlodFormOpen)
                {
                    this.OutputButton.IsEnabled = true;
                }

                // A null sender skips the operation log, so code can call this handler directly
                // without it being logged as a user action.
                if (sender != null)
                {
                    // Logs the player's current Playtime, formatted with the registry date format
                    // and time notation, even when playback was started at _lastCommandDateTime.
                    OperationLogWriterLap("POS Server,OPE_LOG_POS_RESULT_CAMERA_PLAY," + (new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation)).FormatDateTime(this._uc2.Playtime), true, true, false, 2);
                }
            }
            else
            {
                // When any check fails, nothing plays and no button state changes; only a debug
                // line is written.
                APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.LinkageCameraButton_Click() This Terminal ID " + ((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID + " was not linkage");
            }
        }
        #endregion

        #region 装置ツリー関連のイベント
        /// <summary>
        /// 装置ツリー：アイテムのキー操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // While Item_Selected is still starting playback, every key on a tree item is
            // swallowed, so the selection cannot move again before the dispatcher goes idle.
            if (_isProcessing)
            {
                e.Handled = true;
                return;
            }

            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.Item_PreviewKeyDown()");

            // The preview event can reach non-selected ancestor items too; only the selected item
            // applies the boundary rules below.
            TreeViewItem item = sender as TreeViewItem;
            if (item.IsSelected)
            {
                EquipmentTreeNode clickNode = (EquipmentTreeNode)item.DataContext;
                // Only recorder nodes are top-level items, so IndexOf returns -1 for a camera
                // node, and that value selects the child branch below.
                int index = this.EqTreeView.Items.IndexOf(clickNode);

                //最上位あるいは最下位のノードではキー操作を受け付けない
                if (index != -1)
                {
                    // For a top-level node, Up is blocked on the first item. Down is blocked on
                    // the last item while it is collapsed, since nothing lies below it. Down on an
                    // expanded last item passes, because focus can move into its cameras.
                    if ((index <= 0) && (e.Key == Key.Up)
                        || ((e.Key == Key.Down) && (!item.IsExpanded) && (EqTreeView.Items.Count - 1 <= index)))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // For a camera node, its position is read from the parent's ChildrenNodes,
                    // which must be a ListCollectionView or the cast throws.
                    int parentIndex = this.EqTreeView.Items.IndexOf(clickNode.Parent);
                    int myIndex = ((ListCollectionView)clickNode.Parent.ChildrenNodes).IndexOf(clickNode);
                    int myMaxIndex = ((CollectionView)clickNode.Parent.ChildrenNodes).Count;

                    // Right is always blocked on a camera, which has no children. Down is blocked
                    // only on the last camera of the last recorder. Example: with three recorders
                    // and two cameras under the last one, Down on its second camera gives
                    // parentIndex 2, myIndex 1 and myMaxIndex 2, so both bounds hold and the key
                    // is blocked.
                    if ((e.Key == Key.Right)
                        || ((e.Key == Key.Down) && (EqTreeView.Items.Count - 1 <= parentIndex) && (myMaxIndex - 1 <= myIndex)))
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 装置ツリー：アイテムの左ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Item_Selected keeps _isProcessing true until the dispatcher is idle, so the same
            // click that selected an item cannot start a second playback here.
            if (_isProcessing)
            {
                e.Handled = true;
                return;
            }

            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.Item_MouseLeftButtonDown()");

            TreeViewItem item = sender as TreeViewItem;
            CameraModel cameraInfo;
            // Acts only on an item that is already selected. Clicking such an item raises no new
            // Selected event, so this path is what replays it.
            if(item.IsSelected)
            {
                // Only nodes whose Tag is a CameraModel play; recorder nodes are built with an
                // EquipmentModel instead.
                if ((cameraInfo = ((EquipmentTreeNode)item.DataContext).Tag as CameraModel) != null)
                {
                    //単発再生
                    PlayStart(cameraInfo);

                    // The logged time is _uc2.Playtime as read after PlayStart returns.
                    OperationLogWriterLap("POS Server,OPE_LOG_POS_CAMERA_SELECT_PLAY," + (new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation)).FormatDateTime(this._uc2.Playtime), true, true, false, 2);
                }
            }
        }

        /// <summary>
        /// 装置ツリー：アイテムの選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Selected(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.Item_Selected()");

            CameraModel cameraInfo;
            // The cast assumes sender is a TreeViewItem whose DataContext is an EquipmentTreeNode.
            if ((cameraInfo = ((EquipmentTreeNode)(sender as TreeViewItem).DataContext).Tag as CameraModel) != null)
            {
                // Set before playback and cleared by a callback queued at ApplicationIdle. That
                // priority is below input, so PlayStart, the log write and any queued input are
                // all processed first, and the key and mouse handlers swallow that input while the
                // flag is still set.
                this._isProcessing = true;
                this.Dispatcher.BeginInvoke((Action)delegate()
                {
                    try
                    {
                        this._isProcessing = false;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }
                , DispatcherPriority.ApplicationIdle);

                //単発再生
                PlayStart(cameraInfo);

                OperationLogWriterLap("POS Server,OPE_LOG_POS_CAMERA_SELECT_PLAY," + (new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation)).FormatDateTime(this._uc2.Playtime), true, true, false, 2);
            }
        }
        #endregion

        #region 検索結果一覧関連のイベント
        /// <summary>
        /// 黙視確認対象装置一覧のセット
        /// </summary>
        private void SetEventSearchTargetCollection()
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetEventSearchTargetCollection()");

            // Stays empty when the equipment-info command is not Normal or the equipment list call
            // fails, so the tree then shows no recorders.
            List<EquipmentTreeNode> treeNodes = new List<EquipmentTreeNode>();

            CommandInfo command;
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO, null, out command);

            if (command != null && command.CommandStatus == CommandStatus.Normal)
            {
                Collection<EquipmentModel> buf = null;

                // A return value of 0 is the success case; any other value leaves the tree empty.
                if (ASDBRemoteObjectWrapper.GetEquipmentList(ref buf) == 0)
                {
                    foreach (EquipmentModel recorder in buf)
                    {
                        string iconType = EquipmentManager.Instance.GetInfo(recorder.EquipmentId, "IconType", null);
                        // A recorder is left out when its type is not 0, when its icon type is one
                        // of the three listed, or when the user's camera partition does not allow
                        // its equipment ID.
                        if ((recorder.EquipmentType != 0) ||
                            (iconType == "HD300") ||
                            (iconType == "ASR500") ||
                            (iconType == "VI") ||
                            (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, recorder.EquipmentId)))
                        {
                            APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.SetEventSearchTargetCollection() Device " + recorder.EquipmentName + " is not usage.");
                            continue;
                        }

                        // Each kept recorder becomes a top-level node whose children are its
                        // usable cameras.
                        treeNodes.Add(GetRecorderNodes(recorder));
                    }
                }
            }


            // Assigned even when empty, which replaces any tree shown before.
            EqTreeView.ItemsSource = treeNodes;
        }

        /// <summary>
        /// 指定DVRのチャンネルツリーを作成する
        /// </summary>
        /// <param name="eq">対象DVR装置</param>
        /// <returns></returns>
        private EquipmentTreeNode GetRecorderNodes(EquipmentModel eq)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.GetRecorderNodes()");

            CommandInfo command;
            // Stays empty when the camera-info command is not Normal or GetCameraList fails. The
            // recorder node is still returned in that case, just without children.
            Collection<EquipmentTreeNode> cameraNodes = new Collection<EquipmentTreeNode>();

            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out command);
            if (command != null && command.CommandStatus == CommandStatus.Normal)
            {
                Collection<CameraModel> buf = new Collection<CameraModel>();

                if (ASDBRemoteObjectWrapper.GetCameraList(eq.EquipmentId, ref buf) == 0)
                {
                    foreach (CameraModel camera in buf)
                    {
                        // A camera is dropped if the user's partition does not allow it, if
                        // MicInfoManager reports its catalog name and version as a network
                        // microphone, or if its AIPrivacyGuard value is 1 or more.
                        if ((PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId) == false)
                            || (MicInfoManager.Instance.CheckNetworkMic(camera.CatalogName, camera.VersionNo) == true))
                        {
                            APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.GetRecorderNodes() Device " + camera.CameraName + " is not usage.");
                            continue;
                        }
                        else if (camera.AIPrivacyGuard >= 1)
                        {
                            APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.GetRecorderNodes() Device " + camera.CameraName + " is not usage.");
                            continue;
                        }

                        // Each node gets two icons from GetIcon that differ only in the third
                        // argument. Camera icons depend on the pan-tilt type and on the recorder's
                        // display catalog name.
                        BitmapImage cameraIcon = GetIcon(camera.PanTiltType, false, true, eq.DispCatalogName);

                        EquipmentTreeNode cameraNode = new EquipmentTreeNode(cameraIcon, GetIcon(camera.PanTiltType, false, false, eq.DispCatalogName), camera.CameraName, camera.EquipmentId,  camera.CameraId, null, camera);

                        cameraNodes.Add(cameraNode);
                    }
                }
            }

            // The recorder node is built with camera ID 0 and its camera list as children.
            return new EquipmentTreeNode(GetIcon(eq.EquipmentId, true, true, eq.DispCatalogName), GetIcon(eq.EquipmentId, true, false, eq.DispCatalogName),
                eq.EquipmentName, eq.EquipmentId, 0, cameraNodes, eq);
        }

        #endregion

        /// <summary>
        /// カメラをリストから非表示にする
        /// </summary>
        /// <param name="cameraID"></param>
        private void SetCameraInvisible(int cameraID)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetCameraInvisible() id = " + cameraID.ToString());

            // Works only when the tree was filled with a List, as SetEventSearchTargetCollection
            // does; any other ItemsSource leaves the tree untouched.
            List<EquipmentTreeNode> treeNodes = this.EqTreeView.ItemsSource as List<EquipmentTreeNode>;
            if (treeNodes != null)
            {
                // Visits every camera under every recorder. The matching ID is collapsed and all
                // other cameras are made visible, so at most one camera ID is hidden at a time and
                // a camera hidden earlier reappears. Recorder nodes are never hidden.
                foreach (EquipmentTreeNode node in treeNodes)
                {
                    foreach (EquipmentTreeNode childNode in node.ChildrenNodes)
                    {
                        if (cameraID == childNode.CameraID)
                        {
                            childNode.Visible = System.Windows.Visibility.Collapsed;
                            continue;
                        }

                        childNode.Visible = System.Windows.Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// イベントリストサイズ変更（部分描画での描画位置不整合対策)
        /// </summary>
        private void EventList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.EventList_SizeChanged()");
            // Resumes _uc2 layout once the list has received its size.
            if (this._uc2 != null)
            {
                this._uc2.ResumeLayout();
            }

            // The handler removes itself, so it runs only on the first size change after it was
            // attached.
            this.EventList.SizeChanged -= this.EventList_SizeChanged;
        }

        #region 検索結果一覧描画
        /// <summary>
        /// 検索結果一覧描画
        /// </summary>
        /// <param name="retList">検索結果Dictionary</param>
        private void SetSearchResult(Dictionary<int, POSSearchResultModel> retList)
        {
            // Rows are built in the dictionary's enumeration order and re-sorted afterwards, so
            // that order does not decide the final display.
            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.SetSearchResult() Count = " + retList.Count.ToString());

            List<EventListControl.EventListData> eventListDataList = new List<EventListControl.EventListData>();
            foreach (var result in retList)
            {
                // Notes
                BitmapImage notes = null;
                // The notes icon is set only for results with NoteFlg; EventListSort later
                // compares this icon, Header00Icon, to sort the notes column.
                if (result.Value.NoteFlg)
                {
                    APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.SetSearchResult() InternalTransactionID " + result.Value.InternalTransactionID.ToString() + " owns Notes.");
                    notes = NOTES;
                }
                //Store, Terminal, OperatorにHeaderデータを追記する

                var eventListDatum = new EventListControl.EventListData(
                                        notes,
                                        _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(0) ? _srHeaderInfoMng.SrHeaderInfoDic[0].HeaderTitle : "",
                                        STORE,
                                        result.Value.StoreID != null ? result.Value.StoreID : "",
                                        TERMINAL,
                                        result.Value.TerminalID != null ? result.Value.TerminalID : "",
                                        result.Value.OperatorID != null ? result.Value.OperatorID : "",
                                        result.Value.TransactionID != null ? result.Value.TransactionID : "",
                                        _dateTimeFormatter.FormatDateTime(result.Value.StartTime),
                                        _dateTimeFormatter.FormatDateTime(result.Value.EndTime),
                                        result.Value.TenderType != null ? result.Value.TenderType : "",
                                        result.Value.TransactionType != null ? result.Value.TransactionType : "",
                                        result.Value.TransactionAmount.HasValue ? result.Value.TransactionAmount.Value.ToString("n2") : "",
                                        result.Value.VoidAmount.HasValue ? result.Value.VoidAmount.Value.ToString("n2") : "",
                                        result.Value.RefundAmount.HasValue ? result.Value.RefundAmount.Value.ToString("n2") : "",
                                        true,
                                        result.Value
                                        );

                eventListDataList.Add(eventListDatum);
            }

            // The second argument is true here, while EventListSort passes false when it writes
            // its sorted rows back.
            this.EventList.SetEventData(eventListDataList, true);

            // デフォルトの並べ替えを行う
            this._internalSortFlg = true;
            // With _internalSortFlg set, EventListSort writes no operation log for the coming
            // sort. With _startTimeSort false, it sorts start times descending, newest first, and
            // flips the toggle to true.
            this._startTimeSort = false;

            // ListView.Itemsリセット後にデフォルトの並べ替え処理を行う
            this.EventList.Sort((int)EventListItemEnum.StartTime, false);

            // Cleared right after, so later header clicks are logged again.
            this._internalSortFlg = false;
        }

        /// <summary>
        /// イベントリストソート時に行う表示データのソート処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">ソート対象のデータ・列・昇順指定</param>
        private bool EventListSort(object sender, EventListControlHeaderEventArgs e)
        {
            // The direction passed in is used for most columns, but Note, StartTime and EndTime
            // keep their own toggles. For one of these, the current toggle is used, then flipped,
            // and the other two are reset, so clicks on the same column alternate: with
            // _startTimeSort false the first click sorts descending and the next ascending. Any
            // other column resets all three toggles.
            bool isAscending = e.IsAscending;
            switch (e.Column)
            {
                case (int)EventListItemEnum.Note:
                    isAscending = this._notesSort;
                    this._notesSort = !this._notesSort;
                    this._startTimeSort = false;
                    this._endTimeSort = false;
                    break;
                case (int)EventListItemEnum.StartTime:
                    isAscending = this._startTimeSort;
                    this._notesSort = false;
                    this._startTimeSort = !this._startTimeSort;
                    this._endTimeSort = false;
                    break;
                case (int)EventListItemEnum.EndTime:
                    isAscending = this._endTimeSort;
                    this._notesSort = false;
                    this._startTimeSort = false;
                    this._endTimeSort = !this._endTimeSort;
                    break;
                default:
                    this._notesSort = false;
                    this._startTimeSort = false;
                    this._endTimeSort = false;
                    break;
            }

            APLog.Print("MainAp", APLog.LogLevel.Debug, "PosListControl.EventListSort() Column = " + e.Column.ToString() + ", isAscending = " + isAscending.ToString());

            // With a null row list or a column outside 0 to 11, the re-sort is skipped, but the
            // log and the return below still run.
            if (e.EventListData != null && e.Column >= 0 && e.Column < 12)
            {
                List<EventListControl.EventListData> newListSource = new List<EventListControl.EventListData>();

                // Pass 1, for every column except StartTime, orders rows by start time, newest
                // first. Each row is inserted before the first placed row with an earlier start
                // and after rows with an equal start, so ties keep their input order.
                if (e.Column != (int)EventListItemEnum.StartTime)
                {
                    List<POSSearchResultModel> sortSearchResults = new List<POSSearchResultModel>();
                    foreach (var eventListData in e.EventListData)
                    {
                        // Each row's Tag must be a POSSearchResultModel or the cast throws.
                        POSSearchResultModel newItem = (POSSearchResultModel)eventListData.Tag;
                        int insertIndex = 0;
                        foreach (POSSearchResultModel compItem in sortSearchResults)
                        {
                            if (newItem.StartTime.Gmt.CompareTo(compItem.StartTime.Gmt) > 0)
                            {
                                break;
                            }

                            insertIndex++;
                        }

                        sortSearchResults.Insert(insertIndex, newItem);
                        newListSource.Insert(insertIndex, eventListData);
                    }
                }
                else
                {
                    // A StartTime sort needs no pre-pass, because the main pass already sorts on
                    // that key.
                    newListSource = e.EventListData;
                }

                // Pass 2 is a stable insertion sort on the chosen column: each row goes before the
                // first placed row it must precede, otherwise to the end. Equal keys keep their
                // pass-1 order, which makes the newest start time the tie-break. Example: pass-1
                // rows A(10:00), B(09:00), A(08:00) sorted ascending by store give A(10:00),
                // A(08:00), B(09:00).
                List<EventListControl.EventListData> sortListSource = new List<EventListControl.EventListData>();
                List<POSSearchResultModel> sortResults = new List<POSSearchResultModel>();
                foreach (var eventListData in newListSource)
                {
                    POSSearchResultModel newItem = (POSSearchResultModel)eventListData.Tag;
                    int insertIndex = 0;

                    // Each row scans the placed rows from the front, so the sort time grows with
                    // the square of the row count.
                    foreach (POSSearchResultModel compItem in sortResults)
                    {
                        bool notBreakFlag = false;
                        switch ((EventListItemEnum)e.Column)
                        {
                            case EventListItemEnum.Note:
                                if (isAscending)
                                {
                                    // Ascending puts rows without a notes icon before rows with
                                    // notes, and descending does the reverse. The new row is
                                    // tested by its icon and the placed row by NoteFlg; both come
                                    // from the same flag in SetSearchResult.
                                    if (eventListData.Header00Icon == null && compItem.NoteFlg)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (eventListData.Header00Icon != null && !compItem.NoteFlg)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.Store:
                                if (isAscending)
                                {
                                    // In the text columns, a new row with a null key never
                                    // triggers an insert, so it goes after every row already
                                    // placed. Text is compared with the current culture.
                                    if (newItem.StoreID != null && String.Compare(newItem.StoreID, compItem.StoreID, StringComparison.CurrentCulture) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.StoreID != null && String.Compare(newItem.StoreID, compItem.StoreID, StringComparison.CurrentCulture) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.Terminal:
                                if (isAscending)
                                {
                                    if (newItem.TerminalID != null && String.Compare(newItem.TerminalID, compItem.TerminalID, StringComparison.CurrentCulture) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.TerminalID != null && String.Compare(newItem.TerminalID, compItem.TerminalID, StringComparison.CurrentCulture) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.Operator:
                                if (isAscending)
                                {
                                    if (newItem.OperatorID != null && String.Compare(newItem.OperatorID, compItem.OperatorID, StringComparison.CurrentCulture) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.OperatorID != null && String.Compare(newItem.OperatorID, compItem.OperatorID, StringComparison.CurrentCulture) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.TransactionID:
                                if (isAscending)
                                {
                                    if (newItem.TransactionID != null && String.Compare(newItem.TransactionID, compItem.TransactionID, StringComparison.CurrentCulture) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.TransactionID != null && String.Compare(newItem.TransactionID, compItem.TransactionID, StringComparison.CurrentCulture) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.StartTime:
                                if (isAscending)
                                {
                                    // Times are compared by their Gmt value, not by the formatted
                                    // text shown in the list.
                                    if (newItem.StartTime.Gmt.CompareTo(compItem.StartTime.Gmt) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.StartTime.Gmt.CompareTo(compItem.StartTime.Gmt) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.EndTime:
                                if (isAscending)
                                {
                                    if (newItem.EndTime.Gmt.CompareTo(compItem.EndTime.Gmt) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.EndTime.Gmt.CompareTo(compItem.EndTime.Gmt) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.TenderType:
                                if (isAscending)
                                {
                                    if (newItem.TenderType != null && String.Compare(newItem.TenderType, compItem.TenderType, StringComparison.CurrentCulture) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.TenderType != null && String.Compare(newItem.TenderType, compItem.TenderType, StringComparison.CurrentCulture) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.TransactionType:
                                if (isAscending)
                                {
                                    if (newItem.TransactionType != null && String.Compare(newItem.TransactionType, compItem.TransactionType, StringComparison.CurrentCulture) < 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                else
                                {
                                    if (newItem.TransactionType != null && String.Compare(newItem.TransactionType, compItem.TransactionType, StringComparison.CurrentCulture) > 0)
                                    {
                                        notBreakFlag = true;
                                    }
                                }
                                break;
                            case EventListItemEnum.TransactionAmount:
                                // A row with no amount never triggers an insert, so it goes to the
                                // end. When the placed row's amount is null, CompareTo on the
                                // boxed null returns a positive result. A row with a value
                                // therefore counts as larger: ascending puts it after such rows
                                // and descending puts it before them.
                                if (newItem.TransactionAmount.HasValue)
                                {
                                    if (isAscending)
                                    {
                                        if (newItem.TransactionAmount.Value.CompareTo(compItem.TransactionAmount) < 0)
                                        {
                                            notBreakFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        if (newItem.TransactionAmount.Value.CompareTo(compItem.TransactionAmount) > 0)
                                        {
                                            notBreakFlag = true;
                                        }
                                    }
                                }
                                break;
                            case EventListItemEnum.VoidAmount:
                                if (newItem.VoidAmount.HasValue)
                                {
                                    if (isAscending)
                                    {
                                        if (newItem.VoidAmount.Value.CompareTo(compItem.VoidAmount) < 0)
                                        {
                                            notBreakFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        if (newItem.VoidAmount.Value.CompareTo(compItem.VoidAmount) > 0)
                                        {
                                            notBreakFlag = true;
                                        }
                                    }
                                }
                                break;
                            case EventListItemEnum.RefundAmount:
                                if (newItem.RefundAmount.HasValue)
                                {
                                    if (isAscending)
                                    {
                                        if (newItem.RefundAmount.Value.CompareTo(compItem.RefundAmount) < 0)
                                        {
                                            notBreakFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        if (newItem.RefundAmount.Value.CompareTo(compItem.RefundAmount) > 0)
                                        {
                                            notBreakFlag = true;
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        if (notBreakFlag)
                        {
                            break;
                        }
                        insertIndex++;
                    }

                    sortResults.Insert(insertIndex, newItem);
                    sortListSource.Insert(insertIndex, eventListData);
                }

                this.EventList.SetEventData(sortListSource, false);
            }

            // Sorts started by SetSearchResult are not logged; a user-driven sort logs the
            // column's header code and the direction that was applied.
            if (!this._internalSortFlg)
            {
                string logContents = "";
                switch ((EventListItemEnum)e.Column)
                {
                    case EventListItemEnum.Note:
                        logContents = "POS_HEADER00,";
                        break;
                    case EventListItemEnum.Store:
                        logContents = "POS_HEADER01,";
                        break;
                    case EventListItemEnum.Terminal:
                        logContents = "POS_HEADER02,";
                        break;
                    case EventListItemEnum.Operator:
                        logContents = "POS_HEADER03,";
                        break;
                    case EventListItemEnum.TransactionID:
                        logContents = "POS_HEADER04,";
                        break;
                    case EventListItemEnum.StartTime:
                        logContents = "POS_HEADER05,";
                        break;
                    case EventListItemEnum.EndTime:
                        logContents = "POS_HEADER06,";
                        break;
                    case EventListItemEnum.TenderType:
                        logContents = "POS_HEADER07,";
                        break;
                    case EventListItemEnum.TransactionType:
                        logContents = "POS_HEADER08,";
                        break;
                    case EventListItemEnum.TransactionAmount:
                        logContents = "POS_HEADER09,";
                        break;
                    case EventListItemEnum.VoidAmount:
                        logContents = "POS_HEADER10,";
                        break;
                    case EventListItemEnum.RefundAmount:
                        logContents = "POS_HEADER11,";
                        break;
                    default:
                        break;
                }
                // A column with no matching case logs only the direction code.
                logContents += isAscending ? "OPE_LOG_POS_SORT_ASCEND" : "OPE_LOG_POS_SORT_DESCEND";
                this.OperationLogWriterLap("POS Server,OPE_LOG_POS_SORT," + logContents, false, false, false, 0);
            }

            // Returns the direction actually applied, which for Note, StartTime and EndTime can
            // differ from e.IsAscending.
            return isAscending;
        }
        #endregion
        #endregion
    }

}
