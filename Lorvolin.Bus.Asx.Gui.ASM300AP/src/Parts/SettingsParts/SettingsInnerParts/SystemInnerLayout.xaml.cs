/*
 * Backs a WPF settings panel where an administrator picks which screen-split layouts are offered,
 * up to five of them, and saves that choice to the database. LoadDataBase reads the operating
 * monitor maximum and, when it has changed since the last build, rebuilds the panel: every row is
 * shown, every box cleared, rows above the maximum collapsed, and boxes ticked from the stored
 * layout list. Saving turns the ticked boxes into an ordered list of layout codes, pads it to five
 * entries and writes it while holding a shared semaphore. A snapshot of every box is taken after
 * each build and save, and comparing it with the live boxes bolds the heading and drives
 * SettingUpdateCheck.
 */
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MahApps.Metro.Controls.Dialogs;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// SystemInnerLayout.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemInnerLayout : Grid
    {
        /// <summary>
        /// Holds the last monitor-maximum record read. Load, save and initialization each refresh
        /// it by passing it by reference to the wrapper.
        /// </summary>
        private MaxMonitorSettingModel _maxMonitorSettingModel = new MaxMonitorSettingModel();
        private LayoutSetting _layoutSetting = new LayoutSetting();

        /// <summary>
        /// Layout rows as last read from the database or about to be written to it. Each entry
        /// pairs a LayoutSeq position with a ScreenCount layout code. checkLayout replaces the
        /// whole list, and the save path pads it to five entries.
        /// </summary>
        private List<LayoutSettingModel> _layoutSettingModel = new List<LayoutSettingModel>();

        /// <summary>
        /// Monitor-maximum thresholds. setInitLayoutDisplay uses them as switch cases and
        /// collapsedLayout uses them as cut-offs, where a row is hidden when the maximum is below
        /// its threshold.
        /// </summary>
        private const int ONE_MAX_SCREEN = 1;
        private const int TWO_MAX_SCREEN = 2;
        private const int THREE_MAX_SCREEN = 3;
        private const int FOUR_MAX_SCREEN = 4;
        private const int FIVE_MAX_SCREEN = 5;
        private const int SIX_MAX_SCREEN = 6;
        private const int SEVEN_MAX_SCREEN = 7;
        private const int NINE_MAX_SCREEN = 9;
        private const int TEN_MAX_SCREEN = 10;
        private const int THIRTEEN_MAX_SCREEN = 13;
        private const int SIXTEEN_MAX_SCREEN = 16;
        private const int TWENTYFIVE_MAX_SCREEN = 25;
        private const int THRTYSIX_MAX_SCREEN = 36;
        private const int FORTYNINE_MAX_SCREEN = 49;
        private const int SIXTY_FOUR_MAX_SCREEN = 64;

        /// <summary>
        /// Exact number of LayoutSeq slots stored. A save is refused above this count or at zero,
        /// and shorter selections are padded up to it.
        /// </summary>
        private const int Layout_Check_MAX_COUNT = 5;

        /// <summary>
        /// Monitor maximum the panel was last built for. It starts at 0, so the first LoadDataBase
        /// with a non-zero maximum builds the panel. Later loads skip the rebuild unless the value
        /// has changed.
        /// </summary>
        private int _initOpeMaxMonitor;

        /// <summary>
        /// Snapshot of each of the 25 checkboxes, taken by KeepInitValue with an indeterminate
        /// (null) state stored as false. CheckInitValue compares the live boxes against these
        /// fields.
        /// </summary>
        private bool chkBoxDisplaySplit_1IsChecked;
        private bool chkBoxDisplaySplit_2AIsChecked;
        private bool chkBoxDisplaySplit_2BIsChecked;
        private bool chkBoxDisplaySplit_3AIsChecked;
        private bool chkBoxDisplaySplit_3BIsChecked;
        private bool chkBoxDisplaySplit_3CIsChecked;
        private bool chkBoxDisplaySplit_4IsChecked;
        private bool chkBoxDisplaySplit_4AIsChecked;
        private bool chkBoxDisplaySplit_4BIsChecked;
        private bool chkBoxDisplaySplit_4CIsChecked;
        private bool chkBoxDisplaySplit_4DIsChecked;
        private bool chkBoxDisplaySplit_4EIsChecked;
        private bool chkBoxDisplaySplit_5IsChecked;
        private bool chkBoxDisplaySplit_6IsChecked;
        private bool chkBoxDisplaySplit_6AIsChecked;
        private bool chkBoxDisplaySplit_7IsChecked;
        private bool chkBoxDisplaySplit_7AIsChecked;
        private bool chkBoxDisplaySplit_9IsChecked;
        private bool chkBoxDisplaySplit_10IsChecked;
        private bool chkBoxDisplaySplit_13IsChecked;
        private bool chkBoxDisplaySplit_16IsChecked;
        private bool chkBoxDisplaySplit_25IsChecked;
        private bool chkBoxDisplaySplit_36IsChecked;
        private bool chkBoxDisplaySplit_49IsChecked;
        private bool chkBoxDisplaySplit_64IsChecked;

        /// <summary>
        /// True while any live checkbox differs from its snapshot. CheckInitValue sets it, and
        /// KeepInitValue and SettingUpdateCheckClear clear it.
        /// </summary>
        private bool bInitValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemInnerLayout()
        {
            // Builds the XAML-declared controls. The checkbox, row and button fields used below
            // exist only after this call.
            InitializeComponent();

            UserDataModel userInfo = null;
            // Looks up the logged-on user's record by sequence number. The result comes back
            // through the ref argument, and its AdminFlag decides below whether saving is offered.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            //332738 - START
            if (userInfo.AdminFlag == 0)
            {
                // A non-administrator (AdminFlag 0) gets a disabled save button. The save handler
                // also repeats the same check on its own before it writes anything.
                this.SaveBtn.IsEnabled = false;
            }

            //332738 - END
        }

        /// <summary>
        /// Refreshes the panel from outside. It re-reads the monitor maximum and rebuilds only when
        /// the maximum has changed, so unsaved ticks survive repeated calls while the maximum stays
        /// the same. Example: the panel was built for 9 and the maximum is now 16.
        /// InitializeSetting reloads from the database and KeepInitValue takes a new snapshot,
        /// which discards any unsaved ticks.
        /// </summary>
        public void LoadDataBase()
        {
            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref _maxMonitorSettingModel);
            int OpeMaxMonitor = _maxMonitorSettingModel.OpeMonitorMax;
            if (_initOpeMaxMonitor != OpeMaxMonitor)
            {
                // InitializeSetting must run before KeepInitValue so that the snapshot records the
                // boxes as loaded from the database. The change flag then comes out false after
                // the rebuild.
                InitializeSetting();
                KeepInitValue();
            }
        }

        /// <summary>
        /// 【同期処理】保存ボタンクリック
        /// Release1.6対応時、外部制御画面からの呼出を廃止する
        /// </summary>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Waits on the semaphore shared through NotifySettingsAssistant, so this save does not
            // overlap other database access guarded by the same semaphore. The finally block
            // releases it on every exit, including the early returns below.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            try
            {
                //332738 - START
                UserDataModel userInfo = null;
                // Admin status is read again at click time instead of relying on the constructor's
                // result. A non-admin only sees an information message, and nothing is written.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                if (userInfo.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008,
                    Properties.Resources.COMMON_0006,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                //332738 - END

                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref _maxMonitorSettingModel);

                int OpeMaxMonitor = _maxMonitorSettingModel.OpeMonitorMax;

                // Rebuilds _layoutSettingModel from the current ticks, numbered 1..n in the fixed
                // order that checkLayout walks.
                checkLayout();

                int listCnt = _layoutSettingModel.Count;

                // More than five ticked layouts cannot fit the five slots, so the save is refused
                // with a warning. The list built above is left as it is; the next save rebuilds
                // it.
                if (listCnt > Layout_Check_MAX_COUNT)
                {
                    var result = System.Windows.MessageBox.Show(Properties.Resources.TAB_SET_0002_0004_001, "", System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // An empty selection is refused with the same warning text, so a successful save
                // always stores at least one real layout.
                if (listCnt == 0)
                {
                    var result = System.Windows.MessageBox.Show(Properties.Resources.TAB_SET_0002_0004_001, "", System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Pads unused slots with ScreenCount 0 placeholders so that exactly five rows are
                // written. Example: three ticks give seq 1–3, so the loop runs for i = 4 and i = 5
                // and the list ends with five entries. On reload, code 0 matches no case in
                // setRadioCheck, so the placeholders tick nothing.
                if (listCnt < Layout_Check_MAX_COUNT)
                {
                    LayoutSettingModel add = new LayoutSettingModel();
                    for (int i = listCnt + 1; i < ( Layout_Check_MAX_COUNT + 1 ); i++)
                    {
                        add = new LayoutSettingModel();
                        // Placeholder positions continue from the last real LayoutSeq, keeping the
                        // sequence 1..5 without gaps.
                        add.LayoutSeq = i;
                        add.ScreenCount = 0;
                        _layoutSettingModel.Add(add);
                    }

                }
                // DBにセーブする
                ASDBRemoteObjectWrapper.UpdateLayoutSetting(_layoutSettingModel);

                // The confirmation dialog is owned by the window hosting this panel. ShowDialog
                // blocks until it is dismissed, while the semaphore is still held.
                var mainwindow = Window.GetWindow(this);
                ASMMessageBox asmMessageBox = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006,
                    SettingResource.USER_SETTING_PART_0005,
                    MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, mainwindow, false);
                asmMessageBox.ShowDialog();

                // Announces a System settings change through NotifySettingsAssistant, only after
                // the write has been issued.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);

                // Sets the static database-unsync flag on MasterWindow after the layout list is
                // written.
                MasterWindow._dbUnsyncFlg = true;
                // Clears the bold heading and the change flag, then snapshots the saved ticks. The
                // panel counts as unchanged until the next edit.
                SettingUpdateCheckClear();
                KeepInitValue();
            }
            finally
            {
                // Runs whether the handler returns early, completes, or throws, so a refused save
                // does not block later database access.
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
            
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeSetting()
        {
            // Reads the maximum again from the database instead of reusing the value LoadDataBase
            // fetched.
            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref _maxMonitorSettingModel);

            int OpeMaxMonitor = _maxMonitorSettingModel.OpeMonitorMax;

            // Records the maximum this build is for, which LoadDataBase compares against on later
            // calls.
            _initOpeMaxMonitor = OpeMaxMonitor;

            // 初期化
            ASDBRemoteObjectWrapper.GetLayoutSetting(ref _layoutSettingModel);
            // Order matters here. Every row is first made visible and 4A–4D re-enabled, then every
            // box is unchecked, so nothing hidden or ticked for an earlier maximum or load
            // lingers. Only then are rows collapsed for the new maximum and boxes ticked from the
            // stored codes.
            SetLayoutAllVisible();
            setCheckOFF();

            // 最大画面数チェック
            setInitLayoutDisplay(OpeMaxMonitor);

            // Ticks one box per stored code. Ticking only sets true, so boxes whose codes are not
            // in the list stay unchecked from setCheckOFF. A stored code whose row was collapsed
            // still ticks its hidden box.
            foreach (LayoutSettingModel model in _layoutSettingModel)
            {
                int screencount = model.ScreenCount;
                setRadioCheck(screencount);
            }
        }

        /// <summary>
        /// モードチェック
        /// </summary>
        private void checkLayout()
        {
            // Walks the boxes in a fixed order and appends an entry for each ticked one, with seq
            // counting up from 1 so positions have no gaps. Example: with 2B, 4 and 16 ticked, the
            // result is (1, 202), (2, 4), (3, 16). IsChecked is read whether or not the row is
            // visible or the box enabled. Split variants use a hundreds code (2A→201, 3C→303,
            // 4E→405, 6A→603, 7A→701), and plain grids use their screen count.
            int seq = 1;
            // A fresh list is assigned, so the entries previously read from the database are
            // dropped at this point.
            _layoutSettingModel = new List<LayoutSettingModel>();

            // This first instance is added only when box 1 is ticked. Every later branch allocates
            // its own object, so list entries never share a reference.
            LayoutSettingModel settingModel = new LayoutSettingModel();
            // 1
            if (chkBoxDisplaySplit_1.IsChecked == true)
            {
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 1;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 2A
            if (chkBoxDisplaySplit_2A.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 201;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 2B
            if (chkBoxDisplaySplit_2B.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 202;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 3A
            if (chkBoxDisplaySplit_3A.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 301;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 3B
            if (chkBoxDisplaySplit_3B.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 302;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 3C
            if (chkBoxDisplaySplit_3C.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 303;
               _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 4
            if (chkBoxDisplaySplit_4.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 4;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 4A
            if (chkBoxDisplaySplit_4A.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 401;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 4B
            if (chkBoxDisplaySplit_4B.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 402;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 4C
            if (chkBoxDisplaySplit_4C.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 403;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 4D
            if (chkBoxDisplaySplit_4D.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 404;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 4E
            if (chkBoxDisplaySplit_4E.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 405;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 5
            if (chkBoxDisplaySplit_5.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 5;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 6
            if (chkBoxDisplaySplit_6.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 6;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 6A
            if (chkBoxDisplaySplit_6A.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                // 6A is written as 603. setRadioCheck maps 603 back to the same box, and the two
                // code tables must stay in step for a save and reload to round-trip.
                settingModel.ScreenCount = 603;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 7
            if (chkBoxDisplaySplit_7.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 7;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 7A
            if (chkBoxDisplaySplit_7A.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 701;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 9
            if (chkBoxDisplaySplit_9.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 9;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 10
            if (chkBoxDisplaySplit_10.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 10;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 13
            if (chkBoxDisplaySplit_13.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 13;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 16
            if (chkBoxDisplaySplit_16.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 16;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 25
            if (chkBoxDisplaySplit_25.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 25;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 36
            if (chkBoxDisplaySplit_36.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 36;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 49
            if (chkBoxDisplaySplit_49.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 49;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }

            // 64
            if (chkBoxDisplaySplit_64.IsChecked == true)
            {
                settingModel = new LayoutSettingModel();
                settingModel.LayoutSeq = seq;
                settingModel.ScreenCount = 64;
                _layoutSettingModel.Add(settingModel);
                seq++;
            }
        }

        /// <summary>
        /// ラジオボタン制御
        /// </summary>
        /// <param name="screenCount"></param>
        private void setRadioCheck(int screenCount)
        {
            // Inverse of the code table in checkLayout: it maps a stored ScreenCount to its box.
            // Codes 2, 3, 8, 11, 12, 14 and 15 have explicit empty cases, and any other unmatched
            // value, such as the padding code 0, falls through. In either case no box is ticked,
            // and this method never unchecks anything.
            switch (screenCount)
            {
                case 1:
                    chkBoxDisplaySplit_1.IsChecked = true;
                    break;
                case 2:
                    break;
                case 201:
                    chkBoxDisplaySplit_2A.IsChecked = true;
                    break;
                case 202:
                    chkBoxDisplaySplit_2B.IsChecked = true;
                    break;
                case 3:
                    break;
                case 301:
                    chkBoxDisplaySplit_3A.IsChecked = true;
                    break;
                case 302:
                    chkBoxDisplaySplit_3B.IsChecked = true;
                    break;
                case 303:
                    chkBoxDisplaySplit_3C.IsChecked = true;
                    break;
                case 4:
                    chkBoxDisplaySplit_4.IsChecked = true;
                    break;
                case 401:
                    chkBoxDisplaySplit_4A.IsChecked = true;
                    break;
                case 402:
                    chkBoxDisplaySplit_4B.IsChecked = true;
                    break;
                case 403:
                    chkBoxDisplaySplit_4C.IsChecked = true;
                    break;
                case 404:
                    chkBoxDisplaySplit_4D.IsChecked = true;
                    break;
                case 405:
                    chkBoxDisplaySplit_4E.IsChecked = true;
                    break;
                case 5:
                    chkBoxDisplaySplit_5.IsChecked = true;
                    break;
                case 6:
                    chkBoxDisplaySplit_6.IsChecked = true;
                    break;
                case 603:
                    chkBoxDisplaySplit_6A.IsChecked = true;
                    break;
                case 7:
                    chkBoxDisplaySplit_7.IsChecked = true;
                    break;
                case 701:
                    chkBoxDisplaySplit_7A.IsChecked = true;
                    break;
                case 8:
                    break;
                case 9:
                    chkBoxDisplaySplit_9.IsChecked = true;
                    break;
                case 10:
                    chkBoxDisplaySplit_10.IsChecked = true;
                    break;
                case 11:
                    break;
                case 12:
                    break;
                case 13:
                    chkBoxDisplaySplit_13.IsChecked = true;
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    chkBoxDisplaySplit_16.IsChecked = true;
                    break;
                case 25:
                    chkBoxDisplaySplit_25.IsChecked = true;
                    break;
                case 36:
                    chkBoxDisplaySplit_36.IsChecked = true;
                    break;
                case 49:
                    chkBoxDisplaySplit_49.IsChecked = true;
                    break;
                case 64:
                    chkBoxDisplaySplit_64.IsChecked = true;
                    break;
            }
        }
        /// <summary>
        /// 初期アサイン数により、モード設定一覧の表示非表示を決めます。
        /// </summary>
        /// <param name="operationScreenNumber"></param>
        private void setInitLayoutDisplay(int operationScreenNumber)
        {
            // Only the listed maxima reach collapsedLayout. Any other value, for example 8 or 0,
            // leaves every row shown as SetLayoutAllVisible left it. For maxima 4 through 13,
            // boxes 4A–4D are also disabled while 4E stays enabled. Maxima 16 and above leave them
            // enabled, and for 1–3 their rows are collapsed anyway.
            switch (operationScreenNumber)
            {
                case ONE_MAX_SCREEN:
                    collapsedLayout(ONE_MAX_SCREEN);
                    break;
                case 2:
                    collapsedLayout(TWO_MAX_SCREEN);
                    break;
                case 3:
                    collapsedLayout(THREE_MAX_SCREEN);
                    break;
                case FOUR_MAX_SCREEN:
                    // Disabling does not clear a stored tick; it only stops the user from changing
                    // it, and checkLayout still counts it on save.
                    chkBoxDisplaySplit_4A.IsEnabled = false;
                    chkBoxDisplaySplit_4B.IsEnabled = false;
                    chkBoxDisplaySplit_4C.IsEnabled = false;
                    chkBoxDisplaySplit_4D.IsEnabled = false;
                    collapsedLayout(FOUR_MAX_SCREEN);
                    break;
                case FIVE_MAX_SCREEN:
                    chkBoxDisplaySplit_4A.IsEnabled = false;
                    chkBoxDisplaySplit_4B.IsEnabled = false;
                    chkBoxDisplaySplit_4C.IsEnabled = false;
                    chkBoxDisplaySplit_4D.IsEnabled = false;
                    collapsedLayout(FIVE_MAX_SCREEN);
                    break;
                case SIX_MAX_SCREEN:
                    chkBoxDisplaySplit_4A.IsEnabled = false;
                    chkBoxDisplaySplit_4B.IsEnabled = false;
                    chkBoxDisplaySplit_4C.IsEnabled = false;
                    chkBoxDisplaySplit_4D.IsEnabled = false;
                    collapsedLayout(SIX_MAX_SCREEN);
                    break;
                case SEVEN_MAX_SCREEN:
                    chkBoxDisplaySplit_4A.IsEnabled = false;
                    chkBoxDisplaySplit_4B.IsEnabled = false;
                    chkBoxDisplaySplit_4C.IsEnabled = false;
                    chkBoxDisplaySplit_4D.IsEnabled = false;
                    collapsedLayout(SEVEN_MAX_SCREEN);
                    break;
                case NINE_MAX_SCREEN:
                    chkBoxDisplaySplit_4A.IsEnabled = false;
                    chkBoxDisplaySplit_4B.IsEnabled = false;
                    chkBoxDisplaySplit_4C.IsEnabled = false;
                    chkBoxDisplaySplit_4D.IsEnabled = false;
                    collapsedLayout(NINE_MAX_SCREEN);
                    break;
                case TEN_MAX_SCREEN:
                    chkBoxDisplaySplit_4A.IsEnabled = false;
                    chkBoxDisplaySplit_4B.IsEnabled = false;
                    chkBoxDisplaySplit_4C.IsEnabled = false;
                    chkBoxDisplaySplit_4D.IsEnabled = false;
                    collapsedLayout(TEN_MAX_SCREEN);
                    break;
                case THIRTEEN_MAX_SCREEN:
                    chkBoxDisplaySplit_4A.IsEnabled = false;
                    chkBoxDisplaySplit_4B.IsEnabled = false;
                    chkBoxDisplaySplit_4C.IsEnabled = false;
                    chkBoxDisplaySplit_4D.IsEnabled = false;
                    collapsedLayout(THIRTEEN_MAX_SCREEN);
                    break;
                case SIXTEEN_MAX_SCREEN:
                    collapsedLayout(SIXTEEN_MAX_SCREEN);
                    break;
                case TWENTYFIVE_MAX_SCREEN:
                    collapsedLayout(TWENTYFIVE_MAX_SCREEN);
                    break;
                case THRTYSIX_MAX_SCREEN:
                    collapsedLayout(THRTYSIX_MAX_SCREEN);
                    break;
                case FORTYNINE_MAX_SCREEN:
                    collapsedLayout(FORTYNINE_MAX_SCREEN);
                    break;
                case SIXTY_FOUR_MAX_SCREEN:
                    collapsedLayout(SIXTY_FOUR_MAX_SCREEN);
                    break;
            }
        }

        /// <summary>
        /// Unticks all 25 boxes so a rebuild starts from an empty selection before the stored codes
        /// are applied.
        /// </summary>
        private void setCheckOFF()
        {
            chkBoxDisplaySplit_1.IsChecked = false;

            chkBoxDisplaySplit_2A.IsChecked = false;
            chkBoxDisplaySplit_2B.IsChecked = false;

            chkBoxDisplaySplit_3A.IsChecked = false;
            chkBoxDisplaySplit_3B.IsChecked = false;
            chkBoxDisplaySplit_3C.IsChecked = false;

            chkBoxDisplaySplit_4.IsChecked = false;
            chkBoxDisplaySplit_4A.IsChecked = false;
            chkBoxDisplaySplit_4B.IsChecked = false;
            chkBoxDisplaySplit_4C.IsChecked = false;
            chkBoxDisplaySplit_4D.IsChecked = false;
            chkBoxDisplaySplit_4E.IsChecked = false;
                          
            chkBoxDisplaySplit_5.IsChecked = false;

            chkBoxDisplaySplit_6.IsChecked = false;
            chkBoxDisplaySplit_6A.IsChecked = false;

            chkBoxDisplaySplit_7.IsChecked = false;
            chkBoxDisplaySplit_7A.IsChecked = false;

            chkBoxDisplaySplit_9.IsChecked = false;

            chkBoxDisplaySplit_10.IsChecked = false;

            chkBoxDisplaySplit_13.IsChecked = false;
                          
            chkBoxDisplaySplit_16.IsChecked = false;

            chkBoxDisplaySplit_25.IsChecked = false;

            chkBoxDisplaySplit_36.IsChecked = false;

            chkBoxDisplaySplit_49.IsChecked = false;

            chkBoxDisplaySplit_64.IsChecked = false;
        }

        /// <summary>
        /// Hides every row whose threshold is above the maximum. The checks are independent, so all
        /// the lower cut-offs fire together. Example: MaxScreen 6 collapses rows 7, 7A, 9, 10, 13,
        /// 16, 25, 36, 49 and 64, while 1 through 6A stay visible. Row 1 is never hidden. This
        /// method only collapses rows, so SetLayoutAllVisible must run first to undo an earlier,
        /// smaller maximum.
        /// </summary>
        private void collapsedLayout(int MaxScreen)
        {
            if (MaxScreen < TWO_MAX_SCREEN)
            {
                stackDisplaySplit_2A.Visibility = Visibility.Collapsed;
                stackDisplaySplit_2B.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < THREE_MAX_SCREEN)
            {
                stackDisplaySplit_3A.Visibility = Visibility.Collapsed;
                stackDisplaySplit_3B.Visibility = Visibility.Collapsed;
                stackDisplaySplit_3C.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < FOUR_MAX_SCREEN)
            {
                stackDisplaySplit_4.Visibility = Visibility.Collapsed;
                stackDisplaySplit_4A.Visibility = Visibility.Collapsed;
                stackDisplaySplit_4B.Visibility = Visibility.Collapsed;
                stackDisplaySplit_4C.Visibility = Visibility.Collapsed;
                stackDisplaySplit_4D.Visibility = Visibility.Collapsed;
                stackDisplaySplit_4E.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < FIVE_MAX_SCREEN)
            {
                stackDisplaySplit_5.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < SIX_MAX_SCREEN)
            {
                stackDisplaySplit_6.Visibility = Visibility.Collapsed;
                stackDisplaySplit_6A.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < SEVEN_MAX_SCREEN)
            {
                stackDisplaySplit_7.Visibility = Visibility.Collapsed;
                stackDisplaySplit_7A.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < NINE_MAX_SCREEN)
            {
                stackDisplaySplit_9.Visibility = Visibility.Collapsed;
            }
            if (MaxScreen < TEN_MAX_SCREEN)
            {
                stackDisplaySplit_10.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < THIRTEEN_MAX_SCREEN)
            {
                stackDisplaySplit_13.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < SIXTEEN_MAX_SCREEN)
            {
                stackDisplaySplit_16.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < TWENTYFIVE_MAX_SCREEN)
            {
                stackDisplaySplit_25.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < THRTYSIX_MAX_SCREEN)
            {
                stackDisplaySplit_36.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < FORTYNINE_MAX_SCREEN)
            {
                stackDisplaySplit_49.Visibility = Visibility.Collapsed;
            }

            if (MaxScreen < SIXTY_FOUR_MAX_SCREEN)
            {
                stackDisplaySplit_64.Visibility = Visibility.Collapsed;
            }

            // Regardless of the maximum, rows 25, 36, 49 and 64 are hidden unless the option list
            // contains MORESCREEN. Example: with a maximum of 64 and no option, 16 is the largest
            // grid shown.
            if(!(ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MORESCREEN)))
            {
                // オプションが無効の場合UI変更
                stackDisplaySplit_25.Visibility = Visibility.Collapsed;
                stackDisplaySplit_36.Visibility = Visibility.Collapsed;
                stackDisplaySplit_49.Visibility = Visibility.Collapsed;
                stackDisplaySplit_64.Visibility = Visibility.Collapsed;
            }
        }              
                       
        /// <summary>
        /// Restores what collapsedLayout and setInitLayoutDisplay take away: all 25 rows visible
        /// and boxes 4A–4D enabled.
        /// </summary>
        private void SetLayoutAllVisible()
        {              
            stackDisplaySplit_1.Visibility = Visibility.Visible;
            stackDisplaySplit_2A.Visibility = Visibility.Visible;
            stackDisplaySplit_2B.Visibility = Visibility.Visible;
            stackDisplaySplit_3A.Visibility = Visibility.Visible;
            stackDisplaySplit_3B.Visibility = Visibility.Visible;
            stackDisplaySplit_3C.Visibility = Visibility.Visible;
            stackDisplaySplit_4.Visibility = Visibility.Visible;
            stackDisplaySplit_4A.Visibility = Visibility.Visible;
            stackDisplaySplit_4B.Visibility = Visibility.Visible;
            stackDisplaySplit_4C.Visibility = Visibility.Visible;
            stackDisplaySplit_4D.Visibility = Visibility.Visible;
            stackDisplaySplit_4E.Visibility = Visibility.Visible;
            stackDisplaySplit_5.Visibility = Visibility.Visible;
            stackDisplaySplit_6.Visibility = Visibility.Visible;
            stackDisplaySplit_6A.Visibility = Visibility.Visible;
            stackDisplaySplit_7.Visibility = Visibility.Visible;
            stackDisplaySplit_7A.Visibility = Visibility.Visible;
            stackDisplaySplit_9.Visibility = Visibility.Visible;
            stackDisplaySplit_10.Visibility = Visibility.Visible;
            stackDisplaySplit_13.Visibility = Visibility.Visible;
            stackDisplaySplit_16.Visibility = Visibility.Visible;
            stackDisplaySplit_25.Visibility = Visibility.Visible;
            stackDisplaySplit_36.Visibility = Visibility.Visible;
            stackDisplaySplit_49.Visibility = Visibility.Visible;
            stackDisplaySplit_64.Visibility = Visibility.Visible;
            chkBoxDisplaySplit_4A.IsEnabled = true;
            chkBoxDisplaySplit_4B.IsEnabled = true;
            chkBoxDisplaySplit_4C.IsEnabled = true;
            chkBoxDisplaySplit_4D.IsEnabled = true;
        }

        /// <summary>
        /// Reports unsaved changes as last computed by CheckInitValue. It does not compare the
        /// boxes itself.
        /// </summary>
        public bool SettingUpdateCheck()
        {
            return bInitValue;
        }

        /// <summary>
        /// Drops the change indicator and returns the heading to Normal weight. The snapshot is
        /// left as it is, so the next CheckInitValue can set the flag again. The save handler calls
        /// this before taking a new snapshot.
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            bInitValue = false;
            textDisplaySplit.FontWeight = FontWeights.Normal;
        }

        /// <summary>
        /// Copies each box's current tick into its snapshot field, treating null as false. It then
        /// recomputes, which now finds no difference: the heading goes Normal, the flag becomes
        /// false, and a SystemUpdateCheck notification is still raised.
        /// </summary>
        private void KeepInitValue()
        {
            chkBoxDisplaySplit_1IsChecked = chkBoxDisplaySplit_1.IsChecked != null ? (bool)chkBoxDisplaySplit_1.IsChecked : false;
            chkBoxDisplaySplit_2AIsChecked = chkBoxDisplaySplit_2A.IsChecked != null ? (bool)chkBoxDisplaySplit_2A.IsChecked : false;
            chkBoxDisplaySplit_2BIsChecked = chkBoxDisplaySplit_2B.IsChecked != null ? (bool)chkBoxDisplaySplit_2B.IsChecked : false;
            chkBoxDisplaySplit_3AIsChecked = chkBoxDisplaySplit_3A.IsChecked != null ? (bool)chkBoxDisplaySplit_3A.IsChecked : false;
            chkBoxDisplaySplit_3BIsChecked = chkBoxDisplaySplit_3B.IsChecked != null ? (bool)chkBoxDisplaySplit_3B.IsChecked : false;
            chkBoxDisplaySplit_3CIsChecked = chkBoxDisplaySplit_3C.IsChecked != null ? (bool)chkBoxDisplaySplit_3C.IsChecked : false;
            chkBoxDisplaySplit_4IsChecked = chkBoxDisplaySplit_4.IsChecked != null ? (bool)chkBoxDisplaySplit_4.IsChecked : false;
            chkBoxDisplaySplit_4AIsChecked = chkBoxDisplaySplit_4A.IsChecked != null ? (bool)chkBoxDisplaySplit_4A.IsChecked : false;
            chkBoxDisplaySplit_4BIsChecked = chkBoxDisplaySplit_4B.IsChecked != null ? (bool)chkBoxDisplaySplit_4B.IsChecked : false;
            chkBoxDisplaySplit_4CIsChecked = chkBoxDisplaySplit_4C.IsChecked != null ? (bool)chkBoxDisplaySplit_4C.IsChecked : false;
            chkBoxDisplaySplit_4DIsChecked = chkBoxDisplaySplit_4D.IsChecked != null ? (bool)chkBoxDisplaySplit_4D.IsChecked : false;
            chkBoxDisplaySplit_4EIsChecked = chkBoxDisplaySplit_4E.IsChecked != null ? (bool)chkBoxDisplaySplit_4E.IsChecked : false;
            chkBoxDisplaySplit_5IsChecked = chkBoxDisplaySplit_5.IsChecked != null ? (bool)chkBoxDisplaySplit_5.IsChecked : false;
            chkBoxDisplaySplit_6IsChecked = chkBoxDisplaySplit_6.IsChecked != null ? (bool)chkBoxDisplaySplit_6.IsChecked : false;
            chkBoxDisplaySplit_6AIsChecked = chkBoxDisplaySplit_6A.IsChecked != null ? (bool)chkBoxDisplaySplit_6A.IsChecked : false;
            chkBoxDisplaySplit_7IsChecked = chkBoxDisplaySplit_7.IsChecked != null ? (bool)chkBoxDisplaySplit_7.IsChecked : false;
            chkBoxDisplaySplit_7AIsChecked = chkBoxDisplaySplit_7A.IsChecked != null ? (bool)chkBoxDisplaySplit_7A.IsChecked : false;
            chkBoxDisplaySplit_9IsChecked = chkBoxDisplaySplit_9.IsChecked != null ? (bool)chkBoxDisplaySplit_9.IsChecked : false;
            chkBoxDisplaySplit_10IsChecked = chkBoxDisplaySplit_10.IsChecked != null ? (bool)chkBoxDisplaySplit_10.IsChecked : false;
            chkBoxDisplaySplit_13IsChecked = chkBoxDisplaySplit_13.IsChecked != null ? (bool)chkBoxDisplaySplit_13.IsChecked : false;
            chkBoxDisplaySplit_16IsChecked = chkBoxDisplaySplit_16.IsChecked != null ? (bool)chkBoxDisplaySplit_16.IsChecked : false;
            chkBoxDisplaySplit_25IsChecked = chkBoxDisplaySplit_25.IsChecked != null ? (bool)chkBoxDisplaySplit_25.IsChecked : false;
            chkBoxDisplaySplit_36IsChecked = chkBoxDisplaySplit_36.IsChecked != null ? (bool)chkBoxDisplaySplit_36.IsChecked : false;
            chkBoxDisplaySplit_49IsChecked = chkBoxDisplaySplit_49.IsChecked != null ? (bool)chkBoxDisplaySplit_49.IsChecked : false;
            chkBoxDisplaySplit_64IsChecked = chkBoxDisplaySplit_64.IsChecked != null ? (bool)chkBoxDisplaySplit_64.IsChecked : false;
            // This reset is overwritten straight away by CheckInitValue, which derives the flag
            // from the comparison.
            bInitValue = false;
            CheckInitValue();
        }

        private void CheckInitValue()
        {
            // The heading turns UltraBold when any one of the 25 boxes differs from its snapshot,
            // with null read as false. It returns to Normal only when every pair matches. Example:
            // the snapshot has 4 ticked and the user unticks it, so that pair is unequal, the
            // conjunction fails, and the heading turns bold.
            textDisplaySplit.FontWeight =
                !(((chkBoxDisplaySplit_1IsChecked == ( chkBoxDisplaySplit_1.IsChecked != null ? (bool)chkBoxDisplaySplit_1.IsChecked : false )) &&
                 (chkBoxDisplaySplit_2AIsChecked == ( chkBoxDisplaySplit_2A.IsChecked != null ? (bool)chkBoxDisplaySplit_2A.IsChecked : false )) &&
                 (chkBoxDisplaySplit_2BIsChecked == ( chkBoxDisplaySplit_2B.IsChecked != null ? (bool)chkBoxDisplaySplit_2B.IsChecked : false )) &&
                 (chkBoxDisplaySplit_3AIsChecked == ( chkBoxDisplaySplit_3A.IsChecked != null ? (bool)chkBoxDisplaySplit_3A.IsChecked : false )) &&
                 (chkBoxDisplaySplit_3BIsChecked == ( chkBoxDisplaySplit_3B.IsChecked != null ? (bool)chkBoxDisplaySplit_3B.IsChecked : false )) &&
                 (chkBoxDisplaySplit_3CIsChecked == ( chkBoxDisplaySplit_3C.IsChecked != null ? (bool)chkBoxDisplaySplit_3C.IsChecked : false )) &&
                 (chkBoxDisplaySplit_4IsChecked == ( chkBoxDisplaySplit_4.IsChecked != null ? (bool)chkBoxDisplaySplit_4.IsChecked : false )) &&
                 (chkBoxDisplaySplit_4AIsChecked == ( chkBoxDisplaySplit_4A.IsChecked != null ? (bool)chkBoxDisplaySplit_4A.IsChecked : false )) &&
                 (chkBoxDisplaySplit_4BIsChecked == ( chkBoxDisplaySplit_4B.IsChecked != null ? (bool)chkBoxDisplaySplit_4B.IsChecked : false )) &&
                 (chkBoxDisplaySplit_4CIsChecked == ( chkBoxDisplaySplit_4C.IsChecked != null ? (bool)chkBoxDisplaySplit_4C.IsChecked : false )) &&
                 (chkBoxDisplaySplit_4DIsChecked == ( chkBoxDisplaySplit_4D.IsChecked != null ? (bool)chkBoxDisplaySplit_4D.IsChecked : false )) &&
                 (chkBoxDisplaySplit_4EIsChecked == ( chkBoxDisplaySplit_4E.IsChecked != null ? (bool)chkBoxDisplaySplit_4E.IsChecked : false )) &&
                 (chkBoxDisplaySplit_5IsChecked == ( chkBoxDisplaySplit_5.IsChecked != null ? (bool)chkBoxDisplaySplit_5.IsChecked : false )) &&
                 (chkBoxDisplaySplit_6IsChecked == ( chkBoxDisplaySplit_6.IsChecked != null ? (bool)chkBoxDisplaySplit_6.IsChecked : false )) &&
                 (chkBoxDisplaySplit_6AIsChecked == ( chkBoxDisplaySplit_6A.IsChecked != null ? (bool)chkBoxDisplaySplit_6A.IsChecked : false )) &&
                 (chkBoxDisplaySplit_7IsChecked == ( chkBoxDisplaySplit_7.IsChecked != null ? (bool)chkBoxDisplaySplit_7.IsChecked : false )) &&
                 (chkBoxDisplaySplit_7AIsChecked == ( chkBoxDisplaySplit_7A.IsChecked != null ? (bool)chkBoxDisplaySplit_7A.IsChecked : false )) &&
                 (chkBoxDisplaySplit_9IsChecked == ( chkBoxDisplaySplit_9.IsChecked != null ? (bool)chkBoxDisplaySplit_9.IsChecked : false )) &&
                 (chkBoxDisplaySplit_10IsChecked == ( chkBoxDisplaySplit_10.IsChecked != null ? (bool)chkBoxDisplaySplit_10.IsChecked : false )) &&
                 (chkBoxDisplaySplit_13IsChecked == ( chkBoxDisplaySplit_13.IsChecked != null ? (bool)chkBoxDisplaySplit_13.IsChecked : false )) &&
                 (chkBoxDisplaySplit_16IsChecked == ( chkBoxDisplaySplit_16.IsChecked != null ? (bool)chkBoxDisplaySplit_16.IsChecked : false )) &&
                 (chkBoxDisplaySplit_25IsChecked == ( chkBoxDisplaySplit_25.IsChecked != null ? (bool)chkBoxDisplaySplit_25.IsChecked : false )) &&
                 (chkBoxDisplaySplit_36IsChecked == ( chkBoxDisplaySplit_36.IsChecked != null ? (bool)chkBoxDisplaySplit_36.IsChecked : false )) &&
                 (chkBoxDisplaySplit_49IsChecked == ( chkBoxDisplaySplit_49.IsChecked != null ? (bool)chkBoxDisplaySplit_49.IsChecked : false )) &&
                 (chkBoxDisplaySplit_64IsChecked == ( chkBoxDisplaySplit_64.IsChecked != null ? (bool)chkBoxDisplaySplit_64.IsChecked : false )))) ? FontWeights.UltraBold : FontWeights.Normal;
            // The flag is derived from the font weight just set, so after this method the two
            // always agree.
            bInitValue = textDisplaySplit.FontWeight == FontWeights.UltraBold ? true : false;
            // Raised on every call, whether or not anything differs, telling listeners that the
            // result of SettingUpdateCheck may have changed.
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }

        /// <summary>
        /// Routed-event signature of the same comparison, so it can be attached as a handler. The
        /// sender and event arguments are ignored.
        /// </summary>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            CheckInitValue();
        }
    }

}
