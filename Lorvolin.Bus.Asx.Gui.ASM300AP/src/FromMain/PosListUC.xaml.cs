/*
 * Drives a POS search-result screen: selecting a result row, filtering the list, the viewer's
 * electronic-zoom menu and wheel zoom, and note editing. When a row is selected, the handler first
 * checks for an unsaved note. It then maps the row's terminal ID to a linked camera and either
 * starts playback a few seconds before the transaction or clears the viewer. After that it loads
 * the receipt text and the user's note for that transaction. The handlers share
 * `_selectSearchResultItem` (the row on screen), `_memoSpaceCopy` (the note as loaded) and `_uc2`
 * (the image area). Zoom moves one step at a time between x1, x2, x4 and x8 from both the context
 * menu and the mouse wheel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Drawing.Printing;

using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;


using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;



using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary;
using TraceSearch = Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl.SearchConditionControl.SearchData;
using POSResultData = Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl.EventListControl.EventListData;
using POSResultSearch = Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl.EventListControl.EventListSearchResult;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /*
     *======================================================================
     *                      POS管理コントロール
     *======================================================================
     *  UC構造概略
     * 
     *  共通部：コントローラー
     *                      ボタン共通部
     *  左側：　検索部       検索ボタン
     *                      印刷ボタン
     *          カメラリスト　 TreeViewコントロール, ListViewコントロール
     *  右側： 上部：　ビューワー
     *          下部：　検索部の検索結果リスト（）
     *====================================================================
     */

    /// <summary>
    /// PosListControl.xaml の相互作用ロジック
    /// ListControl.xaml は　ライブ映像のコントロールと、再生映像のコントロールとして使用します。
    /// </summary>
    public partial class PosListControl : System.Windows.Controls.UserControl, IDisposable, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region EventListener
        /// <summary>
        /// ビューワーの表示切替ツル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventListItemSelectedChange(object sender, EventListControlItemEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.EventListItemSelectedChange()");
            // Re-selecting the row already on screen still resets the viewer buttons below. It
            // returns before the receipt and note are fetched again, so any note text being edited
            // is not overwritten.
            bool isSameItem = false;
            // This is a reference comparison of the list's data objects, so only the very same row
            // object counts as the same item.
            if( _selectSearchResultItem == e.EventListData )
            {// 選択されたものが現在表示されているものだった時、処理しない
                isSameItem = true;
            }
            else if (CheckNoteUnsaved() == false)
            {   // NOTE登録なしに切り替える場合、選択アイテム復活
                // The handler is detached while the old row is restored. Otherwise, if setting
                // SelectedItem raises the selection event, this method would run again for the row
                // being put back. Delegates compare by target and method, so removing a new
                // delegate instance detaches the existing subscription.
                this.EventList.ControlListItemSelectedEvent -= new EventListControlItemEventHandler(EventListItemSelectedChange);
                this.EventList.SelectedItem = _selectSearchResultItem;        //元に戻す
                // Re-attaching here is required; if this line is skipped, later selections in the
                // list no longer reach this handler.
                this.EventList.ControlListItemSelectedEvent += new EventListControlItemEventHandler(EventListItemSelectedChange);
                return;
            }

            // The new row is stored before the try block. Each later step casts its Tag to
            // POSSearchResultModel, and a Tag of any other type throws and is logged by the outer
            // catch.
            _selectSearchResultItem = e.EventListData;

            try
            {
                // A fresh ImageInfo is built for every selection, so no camera details carry over
                // from the previous row.
                ImageAreaUC2.ImageInfo info = new ImageAreaUC2.ImageInfo();                     // 再設定

                int terminalId;
                // TerminalID is a string parsed with NumberStyles.Any and the invariant culture.
                // For example, "0012" gives 12, while a non-numeric value fails, leaves isTrmNum
                // false and takes the not-linked branch. Short-circuit order matters in the test
                // below: ContainsKey is evaluated before the dictionary indexer is used, and a
                // CameraID of -1 is excluded. The camera must also be in the user's enabled
                // cameras, and the POSSearchMonitor_PlayEnable constant must be nonzero.
                bool isTrmNum = int.TryParse(((POSSearchResultModel)(_selectSearchResultItem.Tag)).TerminalID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out terminalId);

                // カメラ連動設定してかつ、権限に入っている場合、ライブ映像表示
                if (isTrmNum && _posLinkCam.ContainsKey(terminalId)
                        &&  _posLinkCam[terminalId].CameraID != -1         
                        && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, _posLinkCam[terminalId].CameraID) 
                        && ConstantManager.Instance.GetAsInt("POSSearchMonitor_PlayEnable") != 0    )
                {
                    POSLinkageCameraModel cam = _posLinkCam[terminalId];

                    info.type = "NW";

                    // The equipment ID is derived from the camera ID first, and name, type and
                    // icon type are then looked up by that equipment ID, so this line must stay
                    // ahead of them.
                    info.equipmentID = GetEquipmentID(cam.CameraID);
                    info.equipmentName = GetEquipmentName(info.equipmentID);
                    info.equipmentType = GetEquipmentType(info.equipmentID);

                    info.iconType = EquipmentManager.Instance.GetInfo(info.equipmentID, "IconType");
                    info.cameraID = cam.CameraID;
                    info.cameraName = GetCameraName(cam.CameraID);
                    info.cameraCH = GetCameraCh(cam.CameraID);
                    info.getTarget = 1;      // 現在、Collectorからの取得のみ

                    // Modify 1010MCCArrange 参照元変更、Preplaytime時間分戻して再生開始する
                    int intPrePlayTime = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("POSSearchPrePlayTime");
                    Lorvolin.Bus.Asx.FW.DateLib.AsDateTime srStartTime = ((POSSearchResultModel)(_selectSearchResultItem.Tag)).StartTime;
                    // The playback start is shifted back by POSSearchPrePlayTime seconds, keeping
                    // the start time's time zone and summertime flag. For example, with a value of
                    // 10 and a GMT start of 12:00:10, playback begins at 12:00:00. A value of 0
                    // starts exactly at the transaction start.
                    Lorvolin.Bus.Asx.FW.DateLib.AsDateTime dtPrePlayTime = new AsDateTime(srStartTime.Gmt.AddSeconds(intPrePlayTime * -1), srStartTime.TimeZone, srStartTime.Summertime);

                    // The transaction's end time is kept in a field shared with other members of
                    // this control, separate from the pre-roll start passed to playback.
                    _endDateTime = ((POSSearchResultModel)(_selectSearchResultItem.Tag)).EndTime;

                    // Playback is requested with the pre-roll start time. The linked camera is
                    // then passed to SetCameraInvisible and the linkage-camera button is enabled,
                    // but only on this branch.
                    SingleStrokePlay(info, dtPrePlayTime);  // play処理
                    SetCameraInvisible(cam.CameraID);
                    this.LinkageCameraButton.IsEnabled = true;

                    // The operation-log key joins store, terminal, transaction and operator IDs
                    // with no separator. For example, "S1", "3", "T9" and "O5" become "S13T9O5".
                    string opelogPoint = ((POSSearchResultModel)(_selectSearchResultItem.Tag)).StoreID + ((POSSearchResultModel)(_selectSearchResultItem.Tag)).TerminalID + ((POSSearchResultModel)(_selectSearchResultItem.Tag)).TransactionID + ((POSSearchResultModel)(_selectSearchResultItem.Tag)).OperatorID;
                    OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_RESULT_PLAY," + opelogPoint, true, true, false, 0);
                }
                else
                {
                    APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.SetSearchResult() This Terminal ID " + ((POSSearchResultModel)(_selectSearchResultItem.Tag)).TerminalID + " was not linkage.");
                    // With no usable linked camera, the viewer is cleared, the play-state icon is
                    // reset with (0, 0) and the linkage-camera button is disabled.
                    _uc2.ClearForPos();
                    SetPlayStateIcon(0, 0);
                    this.LinkageCameraButton.IsEnabled = false;
                }
                // On both branches the Play button is shown and the Pause button is hidden,
                // regardless of whether playback was started.
                this.PlayButton.Visibility = System.Windows.Visibility.Visible;
                this.PauseButton.Visibility = System.Windows.Visibility.Collapsed;
                

                this.CameraTreeHeader.IsEnabled = true;

                // メモ記入可否
                    this.iWindow.SaveButtonEnable = true;

                // 印刷ボタン機能追加
                this.PrintButton.IsEnabled = true;
                // The output button is enabled only while the download form is not open, so
                // selecting a row does not re-enable it during a download.
                if (_isDownlodFormOpen == false)
                {
                    this.OutputButton.IsEnabled = true;         // Modify 2014.11.22
                }

                // 同じアイテムの再選択時は、レシート・NOTEの再取得をしない
                if (isSameItem)
                {
                    APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.EventListItemSelectedChange() Click Item is Same as the previous Item.");
                    return;
                }


                try
                {
                    // Receipt, note and note title are cleared before anything is fetched. If a
                    // query fails or returns nothing, the panes stay blank instead of showing the
                    // previous transaction.
                    iWindow.InfoTextSpace = "";
                    iWindow.InfoMemoSpace = "";
                    // The copy is reset together with the visible note, so the baseline never
                    // belongs to a different transaction than the one displayed.
                    _memoSpaceCopy = "";                         //  NOTEコピーをクリア
                    iWindow.InfoMemoSpaceTitleVisibility = System.Windows.Visibility.Hidden;

                    APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.EventListItemSelectedChange() Receipt Start");
                    // The receipt is looked up by the internal transaction ID carried by the
                    // result row, not by the displayed transaction ID.
                    string receiptInfo = _sqlPos.GetPOSReceiptInfo(((POSSearchResultModel)(_selectSearchResultItem.Tag)).InternalTransactionID);  //検索結果のもつ内部通番で取引を特定する。
                    APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.EventListItemSelectedChange() Receipt End");
                    // SqlExecuted receives the receipt query's result. The note is fetched further
                    // down only if that result is Success.
                    SqlExecuted(_sqlPos.Result);
                    // A null or empty receipt leaves the receipt pane blank, as cleared above.
                    if (!string.IsNullOrEmpty(receiptInfo))
                    {
                        // Receipts longer than 820000 characters are cut to their first 820000.
                        // For example, a 1,000,000-character receipt keeps characters 0 to 819999.
                        receiptInfo = receiptInfo.Substring(0, receiptInfo.Length > 820000 ? 820000 : receiptInfo.Length);
                        // CRLF is replaced before a lone CR. In the reverse order, each "\r\n"
                        // would become "\n\n" and every line break would double.
                        receiptInfo = receiptInfo.Replace("\r\n", "\n");
                        receiptInfo = receiptInfo.Replace("\r", "\n");
                        string[] split = receiptInfo.Split('\n');
                        receiptInfo = "";
                        int lines = 0;                                                      // Modify 2015.05.01 商談サーバで落ちる、取りあえず1万行でBreak

                        var strb = new StringBuilder();                                     // Modify 2015.05.01
                        // Lines are rejoined with "\n", and each kept line gets a trailing
                        // newline. For example, "a\r\nb" becomes "a\nb\n".
                        foreach (string str in split)
                        {
                            strb.Append(str);
                            lines += 1;
                            // The cap is checked after a line is appended and before its newline.
                            // A receipt of 10000 or more lines therefore keeps exactly 10000 lines
                            // with no trailing "\n", and the rest is dropped.
                            if (lines >= 10000)
                            {
                                APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.EventListItemSelectedChange() Over 10000lines receipt.");
                                break;
                            }
                            strb.Append("\n");                                              // Modify 2015.05.01
                        }
                        receiptInfo = strb.ToString();                                      // Modify 2015.05.01
                        this.iWindow.InfoTextSpace = receiptInfo;
                    }

                    //  NOTE取得
                    if (_sqlPos.Result == SqlPOSInfo.SqlResult.Success)
                    {
                        APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.EventListItemSelectedChange() Notes Start");
                        // Notes are stored per logged-on user and per internal transaction ID, so
                        // each user sees only their own note for a transaction.
                        this.iWindow.InfoMemoSpace = _sqlPos.GetPOSMemoInfo(PermissionController.Instance.LogOnUserInfo.UserId, ((POSSearchResultModel)(_selectSearchResultItem.Tag)).InternalTransactionID);
                        // The copy is taken right after loading, so the loaded text becomes the
                        // baseline for this transaction's note.
                        _memoSpaceCopy = this.iWindow.InfoMemoSpace;            // NOTE取り込み　Start→Startのみで比較のため、ここでNOTE取得した場合は別イベント

                        APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.EventListItemSelectedChange() Notes End");
                        SqlExecuted(_sqlPos.Result);
                        // Modify 2012.5.23 NOTESが空の場合は、結果絞込のNOTESアイコンと表示を消すように対応
                        if (_sqlPos.Result == SqlPOSInfo.SqlResult.Success)
                        {
                            // The row's header-0 icon is kept in line with the note. An empty note
                            // removes the icon, its title and its visibility if an icon was set. A
                            // non-empty note adds them only when no icon is set yet, so an
                            // existing icon is left alone.
                            if (string.IsNullOrEmpty(this.iWindow.InfoMemoSpace))
                            {
                                if (e.EventListData.Header00Icon != null)
                                {
                                    e.EventListData.Header00Icon = null;
                                    e.EventListData.Header00ContextName = "";
                                    e.EventListData.Header00Visible = Visibility.Collapsed;
                                }
                            }
                            else if (e.EventListData.Header00Icon == null)
                            {
                                e.EventListData.Header00Icon = NOTES;              //  NOTES画像
                                // Memo項目のTITLEを使用　Add 2012.8.3 ※Memo項目が表示にならない運用もあるか？？
                                e.EventListData.Header00ContextName = this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(0) ? this._srHeaderInfoMng.SrHeaderInfoDic[0].HeaderTitle : "";
                                e.EventListData.Header00Visible = Visibility.Visible;
                            }
                        }
                        // The note title is hidden again after loading, so a freshly loaded note
                        // starts in the same hidden-title state as a cleared one.
                        this.iWindow.InfoMemoSpaceTitleVisibility = System.Windows.Visibility.Hidden;
                    }


                }
                catch (Exception ex)
                {
                    // This inner catch covers only the receipt and note fetch. The viewer and
                    // button changes made above stay in effect when it fires.
                    APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.EventListItemSelectedChange() Error = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                }
            }
            catch (Exception e1)
            {
                // The outer catch covers the playback and viewer setup, including a Tag cast
                // failure. When it fires, the receipt and note are not fetched.
                APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.EventListItemSelectedChange : Message = " + e1.Message +
                                                "StackTrace = " + e1.StackTrace);
            }
        }

        /// <summary>
        /// ビューワーを一旦停止させる、Header絞込・戻るいずれでも
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewFilterList(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.PreviewFilterList()");
            // 一時停止
            if (CheckNoteUnsaved() == false)
            {   // NOTE登録なしに切替の場合、処理をキャンセル・ビューワーのみ再開
                // Marking the event handled cancels this filter or back step when CheckNoteUnsaved
                // returns false. The viewer is not stopped in that case.
                e.Handled = true;
                return;
            }
            // Playback is stopped before the list is filtered or restored, so the viewer does not
            // keep playing a row that may no longer be listed.
            StopImageArea();        // ビューワー一時停止
        }

        /// <summary>
        /// 表示する検索結果の切替を行うTool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilteredList(object sender, EventListControlFilterEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.FilteredList() Column = " + e.FilterColumn);

            // 絞込処理
            string logText = "";
            string logOpe = "";
            // Columns 0 to 11 each map to a header title from the header dictionary, or "" if that
            // key is missing. Column 0 passes only the title to POS_FILTERING, while columns 1 to
            // 11 pass title + ":" + FilterName. For example, column 3 with title "Store" and
            // filter "S1" formats with "Store:S1" and sets logOpe to "POS_HEADER03,". Any other
            // column leaves both strings empty.
            switch (e.FilterColumn)
            {
                case 0: // Headerの0
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(0) ? this._srHeaderInfoMng.SrHeaderInfoDic[0].HeaderTitle : "");
                    logOpe = "POS_HEADER00,";
                    break;
                case 1: // Headerの1
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(1) ? this._srHeaderInfoMng.SrHeaderInfoDic[1].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER01,";
                    break;
                case 2: // Headerの2
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(2) ? this._srHeaderInfoMng.SrHeaderInfoDic[2].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER02,";
                    break;
                case 3: // Headerの3
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(3) ? this._srHeaderInfoMng.SrHeaderInfoDic[3].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER03,";
                    break;
                case 4: // Headerの4
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(4) ? this._srHeaderInfoMng.SrHeaderInfoDic[4].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER04,";
                    break;
                case 5: // Headerの5
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(5) ? this._srHeaderInfoMng.SrHeaderInfoDic[5].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER05,";
                    break;
                case 6: // Headerの6
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(6) ? this._srHeaderInfoMng.SrHeaderInfoDic[6].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER06,";
                    break;
                case 7: // Headerの7
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(7) ? this._srHeaderInfoMng.SrHeaderInfoDic[7].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER07,";
                    break;
                case 8: // Headerの8
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(8) ? this._srHeaderInfoMng.SrHeaderInfoDic[8].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER08,";
                    break;
                case 9: // Headerの9
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(9) ? this._srHeaderInfoMng.SrHeaderInfoDic[9].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER09,";
                    break;
                case 10: // Headerの10
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(10) ? this._srHeaderInfoMng.SrHeaderInfoDic[10].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER10,";
                    break;
                case 11: // Headerの11
                    logText = string.Format(Properties.MainAPResource.POS_FILTERING, (this._srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(11) ? this._srHeaderInfoMng.SrHeaderInfoDic[11].HeaderTitle : "") + ":" + e.FilterName);
                    logOpe = "POS_HEADER11,";
                    break;
                default:
                    break;
            }

            // A null FilterName means the filter was cleared. Otherwise the name is appended to
            // the operation key even for column 0; for example, "POS_HEADER03," becomes
            // "POS_HEADER03,S1".
            if (e.FilterName != null)
            {
                AddFilterName(logText);
                logOpe += e.FilterName;
                OperationLogWriterLap("POS Server,OPE_LOG_POS_RESULT_FILTER," + logOpe, false, false, false, 0);
            }
            else
            {
                ClearFilterName();
                OperationLogWriterLap("POS Server,OPE_LOG_POS_RESULT_FILTER_CLEAR", false, false, false, 0);
            }
        }

        #region Original CommandEvents

        /// <summary>
        /// 右クリックメニュー表示前にカメラが接続状態かを判定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnImageArea_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.cmnImageArea_Opening()");
            // The check asks whether the selected viewer pane currently has an image. The zoom
            // submenu is enabled only when it does.
            bool b = _uc2.JudgeAcquireImage(_uc2.SelectPositon);

            ImageAreaUC2.ElectronicZoomType ez = _uc2.SelectAreaElectronicZoom;
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.cmnImageArea_Opening() Electric Zoom = " + ez.ToString() + ", JudgeImgae = " + b);
            _cmnElZoom.Enabled = b;

            // The check marks mirror the selected pane's current zoom, with exactly one item
            // checked. For None, or any value not listed, the previous check marks are left as
            // they were.
            switch (ez)
            {
                case ImageAreaUC2.ElectronicZoomType.x1:
                    _cmnElZoom1.Checked = true;
                    _cmnElZoom2.Checked = false;
                    _cmnElZoom4.Checked = false;
                    _cmnElZoom8.Checked = false;
                    break;
                case ImageAreaUC2.ElectronicZoomType.x2:
                    _cmnElZoom1.Checked = false;
                    _cmnElZoom2.Checked = true;
                    _cmnElZoom4.Checked = false;
                    _cmnElZoom8.Checked = false;
                    break;
                case ImageAreaUC2.ElectronicZoomType.x4:
                    _cmnElZoom1.Checked = false;
                    _cmnElZoom2.Checked = false;
                    _cmnElZoom4.Checked = true;
                    _cmnElZoom8.Checked = false;
                    break;
                case ImageAreaUC2.ElectronicZoomType.x8:
                    _cmnElZoom1.Checked = false;
                    _cmnElZoom2.Checked = false;
                    _cmnElZoom4.Checked = false;
                    _cmnElZoom8.Checked = true;
                    break;
            }

        }

        /// <summary>
        /// 電子ズームメニュー押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnElectronicZoom_Click(object sender, EventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.cmnElectronicZoom_Click()");
            // Only ToolStripMenuItem senders are handled. Any other sender is logged as an error
            // and nothing changes.
            ToolStripMenuItem mnu = sender as ToolStripMenuItem;
            if (mnu != null)
            {
                // Each branch writes its operation log, applies the zoom to the selected pane and
                // then makes the clicked item the only checked one. The branches are matched by
                // comparing the sender with the four zoom menu items.
                if (mnu.Equals(_cmnElZoom1))
                {
                    OperationLogWriterLap("OPE_LOG_ZOOM_1", true, true, false, 0);
                    _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x1);
                    _cmnElZoom1.Checked = true;
                    _cmnElZoom2.Checked = false;
                    _cmnElZoom4.Checked = false;
                    _cmnElZoom8.Checked = false;
                }
                else if (mnu.Equals(_cmnElZoom2))
                {
                    OperationLogWriterLap("OPE_LOG_ZOOM_2", true, true, false, 0);
                    _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x2);
                    _cmnElZoom1.Checked = false;
                    _cmnElZoom2.Checked = true;
                    _cmnElZoom4.Checked = false;
                    _cmnElZoom8.Checked = false;
                }
                else if (mnu.Equals(_cmnElZoom4))
                {
                    OperationLogWriterLap("OPE_LOG_ZOOM_4", true, true, false, 0);
                    _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x4);
                    _cmnElZoom1.Checked = false;
                    _cmnElZoom2.Checked = false;
                    _cmnElZoom4.Checked = true;
                    _cmnElZoom8.Checked = false;
                }
                else if (mnu.Equals(_cmnElZoom8))
                {
                    OperationLogWriterLap("OPE_LOG_ZOOM_8", true, true, false, 0);
                    _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x8);
                    _cmnElZoom1.Checked = false;
                    _cmnElZoom2.Checked = false;
                    _cmnElZoom4.Checked = false;
                    _cmnElZoom8.Checked = true;
                }
            }
            else
            {
                APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.cmnElectronicZoom_Click() Sender "+(sender != null ? sender.ToString() : null)+" is unknown type");
            }
        }

        /// <summary>
        /// ホイール回転時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Area_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.Area_MouseWheel() Delta = " + e.Delta);

            // Point型(画面の絶対座標)を返す
            System.Drawing.Point p = System.Windows.Forms.Cursor.Position;
            // Point型(スクリーン座標)をクライアント座標(画像表示領域からの相対位置)に変換する
            System.Drawing.Point pos = _uc2.PointToClient(p);

            // A 2-pixel border is ignored. For example, with an area 640 wide, X values from 2 to
            // 638 are accepted, while 1 and 639 return without zooming.
            if (pos.X < 2 || _uc2.Width - 2 < pos.X || pos.Y < 2 || _uc2.Height - 2 < pos.Y)      // X+2 分ズーム対象外とする
            {
                APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.Area_MouseWheel() Mouse　Position = " + pos + ", Image Area = " + _uc2.Width + "x" + _uc2.Height);
                return;
            }

            // The wheel zooms only when the selected pane currently has an image, the same
            // condition the context menu uses.
            if (_uc2.JudgeAcquireImage(_uc2.SelectPositon))
            {
                // A positive delta zooms in one step (x1→x2→x4→x8) and stops at x8. A pane with
                // zoom None is never changed.
                if (e.Delta > 0)
                {
                    switch (_uc2.SelectAreaElectronicZoom)
                    {
                        case ImageAreaUC2.ElectronicZoomType.None:
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x1:
                            OperationLogWriterLap("OPE_LOG_ZOOM_2", true, true, false, 0);
                            _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x2);
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x2:
                            OperationLogWriterLap("OPE_LOG_ZOOM_4", true, true, false, 0);
                            _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x4);
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x4:
                            OperationLogWriterLap("OPE_LOG_ZOOM_8", true, true, false, 0);
                            _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x8);
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x8:
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // A zero or negative delta zooms out one step (x8→x4→x2→x1) and stops at x1.
                    // For example, one wheel-down at x4 gives x2.
                    switch (_uc2.SelectAreaElectronicZoom)
                    {
                        case ImageAreaUC2.ElectronicZoomType.None:
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x1:
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x2:
                            OperationLogWriterLap("OPE_LOG_ZOOM_1", true, true, false, 0);
                            _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x1);
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x4:
                            OperationLogWriterLap("OPE_LOG_ZOOM_2", true, true, false, 0);
                            _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x2);
                            break;
                        case ImageAreaUC2.ElectronicZoomType.x8:
                            OperationLogWriterLap("OPE_LOG_ZOOM_4", true, true, false, 0);
                            _uc2.OperatesCameraElectronicZoom(_uc2.SelectPositon, ImageAreaUC2.ElectronicZoomType.x4);
                            break;
                    }
                }
            }

        }


        /// <summary>
        /// メモ入力の変化かを判断（入力タイムスタンプ用）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MemoSpace_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.MemoSpace_TextChanged()");
            // Any change to the note text shows the note title. The selection handler hides it
            // again after it loads a note.
            this.iWindow.InfoMemoSpaceTitleVisibility = System.Windows.Visibility.Visible;
        }

        #endregion

        #endregion
    }

}
