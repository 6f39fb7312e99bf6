/*
 * A WPF border that hosts three search parts (event, VMD and thumbnail) and relays tab-host events
 * to them. The constructor wires both Cancel buttons to one handler and sets a static flag that
 * other code can read through IsSearchShown. Closing the tab backs up the window state, clears
 * that flag, releases the thumbnail part's ActiveX content and calls the master window's sync
 * timer toggle. Settings changes and camera icon resets are passed on to each part in turn.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// シーサーチ制御コンテント
    /// </summary>
    public partial class SearchContent : Border
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchContent()
        {
            InitializeComponent();

            // シーン・VMD、サムネイルのパーツのCancelボタンに、閉じる処理をセット
            this.RECEventSearch.CancelButton.Click += new RoutedEventHandler(CancelButton_Click);
            this.VMDSearch.CancelButton.Click += new RoutedEventHandler(CancelButton_Click);

            // The flag is static, so it is shared by every instance and holds whatever the most
            // recent construction or closing set.
            IS_SEARCH_SHOWN = true;
        }

        #endregion

        /// <summary>
        /// シーサーチ表示中
        /// </summary>
        private static bool IS_SEARCH_SHOWN;
        public static bool IsSearchShown
        {
            get { return IS_SEARCH_SHOWN; }
        }

        #region Public methods

        /// <summary>
        /// アイテムタブドラッグ開始
        /// </summary>
        /// <param name="isSelected">選択状態フラグ</param>
        public void ItemTabDragStarted(bool isSelected) { }

        /// <summary>
        /// アイテムタブドラッグ完了
        /// </summary>
        /// <param name="isSelected">選択状態フラグ</param>
        public void ItemTabDragCompleted(bool isSelected) { }

        /// <summary>
        /// 親コンテナ移動中
        /// </summary>
        public void ItemParentMoving() { }

        /// <summary>
        /// 親ウィンドウのリサイズ
        /// </summary>
        public void ItemParentSizing() { }

        /// <summary>
        /// 親コンテナのスケール変更
        /// </summary>
        public void ItemParentScaling(double scale) { }

        /// <summary>
        /// 親ウィンドウのクローズ
        /// </summary>
        public void ItemParentClosing() { }

        /// <summary>
        /// アイテムタブのクローズ
        /// </summary>
        /// <param name="bMessageCheck">true : cancel選択時にメッセージを出す,false : 出さない</param>
        /// <returns>
        /// true : タブを削除して良い
        /// false: タブを削除しない
        /// </returns>
        public bool ItemTabClosing(bool bMessageCheck)
        {
            // ウィンドウ状態をバックアップ処理
            WindowStateBackupAssistant.BackupWindowStateInfo(BackupTabType.SearchScreen, Window.GetWindow(this));

            // 初期値に戻す
            IS_SEARCH_SHOWN = false;

            // サムネイル検索のクローズ処理
            this.ThumbnailSearch.ClearActiveX();

            // 同期チェックタイマのフラグをfalseに戻す
            this.Dispatcher.Invoke(() => MasterWindow.dbSyncCheckTimerStartStop());

            // Always returns true, so the caller may always remove the tab; bMessageCheck is not
            // read.
            return true;
        }

        /// <summary>
        /// 設定変更
        /// </summary>
        /// <param name="type">設定項目</param>
        public void ItemSettingsChanged(SettingsType type)
        {
            // 各検索パーツの設定を更新
            this.RECEventSearch.InitializeSetting();
            // Each part reloads its own settings, whatever the settings type.
            this.VMDSearch.InitializeSetting();
            this.ThumbnailSearch.InitializeSetting();
        }

        /// <summary>
        /// 選択タブの切り替わり
        /// </summary>
        /// <param name="sender">event元</param>
        /// <param name="e">event文</param>
        public void ItemTabSelectedChange(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// CancelButton_Click
        /// </summary>
        /// <param name="sender">event元</param>
        /// <param name="e">event文</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The click does nothing unless this content sits directly in a SearchTabItem, because
            // the tab to remove is found through Parent.
            if (this.Parent is SearchTabItem)
            {
                Window window = Window.GetWindow(this);

                if (window is MasterWindow)
                {
                    SearchTabItem item = (SearchTabItem)this.Parent;
                    // The tab runs its closing logic with false before it leaves the tab control,
                    // while it can still reach its window.
                    item.ExecTabClosing(false);
                    ((MasterWindow)window).Tab_Dragablez.Items.Remove(item);
                }
                else if (window is ChildWindow)
                {
                    SearchTabItem item = (SearchTabItem)this.Parent;
                    item.ExecTabClosing(false);
                    ChildWindow child = ((ChildWindow)window);
                    child.Tab_Dragablez.Items.Remove(item);

                    // A child window left with no tabs is closed. The master window stays open
                    // even when its tab control is empty.
                    if (child.Tab_Dragablez.Items.Count == 0)
                    {
                        child.Close();
                    }
                }
            }
        }

        /// <summary>
        /// カメラアイコンをリセットする
        /// </summary>
        public void ResetCameraIcon(int camID)
        {
            // Each tree is searched on its own, so a camera listed in all three has its icon reset
            // in each. A tree whose ItemsSource is not an IEnumerable of CheckTreeViewModel
            // becomes null here and is skipped.
            ResetTreeCameraIcon(RECEventSearch.recEventTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>, camID);
            ResetTreeCameraIcon(VMDSearch.vmdTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>, camID);
            ResetTreeCameraIcon(ThumbnailSearch.DeviceTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>, camID);
        }

        private void ResetTreeCameraIcon(IEnumerable<CheckTreeViewModel> items, int camID)
        {
            if (items == null)
            {
                return;
            }

            foreach (CheckTreeViewModel item in items)
            {
                // The search is depth first: nodes with children are recursed into, and only leaf
                // nodes are compared with camID.
                if (item.Items.Count > 0)
                {
                    ResetTreeCameraIcon(item.Items, camID);
                }
                else
                {
                    if ((item != null) && (item.CameraID == camID))
                    {
                        item.IsError = false;
                        // This return only ends the current level of recursion, and the parent's
                        // loop carries on with its siblings. For example, if camera 5 is a leaf
                        // under group A and under group B, both leaves are reset. If two leaves
                        // with camera 5 share one group, only the first is reset.
                        return;
                    }
                }
            }
        }
        #endregion
    }
}
