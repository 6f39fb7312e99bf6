/*
 * A borderless pop-up that works like a combo-box drop-down, showing a two-level tree built from a
 * DataTable with Group, Text and Value columns. The constructor creates one top-level node per
 * distinct Group, then either hangs each row under its group as a child (Text differs from Group)
 * or makes the group node itself selectable (Text equals Group). Clicking a tagged node records
 * its text and value once and closes the window. A half-second timer, started on Load and
 * restarted on every MouseLeave, closes the window if the pointer is outside it when the timer
 * fires. The caller reads Selected, SelectedItemText and SelectedItemValue after the window has
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// Program Logic for Combo Treeview
    /// </summary>
    public partial class TreeviewWindow : Window
    {
        /// <summary>グループのツリービュー配列</summary>
        private TreeViewItem[] _majorItemArray = null;

        /// <summary>コンボボックスのアイテムにセットされておりデータテーブル</summary>
        /// <remarks>Group列はTreeviewのGroup化用に設定しています。</remarks>
        private DataTable _dt = null;

        /// <summary>選択したアイテムの表示内容</summary>
        private string _selectedItemText;

        /// <summary>選択したアイテムのData値</summary>
        private int _selectedItemValue;

        /// <summary>アイテムが選択されたか</summary>
        private bool _selected;

        /// <summary>ツリービューを閉じるためのタイマ</summary>
        private DispatcherTimer _CloseTimer = null;

        /// <summary>
        /// 選択したアイテムの表示内容
        /// </summary>
        public string SelectedItemText
        {
            get
            {
                return _selectedItemText;
            }
        }

        /// <summary>
        /// 選択したアイテムのData値
        /// </summary>
        public int SelectedItemValue
        {
            get
            {
                return _selectedItemValue;
            }
        }

        /// <summary>
        /// アイテムが選択されたか
        /// </summary>
        public bool Selected
        {
            get
            {
                // False when the window closed without a click on a tagged node, for example
                // through the timer; SelectedItemText is then null and SelectedItemValue 0.
                return _selected;
            }
        }

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dtCustomize">ツリービュー表示リスト[Group、Text、Value]</param>
        /// <param name="selectVal">選択値</param>
        public TreeviewWindow(DataTable dtCustomize, int selectVal)
        {
            InitializeComponent();

            // Stored first, because both builders below read _dt.
            _dt = dtCustomize;

            // Order matters: MakeMediumItemArray looks up the group nodes that MakeMajorItemArray
            // creates. With an empty table no groups exist, the row loop has nothing to do, and
            // _majorItemArray stays null.
            MakeMajorItemArray();
            MakeMediumItemArray();

            if (_majorItemArray != null)
            {
                foreach (var majorItem in _majorItemArray)
                {
                    treeView.Items.Add(majorItem);
                }
            }

            // Leaving the window restarts the close timer, so that leaving the drop-down dismisses
            // it.
            MouseLeave += Window_MouseLeave;

            // Wheel events are intercepted in the preview phase so they can be passed to the
            // parent.
            treeView.PreviewMouseWheel += TreeView_MouseWheel;
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {          
            Window window = sender as Window;
            if (window != null)
            {
                var hwndSource = PresentationSource.FromVisual(window) as HwndSource;
                var hwndTarget = hwndSource.CompositionTarget;

                if (hwndTarget.RenderMode != System.Windows.Interop.RenderMode.SoftwareOnly)
                {
                    hwndTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                }
            }

            // Starting the timer on load means the window closes half a second after opening
            // unless the pointer is inside it by then.
            _CloseTimer = new DispatcherTimer();
            _CloseTimer.Interval = TimeSpan.FromSeconds(0.5);
            if (_CloseTimer != null)
            {
                
                _CloseTimer.Tick += CloseTimer_Tick;
                _CloseTimer.Start();
            }
        }

        /// <summary>
        /// マウスがウィンドウから離れた時の処理
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            // Stop followed by Start restarts the countdown, so the check happens half a second
            // after the latest MouseLeave.
            if (_CloseTimer != null)
            {
                _CloseTimer.Stop();
                _CloseTimer.Start();
            }
        }

        /// <summary>
        /// ツリービューのアイテムが選択された場合に動作するイベント
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void TreeviewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem tvi = sender as TreeViewItem;
            if (tvi != null)
            {
                // Only the first recorded choice counts. WPF re-raises MouseLeftButtonDown on each
                // element up the tree, so a click on a child can also reach handlers on its tagged
                // group node, and the guard keeps those from overwriting the child's values.
                if (tvi.Tag != null && !this._selected)
                {
                    this._selectedItemText = tvi.Header.ToString();
                    // The Tag is an int set from the Value column, so this unboxing matches.
                    this._selectedItemValue = (int)tvi.Tag;
                    this._selected = true;
                }
            }

            // The window closes on any handled click, even when nothing new was recorded.
            CloseWindow();
        }

        // Treeviewでwheel動作を可能にする
        /// <summary>
        ///  TreeviewのUp Down時の制御用
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void TreeView_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                // Marking the event handled stops the tree from scrolling itself; a copy of the
                // event is raised on the tree's parent, so the surrounding container scrolls
                // instead.
                e.Handled = true;

                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = UIElement.MouseWheelEvent;
                eventArg.Source = sender;

                var parent = ((Control)sender).Parent as UIElement;
                if (parent != null)
                {
                    parent.RaiseEvent(eventArg);
                }
            }
        }


        // Treeviewでright動作を不可にする
        /// <summary>
        /// Treeviewの右クリック実行不可制御用
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void ScrollViewer_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the right-button release as handled stops it from going any further.
            e.Handled = true;
        }

        /// <summary>
        /// Treeviewを閉じるのに使うイベント
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            if (_CloseTimer != null)
            {
                // Stopping here makes each start fire once; only another MouseLeave starts the
                // timer again.
                _CloseTimer.Stop();
            }

            // The position is relative to this window; with Width 200, a pointer at X 250 or at X
            // -5 lies outside, and the window closes.
            Point point = Mouse.GetPosition(this);
            if (point.X < 0 || point.Y < 0 || this.Width < point.X || this.Height < point.Y)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// Treeviewを閉じるのに使うメソッド
        /// </summary>
        private void CloseWindow()
        {
            // The timer is stopped and cleared so that a later Tick or MouseLeave does nothing
            // once closing has begun.
            if (_CloseTimer != null)
            {
                _CloseTimer.Stop();
                _CloseTimer = null;
            }

            Close();
        }

        /// <summary>
        /// グループのTreeViewIte配列の最初のアイテムを作成
        /// </summary>
        private void MakeMajorItemArray()
        {
            if (_majorItemArray != null)
            {
                _majorItemArray.Initialize();
            }
                        
            // Groups are collected in first-seen order without repeats, e.g. rows with Group A, B,
            // A give the nodes A and B.
            List<string> GroupNameList = new List<string>();
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                string Val1 = _dt.Rows[i].Field<string>("Group");
                if (!GroupNameList.Contains(Val1))
                {
                    GroupNameList.Add(Val1);
                }
            }

            // With no rows the array is not created and stays null.
            if (GroupNameList.Count > 0)
            {
                _majorItemArray = new TreeViewItem[GroupNameList.Count];
                for (int i = 0; i < GroupNameList.Count; i++)
                {
                    _majorItemArray[i] = new TreeViewItem();
                    _majorItemArray[i].Header = GroupNameList[i];                    
                }
            }
        }

        /// <summary>
        /// グループのTreeViewItem配列の２番目以降のアイテムを作成
        /// </summary>
        private void MakeMediumItemArray()
        {
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                // Example: the row ("G1", "Cam1", 3) becomes a child Cam1 of G1 with Tag 3, while
                // ("G1", "G1", 10) makes G1 itself selectable with Tag 10.
                string cameraGrpName = _dt.Rows[i].Field<string>("Group");
                string cameraName = _dt.Rows[i].Field<string>("Text");
                int CameraList = _dt.Rows[i].Field<int>("Value");

                if (cameraGrpName != cameraName)
                {
                    // Group headers are distinct, so each row attaches to exactly one node, and
                    // children keep the table's row order.
                    for (int j = 0; j < _majorItemArray.Length; j++)
                    {
                        if (cameraGrpName == (string)_majorItemArray[j].Header)
                        {
                            TreeViewItem _mediumItemArray = new TreeViewItem();
                            _mediumItemArray.Header = cameraName;
                            _mediumItemArray.Tag = CameraList;
                            _mediumItemArray.MouseLeftButtonDown += this.TreeviewItem_MouseLeftButtonDown;
                            // This registration has handledEventsToo set to true, so the handler
                            // still runs after the item's own click handling has marked the event
                            // handled.
                            _mediumItemArray.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.TreeviewItem_MouseLeftButtonDown), true);
                            _majorItemArray[j].Items.Add(_mediumItemArray);
                        }
                    }
                }
                else
                {
                    // カメラグループのアイテムの場合、グループ自体も選択できるようにする。
                    for (int j = 0; j < _majorItemArray.Length; j++)
                    {
                        if (cameraGrpName == (string)_majorItemArray[j].Header)
                        {
                            // A group with no row whose Text equals its Group keeps a null Tag and
                            // gets no click handler, so clicking it only expands or collapses it.
                            _majorItemArray[j].Tag = CameraList;
                            _majorItemArray[j].MouseLeftButtonDown += this.TreeviewItem_MouseLeftButtonDown;
                            _majorItemArray[j].AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.TreeviewItem_MouseLeftButtonDown), true);
                        }
                    }
                }
            }
        }
        #endregion 初期化 ->

    }
}
