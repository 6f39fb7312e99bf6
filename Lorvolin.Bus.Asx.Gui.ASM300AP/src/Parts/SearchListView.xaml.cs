/*
 * Shows search results in a sortable grid list and turns user actions on rows into three bubbling
 * routed events: item mouse-down, download and group play. Clicking a column header rebuilds the
 * item collection in sorted order and updates the header's direction indicator. The collection
 * must be an ObservableCollection of SearchListViewItemViewModel, or the click does not sort.
 * Right-clicking a row builds a new context menu each time from groups fetched through
 * ASDBRemoteObjectWrapper. Only groups that contain the row's camera and fit the user's monitor
 * limit are listed. Click handlers defer their work through the Dispatcher and log any exception
 * rather than letting it escape.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
    /// <summary>
    /// SearchListView.xaml の相互作用ロジック
    /// </summary>
    public partial class SearchListView : ListView
    {
        /// <summary>
        /// The header used for the last successful sort. Clicking it again flips the direction
        /// instead of resetting it.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked;
        /// <summary>
        /// The direction indicator shown for the previous sort, kept so it can be animated hidden
        /// when a different column is sorted.
        /// </summary>
        private ListSortDirectionIndicator _prevSorter;
        /// <summary>
        /// The current sort direction. A newly clicked column always starts at false, which means
        /// descending.
        /// </summary>
        private bool _isAscending;

        /// <summary>
        /// Bubbles up from this list so a parent can handle a row click without hooking each
        /// ListViewItem. The source is the list itself.
        /// </summary>
        public static readonly RoutedEvent ItemMouseDownEvent = EventManager.RegisterRoutedEvent(
                "ItemMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SearchListView));

        public event RoutedEventHandler ItemMouseDown
        {
            add { this.AddHandler(ItemMouseDownEvent, value); }
            remove { this.RemoveHandler(ItemMouseDownEvent, value); }
        }

        /// <summary>
        /// Raised from the context menu's download entry. The source is this list, so handlers read
        /// the chosen row from the list's selection.
        /// </summary>
        public static readonly RoutedEvent DownloadClickEvent = EventManager.RegisterRoutedEvent(
                "DownloadClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SearchListView));

        public event RoutedEventHandler DownloadClick
        {
            add { this.AddHandler(DownloadClickEvent, value); }
            remove { this.RemoveHandler(DownloadClickEvent, value); }
        }

        /// <summary>
        /// Shared by both shared and per-user group menu entries. Handlers cannot tell from the
        /// event which kind of group was chosen.
        /// </summary>
        public static readonly RoutedEvent GroupPlayClickEvent = EventManager.RegisterRoutedEvent(
                "GroupPlayClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SearchListView));

        public event RoutedEventHandler GroupPlayClick
        {
            add { this.AddHandler(GroupPlayClickEvent, value); }
            remove { this.RemoveHandler(GroupPlayClickEvent, value); }
        }


        public SearchListView()
        {
            InitializeComponent();
        }

        protected virtual void OnItemMouseDown()
        {
            // Sets this list as the source, so a handler higher in the tree sees the list, not the
            // ListViewItem that was clicked.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SearchListView.ItemMouseDownEvent, this);
            RaiseEvent(newEventArgs);
        }

        protected virtual void OnDownloadClick()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SearchListView.DownloadClickEvent, this);
            RaiseEvent(newEventArgs);
        }

        protected virtual void OnGroupPlayClick(object sender)
        {
            // The clicked menu entry's Header holds the group name set in Item_RightClick. The
            // name is matched against a freshly fetched list, not against an object stored on the
            // entry.
            MenuItem mi = sender as MenuItem;
            CameraGroupModel cgm = null;
            Collection<CameraGroupModel> groupList = null;
            ASDBRemoteObjectWrapper.GetGroupList(ref groupList);
            // The first group whose name equals the header wins. If groups share a name, the
            // earlier one in the fetched list is used.
            foreach (CameraGroupModel group in groupList)
            {
                if ((mi.Header as string) == group.GroupName)
                {
                    cgm = group;
                    break;
                }
            }
            if (cgm != null)
            {
                // The matched CameraGroupModel, not the list, is passed as the event source, so
                // handlers get the group to play from the arguments. If no name matches, no event
                // is raised.
                RoutedEventArgs newEventArgs = new RoutedEventArgs(SearchListView.GroupPlayClickEvent, cgm);
                RaiseEvent(newEventArgs);
            }
        }

        protected virtual void OnIndividualGroupPlayClick(object sender)
        {
            MenuItem mi = sender as MenuItem;
            CameraGroupModel cgm = null;
            Collection<IndividualGroupModel> groupList = null;
            // Looks up only the logged-on user's own groups, so it matches the entries that
            // Item_RightClick built from the same per-user query.
            ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref groupList);
            // Each IndividualGroupModel is cast to CameraGroupModel by foreach, so one matching
            // routine and one event payload type serve both kinds of group.
            foreach (CameraGroupModel group in groupList)
            {
                if ((mi.Header as string) == group.GroupName)
                {
                    cgm = group;
                    break;
                }
            }
            if (cgm != null)
            {
                RoutedEventArgs newEventArgs = new RoutedEventArgs(SearchListView.GroupPlayClickEvent, cgm);
                RaiseEvent(newEventArgs);
            }
        }

        /// <summary>
        /// ヘッダークリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Header_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader clickedHeader = e.OriginalSource as GridViewColumnHeader;
            if (clickedHeader == null)
            {
                return;
            }

            // Clicking the same header again flips the direction. Clicking a new header starts
            // descending. The flag changes even when the sort below is skipped.
            if (clickedHeader == this._lastHeaderClicked)
            {
                this._isAscending = !this._isAscending;
            }
            else
            {
                this._isAscending = false;
            }

            if (clickedHeader.Tag != null)
            {
                // The header's Tag holds the column index that Sort expects, from 0 to 4. A Tag
                // that is not an integer makes int.Parse throw.
                int columnNum = int.Parse(clickedHeader.Tag.ToString());

                ObservableCollection<SearchListViewItemViewModel> items = this.ItemsSource as ObservableCollection<SearchListViewItemViewModel>;
                if (items != null)
                {
                    this.Sort(items, columnNum, this._isAscending);
                    this.SortDirection(clickedHeader);
                    // Only recorded after a real sort, so a header that could not sort does not
                    // count as the last one clicked.
                    _lastHeaderClicked = clickedHeader;
                }
            }
        }

        /// <summary>
        /// 左クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_MouseDown(object sender, RoutedEventArgs e)
        {
            // BeginInvoke returns before listeners run, letting the mouse-down routing finish
            // first. An exception in a listener is logged and does not reach the input system.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    OnItemMouseDown();
                }
                catch (Exception err)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR,
                        "非同期の例外発生 ex = " + err.ToString());
                }
            }));
        }

        /// <summary>
        /// 右クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_RightClick(object sender, RoutedEventArgs e)
        {
            // A new menu is built on every right-click, so group membership and monitor limits are
            // read fresh each time.
            ContextMenu cm = new ContextMenu();
            MenuItem mi_group = new MenuItem();
            MenuItem group_cmd = new MenuItem();
            MenuItem mi_dl = new MenuItem();
            group_cmd.Header = Properties.Resources.SEARCH_LIST_VIEW_001;
            mi_dl.Header = Properties.Resources.SEARCH_LIST_VIEW_002;
            mi_dl.Click += new RoutedEventHandler(Download_Click);

            // Assumes the right-clicked row is already the selected item. The camera ID and event
            // name below are read from the selection, not from the sender.
            SearchListViewItemViewModel item = SelectedItem as SearchListViewItemViewModel;
            Collection<CameraGroupModel> groupList = null;
            ASDBRemoteObjectWrapper.GetGroupList(ref groupList);

            MaxMonitorSettingModel maxMonitor = new MaxMonitorSettingModel();

            UserDataModel userInfo = null;
            // Picks the monitor limit. Admins and users without the enhanced-security option get
            // the global setting. Other users with that option get their own MaxMonitorInfo.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            //管理者ユーザの場合、管理者モニタ資源設定情報を取得
            if (userInfo.AdminFlag == 1)
            {
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitor);
            }
            else if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ENHANCEMENT_SECURITY))
            {
                //拡張セキュリティ管理
                maxMonitor = userInfo.MaxMonitorInfo;
            }
            else
            {
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitor);
            }

            //取得情報の画面分割数≦ユーザ最大モニタ台数
            if (userInfo.IndividualGroupSetting == 1)
            {
                Collection<IndividualGroupModel> temlist = null;
                ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref temlist);
                if (temlist.Count > 0)
                {
                    //並び替え用
                    foreach (IndividualGroupModel group in temlist.OrderBy(x => x.Order))
                    {
                        // Leaves out groups whose screen split needs more monitors than
                        // OpeMonitorMax allows.
                        if (LayoutAssistant.CheckScreenCount(LayoutAssistant.GetScreenCount((byte)group.ScreenCount), maxMonitor.OpeMonitorMax))
                        {
                            // One menu entry is added for each camera entry in the group that
                            // matches the row's camera. A group listing the same camera twice
                            // therefore shows twice.
                            foreach (CameraGroupDataModel data in group.CameraGroupData)
                            {
                                if (item.CameraID == data.CameraId)
                                {
                                    MenuItem mi = new MenuItem();
                                    mi.Tag = ResourceAssistant.GetGroupIcon((byte)group.ScreenCount);
                                    mi.Header = group.GroupName;
                                    mi.Style = ResourceAssistant.GetResources("IconMenuItemStyle") as Style;
                                    mi.Click += new RoutedEventHandler(this.IndividualGroupPlay_Click);
                                    group_cmd.Items.Add(mi);
                                }
                            }
                        }
                    }
                    // A separator goes after the per-user entries, ready to divide them from the
                    // shared groups that follow.
                    if (group_cmd.Items.Count > 0)
                    {
                        Separator sp = new Separator();
                        sp.Height = 3;
                        group_cmd.Items.Add(sp);
                    }
                }
            }

            //配信グループ
            int count = group_cmd.Items.Count;
            if (groupList != null)
            {
                // Shared groups are listed in the order they were fetched and filtered the same
                // way as the per-user ones. Their entries go to GroupPlay_Click instead.
                foreach (CameraGroupModel group in groupList)
                {
                    if (LayoutAssistant.CheckScreenCount(LayoutAssistant.GetScreenCount((byte)group.ScreenCount), maxMonitor.OpeMonitorMax))
                    {
                        foreach (CameraGroupDataModel data in group.CameraGroupData)
                        {
                            if (item.CameraID == data.CameraId)
                            {
                                MenuItem mi = new MenuItem();
                                mi.Tag = ResourceAssistant.GetGroupIcon((byte)group.ScreenCount);
                                mi.Header = group.GroupName;
                                mi.Style = ResourceAssistant.GetResources("IconMenuItemStyle") as Style;
                                mi.Click += new RoutedEventHandler(this.GroupPlay_Click);
                                group_cmd.Items.Add(mi);
                            }
                        }
                    }
                }
            }

            //最後セパレータ削除
            if (count != 0 && count == group_cmd.Items.Count)
            {
                group_cmd.Items.RemoveAt(group_cmd.Items.Count - 1);
            }

            // With no groups at all, a disabled placeholder entry is shown so the submenu is never
            // empty.
            if (group_cmd.Items.Count == 0)
            {
                mi_group.Header = Properties.Resources.SEARCH_LIST_VIEW_003;
                mi_group.IsEnabled = false;
                group_cmd.Items.Add(mi_group);
            }

            //外部入力の場合、表示してた時点で参照グループが無いので、グループ表示できない
            if (item.EventName == "SD")
            {
                group_cmd.IsEnabled = false;
            }
            cm.Items.Add(group_cmd);
            cm.Items.Add(mi_dl);
            ((ListViewItem)sender).ContextMenu = cm;
        }

        private void GroupPlay_Click(object sender, EventArgs e)
        {
            // The sender is captured by the closure so OnGroupPlayClick can read the clicked
            // entry's header after the menu has closed.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    OnGroupPlayClick(sender);
                }
                catch (Exception err)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR,
                        "非同期の例外発生 ex = " + err.ToString());
                }
            }));
        }

        /// <summary>
        /// Same deferral as GroupPlay_Click, but resolves the name against the user's own groups.
        /// </summary>
        private void IndividualGroupPlay_Click(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    OnIndividualGroupPlayClick(sender);
                }
                catch (Exception err)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR,
                        "非同期の例外発生 ex = " + err.ToString());
                }
            }));
        }

        /// <summary>
        /// Deferred like the other menu handlers. The handler then reads the selected row itself.
        /// </summary>
        private void Download_Click(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    OnDownloadClick();
                }
                catch (Exception err)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR,
                        "非同期の例外発生 ex = " + err.ToString());
                }
            }));
        }

        /// <summary>
        /// Insertion sort into a new collection. Each source item is placed before the first sorted
        /// item it strictly precedes, so equal keys keep their original order. Example, ascending
        /// by DateTime with 3, 1, 2: [3], then 1 goes to index 0 giving [1,3], then 2 passes 1 and
        /// stops at 3 giving [1,2,3]. Runs in O(n²).
        /// </summary>
        private void Sort(ObservableCollection<SearchListViewItemViewModel> source, int columnNum, bool isAscending)
        {
            ObservableCollection<SearchListViewItemViewModel> sortedItems = new ObservableCollection<SearchListViewItemViewModel>();

            foreach (SearchListViewItemViewModel item in source)
            {
                int index = 0;

                foreach (SearchListViewItemViewModel sortedItem in sortedItems)
                {
                    if (isAscending)
                    {
                        bool isBreak = false;

                        // Columns 0 to 4 map to DateTime, RecorderName, CameraName, EventName and
                        // Text. Any other index never stops the scan, so every item is appended
                        // and the source order is kept.
                        switch (columnNum)
                        {
                            case 0:
                                if (item.DateTime.CompareTo(sortedItem.DateTime) < 0)
                                    isBreak = true;
                                break;
                            case 1:
                                if (item.RecorderName.CompareTo(sortedItem.RecorderName) < 0)
                                    isBreak = true;
                                break;
                            case 2:
                                if (item.CameraName.CompareTo(sortedItem.CameraName) < 0)
                                    isBreak = true;
                                break;
                            case 3:
                                if (item.EventName.CompareTo(sortedItem.EventName) < 0)
                                    isBreak = true;
                                break;
                            case 4:
                                if (item.Text.CompareTo(sortedItem.Text) < 0)
                                    isBreak = true;
                                break;
                        }

                        if (isBreak)
                            break;
                    }
                    else
                    {
                        bool isBreak = false;

                        switch (columnNum)
                        {
                            case 0:
                                // Descending reverses the test, stopping at the first item the new
                                // one is greater than. Equal keys still land after existing ones.
                                if (item.DateTime.CompareTo(sortedItem.DateTime) > 0)
                                    isBreak = true;
                                break;
                            case 1:
                                if (item.RecorderName.CompareTo(sortedItem.RecorderName) > 0)
                                    isBreak = true;
                                break;
                            case 2:
                                if (item.CameraName.CompareTo(sortedItem.CameraName) > 0)
                                    isBreak = true;
                                break;
                            case 3:
                                if (item.EventName.CompareTo(sortedItem.EventName) > 0)
                                    isBreak = true;
                                break;
                            case 4:
                                if (item.Text.CompareTo(sortedItem.Text) > 0)
                                    isBreak = true;
                                break;
                        }

                        if (isBreak)
                            break;
                    }

                    index += 1;
                }

                sortedItems.Insert(index, item);
            }

            // Replaces ItemsSource with a new collection rather than reordering in place, so the
            // next header click sorts this new collection.
            this.ItemsSource = sortedItems;
        }

        private void SortDirection(GridViewColumnHeader clickedHeader)
        {
            // The indicator is looked up by name inside the header's template. A template without
            // it leaves the sort applied but shows no arrow.
            ListSortDirectionIndicator listSortDir = clickedHeader.Template.FindName("SortDirectionIndicator", clickedHeader) as ListSortDirectionIndicator;
            if (listSortDir != null)
            {
                if (this._isAscending)
                {
                    listSortDir.ListSortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    listSortDir.ListSortDirection = ListSortDirection.Descending;
                }

                // A width of 0 means the indicator is hidden, so the template's GoToVisible
                // animation widens it.
                if (listSortDir.Width == 0)
                {
                    DoubleAnimationUsingKeyFrames da = clickedHeader.Template.Resources["GoToVisible"] as DoubleAnimationUsingKeyFrames;
                    listSortDir.BeginAnimation(ListSortDirectionIndicator.WidthProperty, da);
                }

                if (this._prevSorter != null && this._prevSorter != listSortDir)
                {
                    // The hide animation comes from the clicked header's template resources and is
                    // applied to the previous header's indicator, so all headers are expected to
                    // share these resources.
                    DoubleAnimationUsingKeyFrames da = clickedHeader.Template.Resources["GoToHidden"] as DoubleAnimationUsingKeyFrames;
                    this._prevSorter.BeginAnimation(ListSortDirectionIndicator.WidthProperty, da);
                }
                this._prevSorter = listSortDir;
            }
        }
    }
}
