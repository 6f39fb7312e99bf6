/*
 * Drives the POS transaction search panel of a WPF user control. It builds the fixed list of 37
 * default search conditions and releases the control's disposable members. It also sizes the event
 * list to the space left over and switches the left side between the search-condition panel and
 * the equipment tree. Saved search conditions can be selected, opened by double-click, and
 * reordered by drag and drop. A new order is written back through `_sqlPos`, the list is rebuilt,
 * and the moved entry is selected again by its internal ID. The methods share layout state
 * (`_maxHeight`, `_rate`), the image area `_uc2`, the selected search result and the
 * terminal-to-camera link map.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Diagnostics;
using Microsoft.Win32;
using System.Timers;
using POS = Lorvolin.Bus.Asx.Logic.Equipments.POS;
using System.Runtime.InteropServices;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// PosListControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PosListControl : UserControl, IDisposable
    {
        #region 取引条件リストへの追加

        /// <summary>
        /// 取引条件リストへの追加
        /// </summary>
        /// <returns>Listを返す</returns>
        private List<SearchConditionComboBoxItem> MakeDefaultSearchConditionList()
        {
            // 初期値を作る
            List<SearchConditionComboBoxItem> defaultList = new List<SearchConditionComboBoxItem>();
            // The loop runs from 0 to 36 inclusive, giving 37 items whose ID equals their position
            // in the returned list. Every value of i has a matching case below, so no null is
            // added. Widening the loop without adding a case would add null entries.
            for (int i = 0; i <= 36; i++)
            {
                // Reset on every pass so an item from the previous iteration can never be added
                // twice.
                SearchConditionComboBoxItem sccb = null;
                switch (i)
                {
                    case 0: // すべて
                        // Each item takes the loop index as its ID, a key string and an English
                        // label.
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_ALL_TRANSACTIONS", "All Transactions");
                        break;
                    case 1: // Transaction Amounts
                        // Case 1 covers the amount of the whole transaction, while case 11 covers
                        // the amount of a single product line.
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_ALL_AMOUNT", "Total Transaction Amount");
                        break;
                    case 2: // Product Code
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_PRODUCT_CODE", "Product Code");
                        break;
                    case 3: // Product Description
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION", "Product Description");
                        break;
                    case 4: // Operator ID
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_OPERATOR_ID", "Operator ID");
                        break;
                    case 5: // Operator Name
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_OPERATOR_NAME", "Operator Name");
                        break;
                    case 6: // Terminal
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_TERMINAL", "Terminal");
                        break;
                    case 7: // Transaction ID
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_TRANSACTION_ID", "Transaction ID");
                        break;
                    case 8: // Customer ID
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_CUSTOMER_ID", "Customer ID");
                        break;
                    case 9: // Department Name
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_DEPARTMENT_NAME", "Department Name");
                        break;
                    case 10: // Department ID
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_DEPARTMENT_ID", "Department ID");
                        break;
                    case 11: // Amounts
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_AMOUNT", "Individual Product Amount");
                        break;
                    case 12: // Tender Types
                        // Case 12 is the generic tender-type condition, and cases 14 to 20 each
                        // name one specific tender kind.
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_TENDER_TYPE", "Tender Type");
                        break;
                    case 13: // Transaction Type
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_TRANSACTION_TYPE", "Transaction Type");
                        break;
                    case 14: // Cash
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_CASH", "Cash");
                        break;
                    case 15: // Credit Cards
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_CREDIT_CARD", "Credit Card");
                        break;
                    case 16: // Cheque
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_CHEQUE", "Cheque");
                        break;
                    case 17: // EFTPOS
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_EFTPOS", "EFTPOS");
                        break;
                    case 18: // Gift Cards
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_GIFT_CARD", "Gift Card");
                        break;
                    case 19: // Income Support (winz)
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_INCOME_SUPPORT", "Income Support(winz)");
                        break;
                    case 20: // Club Cards
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_CLUB_CARD", "Club Card");
                        break;
                    case 21: // Suspends
                        // Cases 21 to 33 select transactions by kind or by event, such as
                        // suspends, voids, refunds and operator sign on or sign off, rather than
                        // by a field value.
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_SUSPEND", "Suspended Transactions");
                        break;
                    case 22: // Price Inquiries
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_PRICE_INQUIRY", "Price Inquiries");
                        break;
                    case 23: // Voids
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_VOID", "Voids");
                        break;
                    case 24: // Staff Purchases
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_STAFF_PURCHASE", "Staff Purchases");
                        break;
                    case 25: // Training Transactions
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_TRAINING", "Training Transactions");
                        break;
                    case 26: // Refunds
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_REFUND", "Refunds");
                        break;
                    case 27: // Operator sign on
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_SIGN_ON", "Operator sign on");
                        break;
                    case 28: // Operator sign off
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_SIGN_OFF", "Operator sign off");
                        break;
                    case 29: // Canceled Orders
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_CANCELED_ORDER", "Canceled Orders");
                        break;
                    case 30: // Purchases
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_PURCHASE", "Purchases");
                        break;
                    case 31: // Cash Out
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_CASH_OUT", "Transactions with Cash Out");
                        break;
                    case 32: // Age Restricted Purchases
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_AGE_RESTRICTION", "Age Restricted Purchases");
                        break;
                    case 33: // Notes
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_NOTE", "Notes");
                        break;
                    case 34: // Void Amount
                        // Cases 34 and 35 search by amount within voids and refunds, separate from
                        // the plain Voids (23) and Refunds (26) conditions.
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_VOID_AMOUNT", "Void Amount");
                        break;
                    case 35: // Refund Amount
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_REFUND_AMOUNT", "Refund Amount");
                        break;
                    case 36: // Receipt Data Text
                        sccb = new SearchConditionComboBoxItem(i, "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT", "Receipt Data Text");
                        break;
                }
                defaultList.Add(sccb);
            }
            // The result is ordered by ID from 0 to 36.
            return defaultList;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Public dispose runs the shared release logic with disposing set to true. It then
        /// suppresses finalization so the destructor does not run the same steps a second time, and
        /// logs the call.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.Dispose()");
        }


        /// <summary>
        /// The finalizer runs the same release logic with disposing set to false.
        /// </summary>
        ~PosListControl()
        {
            Dispose(false);
        }

        #region Dispose内部処理
        /// <summary>
        /// The disposing flag is only written to the log; the same fields are released whichever
        /// way this method is reached.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.Dispose() disposing = " + disposing);
            // Each member is disposed and then set to null, so a repeated call finds null and
            // skips it.
            if (_sqlPos != null)
            {
                _sqlPos.Dispose();
                _sqlPos = null;
            }
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            // `_uc2` is the image area whose play state and selected camera are read in
            // `SearchTitle_Click`.
            if(_uc2!=null)
            {
                _uc2.Dispose();
                _uc2 = null;
            }

            //右クリックのコンテキストメニュー
            if (_cmnImageArea != null)
            {
                // The right-click context menus for the image area and its zoom levels are
                // released one by one with the same dispose-then-null pattern.
                _cmnImageArea.Dispose();
                _cmnImageArea = null;
            }
            if (_cmnElZoom != null)
            {
                _cmnElZoom.Dispose();
                _cmnElZoom = null;
            }
            if (_cmnElZoom1 != null)
            {
                _cmnElZoom1.Dispose();
                _cmnElZoom1 = null;
            }
            if (_cmnElZoom2 != null)
            {
                _cmnElZoom2.Dispose();
                _cmnElZoom2 = null;
            }
            if (_cmnElZoom4 != null)
            {
                _cmnElZoom4.Dispose();
                _cmnElZoom4 = null;
            }
            if (_cmnElZoom8 != null)
            {
                _cmnElZoom8.Dispose();
                _cmnElZoom8 = null;
            }
        } 
        #endregion
        #endregion

        #region サイズ・表示状態変更

        /// <summary>
        /// Load時の処理
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.UserControl_Loaded()");
            // Called with a null sender so the search panel is shown at load time without writing
            // an operation log entry (see the sender check at the end of `SearchTitle_Click`).
            SearchTitle_Click(null, null);

            // The height left for the event list is the control's height minus the separator, the
            // play control panel and the logo panel. For example, 900 - (10 + 60 + 30) = 800.
            _maxHeight = this.ActualHeight - (SeparateGrid.ActualHeight + PlayControlPanel.ActualHeight + LogoPanel.ActualHeight);

        }

        /// <summary>
        /// v5.5対応再生画面サイズ変更対応
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.UserControl_SizeChanged()");
            // Recomputed on every resize, because the panel heights it subtracts can change along
            // with the control.
            _maxHeight = this.ActualHeight - (SeparateGrid.ActualHeight + PlayControlPanel.ActualHeight + LogoPanel.ActualHeight);
            if (EventList.ActualHeight > _maxHeight)
            {
                EventList.Height = _maxHeight;
            }
            // The final height is the available space scaled by `_rate`. For example, with
            // `_maxHeight` 800 and `_rate` 0.5 the list becomes 400 high. This assignment replaces
            // the clamp made just above.
            EventList.Height = _maxHeight * _rate;
        }

        /// <summary>
        /// アクティブ状態が変更されたときの処理
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.UserControl_IsVisibleChanged()");
            // Reads the control's own Visibility rather than the event arguments, and
            // reinitializes the date-time control each time the control is visible.
            if (this.Visibility == Visibility.Visible)
            {
                dTime.DateTimeInitialize();
            }
        }
        #endregion

        #region 検索画面

        #region 検索ウィンドウの表示イベント
        private void SearchDisplay_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchDisplay_Click()");
            // Toggles the search grid between shown and hidden and logs the matching maximize or
            // minimize operation.
            if (SearchVisibleModeGrid.Visibility != Visibility.Visible)
            {
                SetSearchGridVisible(true);
                OperationLogWriterLap("POS Server,OPE_LOG_POS_MENU_PANEL_MAXIMIZE");
            }
            else
            {
                SetSearchGridVisible(false);
                OperationLogWriterLap("POS Server,OPE_LOG_POS_MENU_PANEL_MINIMIZE");
            }
            // The resize handler uses neither argument, so calling it with nulls recalculates the
            // event list height for the new layout.
            UserControl_SizeChanged(null, null);
        }
        #endregion

        #region 取引条件の表示サイズ変更時の処理
        private void SearchConditionGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchConditionGrid_SizeChanged()");
            // `ResumeLayout` is only called once the image area exists.
            if (_uc2 != null)
                _uc2.ResumeLayout();
        }
        #endregion

        #region 取引条件の表示トグルボタンのクリックイベント
        private void SearchTitle_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchTitle_MouseLeftButtonDown()");
            // Gives the search side the star-sized rows and collapses the equipment tree row to
            // zero height. The search header is then disabled so the panel that is already open
            // cannot be clicked again.
            SearchParentGrid.Height = SIZE_STAR;
            EqParentGrid.Height = SIZE_AUTO;
            dTime.SetDateTimeControlVisible(true);
            SearchConditionGrid.Height = SIZE_STAR;
            EquipmentTreeGrid.Height = new GridLength(0);
            SearchPanelHeader.IsEnabled = false;
            if (_selectSearchResultItem != null)
                CameraTreeHeader.IsEnabled = true;
            // Every top-level equipment node is collapsed and any selected node is deselected, so
            // the tree starts closed the next time it is shown.
            foreach (EquipmentTreeNode node in EqTreeView.Items)
            {
                node.IsExpanded = false;
            }
            if (EqTreeView.SelectedItem as EquipmentTreeNode != null)
                (EqTreeView.SelectedItem as EquipmentTreeNode).IsSelected = false;
            SearchGrid.IsEnabled = true;
            EqTreeGrid.IsEnabled = false;
            // 再生と連動が有効
            int tId;
            // Only applies while playback is running and a selected result's terminal ID parses as
            // an integer with a linked camera other than -1. That camera must also differ from the
            // one currently shown. For example, terminal "12" linked to camera 5 while camera 3 is
            // displayed triggers the linkage button and then pauses playback.
            if (_uc2.PlayState != ImageAreaUC2.PlayStateType.Stop && _selectSearchResultItem != null
                && _posLinkCam != null && Int32.TryParse(((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID, NumberStyles.Any, CultureInfo.InvariantCulture, out tId)
                && _posLinkCam.ContainsKey(tId) && _posLinkCam[tId].CameraID != (-1) && _uc2.SelectAreaInfo.cameraID != _posLinkCam[tId].CameraID)
            {
                // 表示カメラが連動対象でない
                LinkageCameraButton_Click(null, null);
                _uc2.Pause();
            }
            // A null sender means an internal call such as the one from `Loaded`, so only a real
            // user click is written to the operation log.
            if (sender != null)
                OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_PANEL_DISP", false, false, false, 2);
        }

        /// <summary>
        /// カメラツリーリストの表示クリックイベント
        /// </summary>
        private void CameraListTitle_Click(object sender, RoutedEventArgs e)
        {
            // The camera tree panel opens only when a search result is selected in the event list;
            // otherwise the click does nothing. It mirrors the layout switch in
            // `SearchTitle_Click` with the roles reversed.
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.CameraListTitle_MouseLeftButtonDown()");
            // 検索結果が選択されている場合
            if (EventList.SelectedItem != null)
            {
                SearchParentGrid.Height = SIZE_AUTO;
                EqParentGrid.Height = SIZE_STAR;
                dTime.SetDateTimeControlVisible(false);
                SearchConditionGrid.Height = new GridLength(0);
                EquipmentTreeGrid.Height = SIZE_STAR;
                SearchPanelHeader.IsEnabled = true;
                CameraTreeHeader.IsEnabled = false;
                SearchGrid.IsEnabled = false;
                EqTreeGrid.IsEnabled = true;
                OperationLogWriterLap("POS Server,OPE_LOG_POS_CAMERA_PANEL_DISP");
            }
        }
        #endregion
        #endregion

        #region 取引条件

        #region 取引条件リストの選択状態変更時

        /// <summary>
        /// 存在しない条件が選択されたら、ADD状態にする。
        /// </summary>
        private void SearchConditionList_SelectionChanged(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchConditionList_SelectionChanged()");
            // The selected entry's Tag is expected to be a `POSSearchConditionModel`; its title
            // and condition items fill the editing area.
            SearchConditionListBoxItem selectedItem = SearchConditionList.SelectedItem as SearchConditionListBoxItem;
            if (selectedItem != null)
            {
                SearchConditionName.Text = ((POSSearchConditionModel)selectedItem.Tag).Title;
                SearchConditionItemList.SetSearchConditionItems(GetSearchConditionItems((POSSearchConditionModel)selectedItem.Tag));
                // Update and Delete stay usable only while an entry is selected; clearing the
                // selection disables both.
                UpdateButton.IsEnabled = true;
                DeleteButton.IsEnabled = true;
                OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_CONDITION_SELECTED," + selectedItem.Title);
            }
            else
            {
                UpdateButton.IsEnabled = false;
                DeleteButton.IsEnabled = false;
            }
        }
        #endregion

        #region 取引条件リストのカーソルキー移動時
        /// <summary>
        /// 上キー、下キーを無効に
        /// </summary>
        private void SearchConditionList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchConditionList_PreviewKeyDown()");
            // The sender is the `ListBoxItem` that received the key, and its DataContext is the
            // list entry.
            SearchConditionListBoxItem selectedItem = (SearchConditionListBoxItem)(sender as ListBoxItem).DataContext;
            int currentIndex = SearchConditionList.Items.IndexOf(selectedItem);
            // Blocks Up on the first entry, Down on the last, and Left and Right everywhere. For
            // example, with 5 entries, Down on index 4 is handled and nothing moves.
            if ((currentIndex <= 0 && e.Key == Key.Up)
                || (e.Key == Key.Down && SearchConditionList.Items.Count - 1 <= currentIndex)
                || (e.Key == Key.Left || e.Key == Key.Right))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region 取引条件リストのマウス状態変更時
        /// <summary>
        /// ドラック開始の処理、およびダブルクリックした場合の処理
        /// </summary>
        private void SearchConditionList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchConditionList_PreviewMouseDown()");
            //左ボタンが押されていない時は何もしない
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                // Marking non-left presses as handled stops them from selecting or dragging an
                // entry.
                e.Handled = true;
                return;
            }
            ListBoxItem item = sender as ListBoxItem;
            //ListBoxItemを選択されている状態にする
            item.IsSelected = true;
            if (item.IsSelected == true)
            {
                SearchConditionListBoxItem clickItem = (SearchConditionListBoxItem)item.DataContext;
                SearchConditionName.Text = ((POSSearchConditionModel)clickItem.Tag).Title;
                SearchConditionItemList.SetSearchConditionItems(GetSearchConditionItems((POSSearchConditionModel)clickItem.Tag));
                int internalSearchConditionID = ((POSSearchConditionModel)clickItem.Tag).InternalSearchConditionID;


                // A single click starts a move drag with the `ListBoxItem` itself as the data.
                // WPF's `DoDragDrop` returns only after the drop or cancel, so the code after it
                // runs once the drag is over.
                if (e.ClickCount == 1) // ドラック開始
                {
                    //クリックされたリストボックスアイテムをデータとして、DragDrop処理を開始する
                    DragDrop.DoDragDrop(item, item, DragDropEffects.Move);
                    // Clears the insertion marks that `DragOver` left on the borders.
                    foreach (SearchConditionListBoxItem i in SearchConditionList.ItemsSource)
                    {
                        i.TopBorderBrush = new SolidColorBrush(Colors.Transparent);
                        i.BottomBorderBrush = new SolidColorBrush(Colors.Transparent);
                    }

                    // 選択アイテムを再選択する。
                    foreach (SearchConditionListBoxItem sclbi in SearchConditionList.ItemsSource)
                    {
                        // Matches on `InternalSearchConditionID` rather than object reference, so
                        // the entry is found even after `Drop` has rebuilt the list.
                        POSSearchConditionModel posSearchConditionModel = sclbi.Tag as POSSearchConditionModel;
                        if (posSearchConditionModel != null && internalSearchConditionID == posSearchConditionModel.InternalSearchConditionID)
                        {
                            SearchConditionList.SelectedValue = sclbi;
                            SearchConditionList.ScrollIntoView(item);
                            break;
                        }
                    }
                }
                else if (e.ClickCount == 2) // ダブルクリック
                {
                    // A double click runs the search with the selected condition.
                    SearchButton_Click(null, null);
                }
            }
        }

        #endregion

        #region 取引処理リストボックス内を、項目がドラッグしていた位置にあるときに発生する
        /// <summary>
        /// ドラック中のエフェクト
        /// ドラックしてきたデータが、指定した形式か確認する
        /// </summary>
        private void SearchConditionList_DragOver(object sender, DragEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchConditionList_DragOver()");
            // Only a dragged `ListBoxItem` gets a move effect and an insertion mark; any other
            // data leaves the effect unchanged.
            if (e.Data.GetDataPresent(typeof(ListBoxItem)))
            {
                foreach (SearchConditionListBoxItem i in SearchConditionList.ItemsSource)
                {
                    // All marks are cleared first so only one insertion line is visible at a time.
                    i.TopBorderBrush = new SolidColorBrush(Colors.Transparent);
                    i.BottomBorderBrush = new SolidColorBrush(Colors.Transparent);
                }
                //ドロップ先がListBoxItemであるか調べる
                SolidColorBrush scb = new SolidColorBrush(Color.FromArgb(128, 255, 128, 32));
                // Position is measured within the item under the cursor; the upper half means
                // "insert before" and the lower half means "insert after".
                Point pos = e.GetPosition((ListBoxItem)sender);
                if (pos.Y < ((ListBoxItem)sender).ActualHeight / 2)
                {
                    APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.SearchConditionList_DragOver() Up");
                    // In the upper half the mark is drawn on the bottom border of the previous
                    // entry. For example, hovering over index 3 marks index 2. For index 0 there
                    // is no previous entry, so the first entry's top border is marked instead.
                    // `ItemsSource` must be a `List<SearchConditionListBoxItem>` for these casts.
                    if (0 <= ((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource).IndexOf((SearchConditionListBoxItem)((ListBoxItem)sender).DataContext) - 1)
                    {
                        ((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource)[((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource).IndexOf((SearchConditionListBoxItem)((ListBoxItem)sender).DataContext) - 1].BottomBorderBrush = scb;
                    }
                    else
                    {
                        ((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource)[0].TopBorderBrush = scb;
                    }
                }
                else
                {
                    // In the lower half the target entry's own bottom border shows the insertion
                    // point.
                    APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.SearchConditionList_DragOver() Down");
                    ((SearchConditionListBoxItem)((ListBoxItem)sender).DataContext).BottomBorderBrush = scb;
                }
                //持ってきたデータの形式がListBoxItemだったとき
                e.Effects = DragDropEffects.Move;
            }
        }
        #endregion

        #region データを入れてドロップ処理
        /// <summary>
        /// ドロップ発生時の処理
        /// </summary>
        private void SearchConditionList_Drop(object sender, DragEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFOMATION, "PosListControl.SearchConditionList_Drop()");
            try
            {
                // The dragged item's ID and title are read before the list is changed, for
                // reselecting and logging afterwards.
                ListBoxItem data = (ListBoxItem)e.Data.GetData(typeof(ListBoxItem));
                int internalSearchConditionID = ((POSSearchConditionModel)((SearchConditionListBoxItem)data.DataContext).Tag).InternalSearchConditionID;
                string searchConditionName = ((POSSearchConditionModel)((SearchConditionListBoxItem)data.DataContext).Tag).Title;

                //ドロップ先とドラッグしてきたデータが、異なるか確認する
                if (data.Equals((ListBoxItem)sender) == false)
                {
                    ((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource).Remove((SearchConditionListBoxItem)data.DataContext);
                    // The dragged entry has already been removed, so the target index found below
                    // is its index in the shortened list.
                    SearchConditionList.BeginInit();
                    //ドロップ位置がListBoxItemの上半分であろうか調べる
                    Point pos = e.GetPosition((ListBoxItem)sender);
                    // Example with A B C D, dragging A onto C. Removing A leaves B C D, where C is
                    // at index 1. Dropping on C's upper half inserts at 1, giving B A C D; the
                    // lower half inserts at 2, giving B C A D.
                    if (pos.Y < ((ListBoxItem)sender).ActualHeight / 2)
                    {
                        APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.SearchConditionList_Drop() Up");
                        ((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource).Insert(((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource).IndexOf((SearchConditionListBoxItem)((ListBoxItem)sender).DataContext), (SearchConditionListBoxItem)data.DataContext);
                    }
                    else
                    {
                        APLog.Print("MainAp", APLog.LogLevel.TRACE, "PosListControl.SearchConditionList_Drop() Down");
                        ((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource).Insert(((List<SearchConditionListBoxItem>)SearchConditionList.ItemsSource).IndexOf((SearchConditionListBoxItem)((ListBoxItem)sender).DataContext) + 1, (SearchConditionListBoxItem)data.DataContext);
                    }
                    // `EndInit` closes the `BeginInit` batch opened before the insertion.
                    SearchConditionList.EndInit();

                    // DBの表示順を更新する
                    SortedList<byte, int> posSearchConditionIDList = new SortedList<byte, int>();
                    // Display order starts at 1, giving keys 1 to n in list order. The key is a
                    // byte, so past 255 entries it wraps to 0 and then repeats 1; `SortedList.Add`
                    // throws on the repeated key and the catch below logs it.
                    byte displayOrder = 1; // 表示順
                    foreach (SearchConditionListBoxItem ii in SearchConditionList.ItemsSource)
                    {
                        POSSearchConditionModel posSearchConditionModel = (POSSearchConditionModel)(ii.Tag);
                        posSearchConditionIDList.Add(displayOrder, posSearchConditionModel.InternalSearchConditionID);
                        displayOrder++;
                    }
                    // The complete new order, display position to internal ID, is written in one
                    // call, and the result is handed to `SqlExecuted`.
                    _sqlPos.SetPOSSearchConditionOrderInfo(posSearchConditionIDList);
                    SqlExecuted(_sqlPos.Result);

                    //実行結果によってリストを更新する
                    if (_sqlPos.Result != SqlPOSInfo.SqlResult.Fail)
                    {
                        //リストの再作成
                        SetSearchConditionList();

                        // After the rebuild, the moved entry is found by its internal ID, then
                        // selected and scrolled into view.
                        foreach (SearchConditionListBoxItem i in SearchConditionList.ItemsSource)
                        {
                            POSSearchConditionModel posSearchConditionModel = i.Tag as POSSearchConditionModel;
                            if (posSearchConditionModel != null && internalSearchConditionID == posSearchConditionModel.InternalSearchConditionID)
                            {
                                SearchConditionList.SelectedValue = i;
                                SearchConditionList.ScrollIntoView(i);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // On failure the list is not rebuilt, so the on-screen order keeps the
                        // move while the stored order stays unchanged.
                        SearchConditionList.SelectedValue = data;
                    }
                    // The move is logged with the title captured before the drop, whether or not
                    // the save succeeded.
                    OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_CONDITION_MOVE," + searchConditionName);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed cast or a repeated display-order key, is logged
                // with its stack trace and not rethrown.
                APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.SearchConditionList_Drop() Error = " + ex.Message + ", StackTrace = " + ex.StackTrace);
            }
        } 
        #endregion
        #endregion
    }
}
