/*
 * Loads system settings from registry values and database models into this panel's controls, bolds
 * each row whose value differs from the loaded state, and on save checks screen counts against the
 * licensed options before writing everything back. The constructor runs InitializeSetting, which
 * builds the combo lists with GetMaxMonitorTable, hides rows by lineup, option and edition,
 * stripes the visible rows with SetBackground, loads the stored values and calls KeepInitValue to
 * record them as the baseline. Control events reach CheckInitValue, which sets the label weights
 * and the bInitValue flag. SaveBtn_Click holds a shared semaphore while it validates, writes
 * registry and database settings, notifies listeners and resets the baseline.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// システム設定画面の基本設定パーツ
    /// </summary>
    public partial class SystemInnerBasic : Grid
    {
        #region 画面数

        /// <summary>ミニハイクラス最大画面数</summary>
        private const int MAX_SCREEN_MINI = 20;
        /// <summary>ハイクラス最大画面数</summary>
        private const int MAX_SCREEN = 68;
        /// <summary>ウィンドウ数制限</summary>
        private const int NO_WINDOW = 0;
        private const int ONE_WINDOW = 1;
        private const int TWO_WINDOW = 2;
        private const int THREE_WINDOW = 3;
        /// <summary>レイアウトの画面数</summary>
        private const int ONE_SCREEN = 1;
        /// <summary>
        /// These values are used twice: as the Value column of the monitor combos built by
        /// GetMaxMonitorTable, and as the counts matched by SetDefaultLayoutInfo. The operation
        /// combo offers 1, 2, 3, 4, 5, 6, 7, 9, 10, 13 and 16, plus 25, 36, 49 and 64 with High.
        /// SetDefaultLayoutInfo has a case for each of those fifteen counts.
        /// </summary>
        private const int TWO_SCREEN = 2;
        private const int THREE_SCREEN = 3;
        private const int FOUR_SCREEN = 4;
        private const int FIVE_SCREEN = 5;
        private const int SIX_SCREEN = 6;
        private const int SEVEN_SCREEN = 7;
        private const int NINE_SCREEN = 9;
        private const int TEN_SCREEN = 10;
        private const int THIRTEEN_SCREEN = 13;
        /// <summary>
        /// 16 is the top list item when High is absent. InitializeSetting uses it as the clamp for
        /// loaded counts, and in the save branch without High it is the largest operation count the
        /// combo can supply.
        /// </summary>
        private const int SIXTEEN_SCREEN = 16;
        private const int TWENTYFIVE_SCREEN = 25;
        private const int THRTYSIX_SCREEN = 36;
        private const int FORTYNINE_SCREEN = 49;
        private const int SIXTY_FOUR_SCREEN = 64;

        #endregion

        /// <summary>レイアウト登録枠の数</summary>
        private const int Layout_Check_MAX_COUNT = 5;

        /// <summary>ツールチップ表示設定レジストリキー名</summary>
        private const string TOOLTIP_MODE_KEY_NAME = "ToolTipDisplay";
        #region private変数
        /// <summary>
        /// InitializeSetting fills this on each construction. The static lookups GetLanguageIndex
        /// and GetLanguageValue read it, so they need an instance to have loaded first.
        /// </summary>
        private static string[] _languages;
        /// <summary>
        /// This field is static, so all instances share the baseline that decides whether the
        /// layouts are reset.
        /// </summary>
        private static int _initOpeMaxMonitor;
        /// <summary>表示色形式</summary>
        private static int[] _dispColorFormats = new int[] { 0, 1, 2 };
        /// <summary>
        /// KeepInitValue takes this baseline snapshot and CheckInitValue compares against it, one
        /// field per row. Combo rows are held by SelectedIndex and switch or radio rows by their
        /// checked state. The download path row has no field here and relies on
        /// isChangeQuickDownloadPath instead.
        /// </summary>
        private int cmbLanguageSelectedIndex;
        private int cmbDateFormatSelectedIndex;
        private int cmbTimeFormatSelectedIndex;
        private int cmbMaxOPEMonitorSelectedIndex;
        private int cmbMaxLiveMonitor1SelectedIndex;
        private int cmbMaxLiveMonitor2SelectedIndex;
        private int cmbMaxLiveMonitor3SelectedIndex;
        private int cmbMaxLiveMonitor4SelectedIndex;
        private bool swBtnPlayContinueIsChecked;
        private int cmbAutoLogoutSelectedIndex;
        private bool radioFtpIsChecked;
        private bool radioHttpIsChecked;
        private int cmbPreDlTimeSelectedIndex;
        private int cmbDlTimeSelectedIndex;
        private bool radioN3rIsChecked;
        private bool radioMp4IsChecked;
        private bool swToolTipIsChecked;
        private bool swTabFixedIsChecked;

        /// <summary>
        /// True while any row differs from the values recorded by KeepInitValue.
        /// </summary>
        private bool bInitValue;
        /// <summary>
        /// BrowseFolder_Click sets this when a different folder is picked, and InitializeSetting
        /// sets it when no path was stored. CheckInitValue turns it directly into the weight of the
        /// download path row.
        /// </summary>
        private bool isChangeQuickDownloadPath;

        /// <summary>
        /// InitializeSetting fills both models by reference from the database, and they are kept
        /// for the panel's lifetime. SaveBtn_Click compares against their fields and then
        /// overwrites them, so after one save the next comparison is against the values this
        /// instance last wrote.
        /// </summary>
        private MaxMonitorSettingModel _maxMonitorSettingModel = new MaxMonitorSettingModel();
        private DownLoadSettingModel _downLoadSettingModel = new DownLoadSettingModel();

        /// <summary>
        /// Receives the entries built by SetDefaultLayoutInfo and is handed whole to
        /// UpdateLayoutSetting.
        /// </summary>
        private List<LayoutSettingModel> _layoutSettingModel = new List<LayoutSettingModel>();

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemInnerBasic()
        {
            // InitializeComponent must come first, because InitializeSetting reads and changes the
            // named controls it creates.
            this.InitializeComponent();
            // Loads every stored value into the controls and ends by recording them as the
            // baseline, so the panel starts with no row shown as changed.
            this.InitializeSetting();

            UserDataModel user = null;
            // The constructor disables Save for non-admins, and SaveBtn_Click checks the admin
            // flag again.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
            // Any AdminFlag other than 0 leaves Save enabled.
            if (user.AdminFlag == 0)
            {
                SaveBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// 保存ボタンが押されたら実施
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Every settings part shares this semaphore for database access, so only one save runs
            // at a time. It is released in the finally block, so each early return below still
            // frees it.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            // The try starts only after WaitAsync has completed, so the finally releases a
            // semaphore this call actually holds. That includes the cases where a message box ends
            // the save early or an exception is thrown.
            try
            {
                // 設定値を変数に入れ替える
                var opeMonitorScreenNum = (int)cmbMaxOPEMonitor.SelectedValue;
                // The live values come from the Value column, where the "--" item gives 0. The
                // checks below treat 0 as no live window.
                var liveMonitor1ScreenNum = (int)cmbMaxLiveMonitor1.SelectedValue;
                var liveMonitor2ScreenNum = (int)cmbMaxLiveMonitor2.SelectedValue;
                var liveMonitor3ScreenNum = (int)cmbMaxLiveMonitor3.SelectedValue;
                var liveMonitor4ScreenNum = (int)cmbMaxLiveMonitor4.SelectedValue;
                // Stays 0 unless one of the two branches below overwrites it. It is only used for
                // the total-screen checks.
                var maxUserLicenseScreens = 0;

                //Max-Highオプションでは管理者以外のユーザーの画面数が設定値を超えていないか確認
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MaxHigh))
                {
                    // GetUserList fills this, limited by the configured MaxUser count.
                    Collection<UserSettingDataModel> userData = null;
                    // Only a return value of 0 is treated as success. On any other result the
                    // per-user check is skipped and the save continues.
                    if (ASDBRemoteObjectWrapper.GetUserList(ref userData, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                    {
                        // The loop stops at the first non-admin whose stored maximum is above the
                        // new value for the same window, so only one message is shown however many
                        // users exceed it. For example, a user stored with 16 operation screens
                        // blocks a save that lowers the operation combo to 9.
                        foreach (UserSettingDataModel userSetting in userData)
                        {
                            // Only an AdminFlag of exactly 1 skips the user. Every other flag
                            // value is checked.
                            if (userSetting.AdminFlag != 1)//アドミン以外
                            {
                                int _opeMonitorScreenNum = userSetting.MaxMonitorInfo.OpeMonitorMax;
                                int _liveMonitorScreenNum = userSetting.MaxMonitorInfo.LiveMonitorMax;
                                int _liveMonitor1ScreenNum = userSetting.MaxMonitorInfo.Live1MonitorMax;
                                int _liveMonitor2ScreenNum = userSetting.MaxMonitorInfo.Live2MonitorMax;
                                int _liveMonitor3ScreenNum = userSetting.MaxMonitorInfo.Live3MonitorMax;

                                // The stored fields are shifted by one against the combo boxes.
                                // OpeMonitorMax maps to the operation combo, LiveMonitorMax to
                                // live 1, Live1MonitorMax to live 2, and so on. The same mapping
                                // is used when writing the model further down.
                                if (_opeMonitorScreenNum > opeMonitorScreenNum ||
                                    _liveMonitorScreenNum > liveMonitor1ScreenNum ||
                                    _liveMonitor1ScreenNum > liveMonitor2ScreenNum ||
                                    _liveMonitor2ScreenNum > liveMonitor3ScreenNum ||
                                    _liveMonitor3ScreenNum > liveMonitor4ScreenNum)
                                {
                                    // Returning here leaves the registry and database untouched,
                                    // because every write in this method comes after the checks.
                                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_SET_0002_0001_005, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                                    return;
                                }
                            }
                        }
                    }
                }
                //Highオプションではマルチモニタ行数を考慮して最大設定画面数を再設定
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High))
                {
                    //設定値の総画面数
                    maxUserLicenseScreens = opeMonitorScreenNum + liveMonitor1ScreenNum + liveMonitor2ScreenNum + liveMonitor3ScreenNum + liveMonitor4ScreenNum;
                    // Live 2 to 4 may only be set when live 1 is set. This check runs before the
                    // total check, so this message takes priority.
                    if (liveMonitor1ScreenNum == 0)
                    {
                        // ライブウィンドウが無い場合
                        if (liveMonitor2ScreenNum != 0 || liveMonitor3ScreenNum != 0 || liveMonitor4ScreenNum != 0)
                        {
                            // ライブ1ウィンドウが無いのにLive2～4がある場合
                            MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_SET_0002_0001_004, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                            // Like every early return in the checks, this happens before anything
                            // is written. Example: live 1 at "--" (0) with live 3 at 4 ends the
                            // save here.
                            return;
                        }
                    }

                    // With the Max option, going over 68 in total blocks the save. Without it, all
                    // live monitors are set to 0 and only the operation count is kept.
                    if (maxUserLicenseScreens > MAX_SCREEN)
                    {
                        // 選択可能な最大画面数を超えた場合、オプションが契約されていれば警告、未契約ならライブ監視の設定値を補正
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Max))
                        {
                            // Example: 16 + 25 + 16 + 9 + 4 = 70, which is more than 68, so with
                            // Max the save stops here. A total of exactly 68 passes.
                            MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_SET_0002_0001_002, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                            return;
                        }
                        else
                        {
                            // Only these local copies change. The combos keep their selections,
                            // but the zeroed counts are what the monitor model receives below.
                            // Example: operation 64 plus live 1 at 9 totals 73, so without Max
                            // only the 64 is kept.
                            liveMonitor1ScreenNum = 0;
                            liveMonitor2ScreenNum = 0;
                            liveMonitor3ScreenNum = 0;
                            liveMonitor4ScreenNum = 0;
                        }
                    }
                }
                else
                {
                    //設定値の総画面数
                    maxUserLicenseScreens = opeMonitorScreenNum + liveMonitor1ScreenNum;

                    // In this branch only the operation monitor and live 1 count towards the limit
                    // of 20. Live 2 to 4 are ignored.
                    if (maxUserLicenseScreens > MAX_SCREEN_MINI)
                    {
                        // オプションが未契約でカスタムウィンドウ利用時にも警告を表示
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Max))
                        {
                            // Reached only in the branch without High, where the limit of 20
                            // covers the operation and live 1 counts together. Example: 16 + 9 =
                            // 25 is more than 20, so with Max the save stops here.
                            MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_SET_0002_0001_003, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                            return;
                        }
                        else
                        {
                            // 残りの画面数をライブ監視に割り当てる
                            var tmp = MAX_SCREEN_MINI - opeMonitorScreenNum;

                            // Example: operation 16 with live 1 at 9 gives 25, so live 1 becomes
                            // 20 − 16 = 4. Without High the operation list stops at 16, so the
                            // result is at least 4. It need not be one of the list values:
                            // operation 9 with live 1 at 13 gives 11, which is stored as 11.
                            liveMonitor1ScreenNum = tmp;
                            liveMonitor2ScreenNum = 0;
                            liveMonitor3ScreenNum = 0;
                            liveMonitor4ScreenNum = 0;
                        }
                    }
                }

                UserDataModel user = null;
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
                // The admin state is read again at save time, so the decision no longer depends on
                // the button being enabled in the constructor.
                if (user.AdminFlag == 0)
                {
                    // This admin check comes after the screen-count checks, so a non-admin with
                    // invalid counts sees the count warning first. In either case nothing has been
                    // written when it returns.
                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0008, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }

                #region PC-MORなら設定値チェック

                // This block only shows a warning. Execution continues past it, and the values are
                // saved even when okFlg is false.
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MaxHigh))       //Max-high
                {
                    // Both limits are read as integers each time Save is pressed. pcMorMaxScreen
                    // is compared with each window's screen count, and pcMorMaxMonitor is compared
                    // in the first condition and in the switch below.
                    var pcMorMaxScreen = PcMorInfoManager.Instance.GetValueToInt("PCMORMaxScreen");
                    var pcMorMaxMonitor = PcMorInfoManager.Instance.GetValueToInt("PCMORMaxMonitor");
                    // Starts true, and any failed check sets it false. The first three checks form
                    // an else-if chain, so once one of them fails the later ones in that chain are
                    // not evaluated.
                    var okFlg = true;

                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Max))     //Max
                    {
                        // A pcMorMaxMonitor of 0 stands for a single monitor, as the case labels
                        // below show. Any live screen count at all is then over the limit.
                        if (pcMorMaxMonitor == 0 && liveMonitor1ScreenNum > 0)
                        {//モニタ枚数が1枚で、ライブ監視画面が1枚以上の場合上限数チェック
                            // Example: pcMorMaxMonitor 0 with live 1 at 1 fails here, before any
                            // screen cap is looked at.
                            okFlg = false;
                        }
                        else if (opeMonitorScreenNum > pcMorMaxScreen
                            || liveMonitor1ScreenNum > pcMorMaxScreen)
                        {
                            // Example: with pcMorMaxScreen 16, an operation count of 25 or a live
                            // 1 count of 25 fails here. Values equal to the cap pass.
                            okFlg = false;
                        }
                        else if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High))    //High
                        {
                            // Each case allows one more live monitor than the previous one. Every
                            // value above the last allowed live monitor must be 0. Case 4 and any
                            // unlisted value add no restriction.
                            switch (pcMorMaxMonitor)
                            {
                                case 0://1台
                                    if (
                                        (liveMonitor1ScreenNum + liveMonitor2ScreenNum + liveMonitor3ScreenNum + liveMonitor4ScreenNum) > 0)
                                    {
                                        //ライブ2〜4に値が格納されていたら上限数オーバー
                                        okFlg = false;
                                    }
                                    break;
                                // Example: pcMorMaxMonitor 1 with live 1 at 4 and live 2 at 1
                                // fails, because live 2 to 4 sum to 1.
                                case 1://2台
                                    if ((liveMonitor2ScreenNum + liveMonitor3ScreenNum + liveMonitor4ScreenNum) > 0)
                                    {
                                        //ライブ3〜4に値が格納されていたら上限数オーバー
                                        okFlg = false;
                                    }
                                    break;
                                case 2://3台
                                    // Example: pcMorMaxMonitor 2 with live 3 at 1 fails, while
                                    // live 1 and live 2 may both be set.
                                    if ((liveMonitor3ScreenNum + liveMonitor4ScreenNum) > 0)
                                    {
                                        // ライブ4に値が格納されていたら上限数オーバー
                                        okFlg = false;
                                    }
                                    break;
                                case 3://4台
                                    // Example: pcMorMaxMonitor 3 accepts values on live 1 to 3 and
                                    // fails only when live 4 is above 0.
                                    if (liveMonitor4ScreenNum > 0)
                                    {
                                        //ライブ5に値が格納されていたら上限数オーバー
                                        okFlg = false;
                                    }
                                    break;
                                case 4://5台以上
                                    break;
                            }

                            if (okFlg == true)
                            {
                                // This runs only if the monitor-count check passed. It applies the
                                // per-monitor screen cap to live 2 to 4 as well. The operation
                                // monitor and live 1 were already capped above.
                                if (liveMonitor2ScreenNum > pcMorMaxScreen
                                    || liveMonitor3ScreenNum > pcMorMaxScreen
                                    || liveMonitor4ScreenNum > pcMorMaxScreen)
                                {
                                    // Example: pcMorMaxMonitor 4, pcMorMaxScreen 9 and live 3 at
                                    // 16 passes the switch but fails here.
                                    okFlg = false;
                                }
                            }
                        }
                    }
                    else//Mid
                    {
                        // Without Max, only the operation monitor is capped, because the live rows
                        // are hidden for this option.
                        if (opeMonitorScreenNum > pcMorMaxScreen)
                        {
                            // Example: with pcMorMaxScreen 9, an operation count of 13 fails while
                            // 9 passes.
                            okFlg = false;
                        }
                    }

                    if (okFlg == false)
                    {
                        // Shown once, however many checks failed.
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_SET_0002_0001_001, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                    }
                }

                #endregion

                //変更値とMasterWindowへ変更通知用変数(変数名に依存しないようにしておくこと)
                bool isChangeConfigReg = false;
                #region 各設定値保存

                // All later registry writes and the final SaveRegistry use this section name. The
                // reads here and in InitializeSetting spell the same name as a literal, so the two
                // must stay equal for a change to be detected and reloaded.
                const string LANGUAGE_SECTION_NAME = "ASM300_Setting";

                // The old value is read before the write so that a change can be detected. A
                // language change sets the restart flag.
                var orgCmbLanguageValue = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
                // The combo index is turned into a language code through _languages. For example,
                // index 7 gives "zh-CN".
                var langValue = GetLanguageValue(cmbLanguage.SelectedIndex);
                // The new code is written even when it equals the old one. Every registry value in
                // this region is rewritten on each save, and only the comparisons decide the
                // restart flag.
                RegistryRemoteObjectWrapper.SetStringRegistry(LANGUAGE_SECTION_NAME, "LanguageSetting", langValue);

                // This is a plain string comparison. A stored "fr" with "en" now selected sets the
                // flag. So does a stored value that is not exactly one of the codes, such as "EN",
                // because loading resolved it to index 0 and "ja" is written now.
                if (orgCmbLanguageValue != langValue)
                {
                    isChangeConfigReg = true; // 言語設定変更あり
                }

                // The date and time formats are stored as the combo index itself.
                // InitializeSetting puts that same number back into SelectedIndex.
                var orgCmbDateFormatValue = RegistryRemoteObjectWrapper.GetIntRegistry(LANGUAGE_SECTION_NAME, "DateFormatSetting");
                var dateFormatValue = cmbDateFormat.SelectedIndex;
                RegistryRemoteObjectWrapper.SetIntRegistry(LANGUAGE_SECTION_NAME, "DateFormatSetting", dateFormatValue);

                if (orgCmbDateFormatValue != dateFormatValue)
                {
                    isChangeConfigReg = true; // 日付形式変更あり

                    // Indexes 0 to 4 match the combo order used here. Any other index falls back
                    // to yyyy/MM/dd.
                    var dateFormat = "";        // 初期値はyyyy/MM/dd
                    switch (dateFormatValue)
                    {
                        case 1: // mm/dd/yyyy
                            dateFormat = "MM/dd/yyyy";
                            break;
                        case 3: // dd/MM/yyyy
                            dateFormat = "dd/MM/yyyy";
                            break;

                        case 4: // dd/MMM/yyyy
                            dateFormat = "dd/MMM/yyyy";
                            break;

                        case 2: // MMM/dd/yyyy
                            dateFormat = "MMM/dd/yyyy";
                            break;

                        case 0:
                        default:// yyyy/MM/dd
                            dateFormat = "yyyy/MM/dd";
                            break;
                    }

                    // The new pattern is applied only when the selection changed. It is set on the
                    // current thread's culture, so other threads keep their own pattern.
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = dateFormat;
                }

                var orgCmbTimeFormatValue = RegistryRemoteObjectWrapper.GetIntRegistry(LANGUAGE_SECTION_NAME, "TimeFormatSetting");
                var timeFormatValue = cmbTimeFormat.SelectedIndex;
                RegistryRemoteObjectWrapper.SetIntRegistry(LANGUAGE_SECTION_NAME, "TimeFormatSetting", timeFormatValue);

                // Unlike the date format, no culture pattern is changed for the time format. Only
                // the registry value and the restart flag are affected.
                if (orgCmbTimeFormatValue != timeFormatValue)
                {
                    isChangeConfigReg = true; // 時刻形式変更あり
                }
                //カラー設定
                RegistryRemoteObjectWrapper.SetIntRegistry(LANGUAGE_SECTION_NAME, "ColorTypeSetting", _dispColorFormats[2]);
                //除外オプション Live継続再生
                RegistryRemoteObjectWrapper.SetIntRegistry(LANGUAGE_SECTION_NAME, "PlayContinue", this.SwitchButtonCheck(this.swBtnPlayContinue));
                // 自動ログアウト
                RegistryRemoteObjectWrapper.SetIntRegistry(LANGUAGE_SECTION_NAME, "AutoLogout", (int)cmbAutoLogout.SelectedValue);
                // ツールチップ
                int toolTipFlg = 0;
                // The cast assumes IsChecked is never null. A switch with a null state would throw
                // here.
                if ((bool)swToolTip.IsChecked)
                {
                    toolTipFlg = 1;
                }
                else
                {
                    toolTipFlg = 0;
                }
                // Written as 1 or 0. On load only 0 reads as off, so any stored nonzero value
                // becomes 1 after a save.
                RegistryRemoteObjectWrapper.SetIntRegistry(LANGUAGE_SECTION_NAME, TOOLTIP_MODE_KEY_NAME, toolTipFlg);

                // 固定配置
                int tabFixedtFlg = swTabFixed.IsChecked ? 1 : 0;
                RegistryRemoteObjectWrapper.SetIntRegistry(LANGUAGE_SECTION_NAME, "TabFixedSetting", tabFixedtFlg);

                // The registry values set above are committed in one call for the whole section.
                // Values set before this point are not yet persisted.
                RegistryRemoteObjectWrapper.SaveRegistry(LANGUAGE_SECTION_NAME);

                #endregion

                #region Db登録
                // ライブ監視1の同時表示台数
                if (this._maxMonitorSettingModel.LiveMonitorMax != liveMonitor1ScreenNum)
                    isChangeConfigReg = true;
                // Changing any monitor count also triggers the restart notification below, not
                // just the language or format settings.
                this._maxMonitorSettingModel.LiveMonitorMax = liveMonitor1ScreenNum;

                // ライブ監視2の同時表示台数
                if (this._maxMonitorSettingModel.Live1MonitorMax != liveMonitor2ScreenNum)
                    isChangeConfigReg = true;
                this._maxMonitorSettingModel.Live1MonitorMax = liveMonitor2ScreenNum;

                // ライブ監視3の同時表示台数
                if (this._maxMonitorSettingModel.Live2MonitorMax != liveMonitor3ScreenNum)
                    isChangeConfigReg = true;
                this._maxMonitorSettingModel.Live2MonitorMax = liveMonitor3ScreenNum;

                // ライブ監視4の同時表示台数
                if (this._maxMonitorSettingModel.Live3MonitorMax != liveMonitor4ScreenNum)
                    isChangeConfigReg = true;
                this._maxMonitorSettingModel.Live3MonitorMax = liveMonitor4ScreenNum;

                // オペレーション監視の同時表示台数
                if (this._maxMonitorSettingModel.OpeMonitorMax != opeMonitorScreenNum)
                    isChangeConfigReg = true;
                // Example without High: a stored 36 is loaded as 16, so the model still holds 36
                // while the combo shows 16. Saving without changes compares 16 with 36 and sets
                // the restart flag. Because 16 equals _initOpeMaxMonitor, the layouts are not
                // reset.
                this._maxMonitorSettingModel.OpeMonitorMax = opeMonitorScreenNum;

                // The values sent are the adjusted local counts, so zeroed or reassigned live
                // counts from the checks above are what get stored. The combos keep showing the
                // user's picks.
                ASDBRemoteObjectWrapper.UpdateMaxMonitorSetting(this._maxMonitorSettingModel);
                #endregion

                #region クイックダウンロードの設定値をDBへ保存
                {
                    // These are the Value column numbers, stored as they stand: 0, 5, 10 or 15 for
                    // the pre-download list and 30 to 3600 for the download list.
                    this._downLoadSettingModel.QuickDlPreDlTime = (int)cmbPreDlTime.SelectedValue;
                    this._downLoadSettingModel.QuickDlDlTime = (int)cmbDlTime.SelectedValue;
                    // N3r is stored as 0 and anything else as 1, so an unchecked N3r button always
                    // saves as MP4.
                    this._downLoadSettingModel.QuickDlFileFormat = this.N3rRadioButtonCheck(radioN3r);
                    // radioFtp is passed, not radioHttp, so the HTTP button's state is not read
                    // here at all.
                    this._downLoadSettingModel.N3rDlMethodNx = this.FtpRadioButtonCheck(radioFtp);
                    // The text box value is stored as shown. That is either the expanded loaded
                    // path or the folder last chosen in BrowseFolder_Click.
                    this._downLoadSettingModel.QuickDlPath = tbQuickDownloadPath.Text;
                    // Unlike the monitor model, no comparison is made here, so a change to the
                    // download settings does not set the restart flag by itself.
                    ASDBRemoteObjectWrapper.UpdateDownLoadSetting(this._downLoadSettingModel);
                }
                #endregion

                #region レイアウトの設定値をDBへ保存
                // The default layouts are rewritten only when the operation count differs from the
                // value loaded or last saved. Changing only the live counts leaves the layouts
                // alone.
                if (opeMonitorScreenNum != _initOpeMaxMonitor)
                {
                    // The message offers only OK, so the layouts are replaced once it is closed.
                    // The user cannot decline here.
                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.TAB_SET_0002_0001_006, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0009, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                    // デフォルトレイアウトを登録する。
                    this.SetDefaultLayoutInfo(opeMonitorScreenNum);
                    // _layoutSettingModel is only added to by SetDefaultLayoutInfo and is never
                    // emptied in this class. The list passed here holds every entry added during
                    // this instance's lifetime.
                    ASDBRemoteObjectWrapper.UpdateLayoutSetting(this._layoutSettingModel);
                }
                #endregion

                // This becomes the new baseline, so a second save with the same count does not
                // reset the layouts again.
                _initOpeMaxMonitor = opeMonitorScreenNum;

                // Raised on every save that gets past the checks, before the restart notification.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);
                // The flag is set on every successful save path, whether or not anything changed.
                MasterWindow._dbUnsyncFlg = true;

                // isChangeConfigReg covers language, date, time and any monitor count. All of them
                // lead to the restart notification.
                if (isChangeConfigReg)
                {
                    // 言語設定変更、日付形式変更、時刻形式変更があれば再起動処理
                    this.Cursor = Cursors.Wait;
                    // The wait cursor is shown only while this call runs and is set back to the
                    // arrow right after it returns.
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
                    this.Cursor = Cursors.Arrow;
                }

                // The panel's host window becomes the owner of the saved message box.
                Window saveMessage = Window.GetWindow(this);
                ASMMessageBox newWindow = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,
                        SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                    MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, saveMessage, false);
                // The semaphore is still held while this dialog is open, so other parts waiting
                // for database access stay blocked until it is closed. It is shown on every save
                // that reaches this point, whether or not the restart flag was set.
                newWindow.ShowDialog();

                // The bold markers are cleared first. KeepInitValue then records the saved state
                // as the new baseline.
                this.SettingUpdateCheckClear();
                // The baseline is read from the controls, not from the stored values. When the
                // checks above zeroed or reassigned live counts, the combos still show the
                // original picks, and those picks become the new baseline.
                this.KeepInitValue();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 設定値の変更有無を取得する
        /// </summary>
        /// <returns>設定値に変更があるか</returns>
        public bool SettingUpdateCheck()
        {
            // This is true while at least one row differs from its baseline, that is, while at
            // least one label is shown in bold.
            return this.bInitValue;
        }

        /// <summary>
        /// SettingUpdateCheck()で変更あり判定になった後に呼ぶこと。
        /// SettingUpdateCheckのフラグをクリアする
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            // This only resets the flag and the weights; the baseline values are left as they are.
            // Follow it with KeepInitValue, as the save path does, or the next CheckInitValue call
            // will bold the rows again.
            this.bInitValue = false;

            // Unlike CheckInitValue, this raises no SystemUpdateCheck notification. On the save
            // path that notification comes from the KeepInitValue call that follows.
            this.textLanguage.FontWeight = FontWeights.Normal;
            this.textDateFormat.FontWeight = FontWeights.Normal;
            this.textTimeFormat.FontWeight = FontWeights.Normal;
            this.textMaxOPEMonitor.FontWeight = FontWeights.Normal;
            this.textMaxLiveMonitor1.FontWeight = FontWeights.Normal;
            this.textMaxLiveMonitor2.FontWeight = FontWeights.Normal;
            this.textMaxLiveMonitor3.FontWeight = FontWeights.Normal;
            this.textMaxLiveMonitor4.FontWeight = FontWeights.Normal;
            this.textPlayContinue.FontWeight = FontWeights.Normal;
            this.textAutoLogout.FontWeight = FontWeights.Normal;
            this.textDlMethod.FontWeight = FontWeights.Normal;
            this.textPreDlTime.FontWeight = FontWeights.Normal;
            this.textDlTime.FontWeight = FontWeights.Normal;
            this.textFileFormat.FontWeight = FontWeights.Normal;
            this.textToolTip.FontWeight = FontWeights.Normal;
            this.textTabFixed.FontWeight = FontWeights.Normal;
            this.tbQuickDownloadPath.FontWeight = FontWeights.Normal;
            this.tbQuickDownloadPath.FontWeight = FontWeights.Normal;
        }

        /// <summary>
        /// 初期値を保存する
        /// </summary>
        private void KeepInitValue()
        {
            // The comparison is by index, not by stored value. Reordering a combo's items changes
            // which values count as unchanged.
            this.cmbLanguageSelectedIndex = this.cmbLanguage.SelectedIndex;
            this.cmbDateFormatSelectedIndex = this.cmbDateFormat.SelectedIndex;
            this.cmbTimeFormatSelectedIndex = this.cmbTimeFormat.SelectedIndex;
            this.cmbMaxOPEMonitorSelectedIndex = this.cmbMaxOPEMonitor.SelectedIndex;
            this.cmbMaxLiveMonitor1SelectedIndex = this.cmbMaxLiveMonitor1.SelectedIndex;
            this.cmbMaxLiveMonitor2SelectedIndex = this.cmbMaxLiveMonitor2.SelectedIndex;
            this.cmbMaxLiveMonitor3SelectedIndex = this.cmbMaxLiveMonitor3.SelectedIndex;
            this.cmbMaxLiveMonitor4SelectedIndex = this.cmbMaxLiveMonitor4.SelectedIndex;
            // The switch and radio states are cast to bool, so each one must be true or false
            // here. InitializeSetting sets every one of them explicitly before this first runs.
            this.swBtnPlayContinueIsChecked = (bool)this.swBtnPlayContinue.IsChecked;
            this.cmbAutoLogoutSelectedIndex = this.cmbAutoLogout.SelectedIndex;
            // Both buttons of each radio pair are recorded. CheckInitValue compares the pair
            // together, so a switch in either direction marks the one row.
            this.radioFtpIsChecked = (bool)this.radioFtp.IsChecked;
            this.radioHttpIsChecked = (bool)this.radioHttp.IsChecked;
            this.cmbPreDlTimeSelectedIndex = this.cmbPreDlTime.SelectedIndex;
            this.cmbDlTimeSelectedIndex = this.cmbDlTime.SelectedIndex;
            this.radioN3rIsChecked = (bool)this.radioN3r.IsChecked;
            this.radioMp4IsChecked = (bool)this.radioMp4.IsChecked;
            this.swToolTipIsChecked = (bool)this.swToolTip.IsChecked;
            this.swTabFixedIsChecked = (bool)this.swTabFixed.IsChecked;

            // The path flag is reset here. A default path filled in during loading is therefore
            // not shown as changed once this runs at the end of InitializeSetting.
            this.bInitValue = false;
            this.isChangeQuickDownloadPath = false;
            // Comparing the controls with the values just copied makes every combo, switch and
            // radio row Normal and leaves bInitValue false. The call also sends the
            // SystemUpdateCheck notification.
            this.CheckInitValue();
        }

        /// <summary>
        /// 初期値と変更値を比較する
        /// </summary>
        private void CheckInitValue()
        {
            // UltraBold marks a changed row. The check below reads the weights back to decide
            // bInitValue, so weight and change state must stay tied together.
            this.textLanguage.FontWeight = (this.cmbLanguageSelectedIndex == this.cmbLanguage.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textDateFormat.FontWeight = (this.cmbDateFormatSelectedIndex == this.cmbDateFormat.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textTimeFormat.FontWeight = (this.cmbTimeFormatSelectedIndex == this.cmbTimeFormat.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            // Example: with a baseline of index 3, picking index 4 bolds the operation row.
            // Picking index 3 again returns it to Normal, because only the index is compared.
            this.textMaxOPEMonitor.FontWeight = (this.cmbMaxOPEMonitorSelectedIndex == this.cmbMaxOPEMonitor.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textMaxLiveMonitor1.FontWeight = (this.cmbMaxLiveMonitor1SelectedIndex == this.cmbMaxLiveMonitor1.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textMaxLiveMonitor2.FontWeight = (this.cmbMaxLiveMonitor2SelectedIndex == this.cmbMaxLiveMonitor2.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textMaxLiveMonitor3.FontWeight = (this.cmbMaxLiveMonitor3SelectedIndex == this.cmbMaxLiveMonitor3.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textMaxLiveMonitor4.FontWeight = (this.cmbMaxLiveMonitor4SelectedIndex == this.cmbMaxLiveMonitor4.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textPlayContinue.FontWeight = (this.swBtnPlayContinueIsChecked == (bool)this.swBtnPlayContinue.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textAutoLogout.FontWeight = (this.cmbAutoLogoutSelectedIndex == this.cmbAutoLogout.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            // The stored bools are compared with the nullable IsChecked values. A null state
            // therefore counts as different from both true and false, and the row is bolded.
            this.textDlMethod.FontWeight = (this.radioFtpIsChecked == this.radioFtp.IsChecked && this.radioHttpIsChecked == this.radioHttp.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textPreDlTime.FontWeight = (this.cmbPreDlTimeSelectedIndex == this.cmbPreDlTime.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textDlTime.FontWeight = (this.cmbDlTimeSelectedIndex == this.cmbDlTime.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textFileFormat.FontWeight = (this.radioN3rIsChecked == this.radioN3r.IsChecked && this.radioMp4IsChecked == this.radioMp4.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textToolTip.FontWeight = (this.swToolTipIsChecked == (bool)this.swToolTip.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            this.textTabFixed.FontWeight = (this.swTabFixedIsChecked == (bool)this.swTabFixed.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            // The download path is not compared with a baseline. It follows the flag set by the
            // folder dialog, and both of its text blocks share one weight.
            this.tbQuickDownloadPathItem.FontWeight = (this.isChangeQuickDownloadPath) ? FontWeights.UltraBold : FontWeights.Normal;
            this.tbQuickDownloadPath.FontWeight = this.tbQuickDownloadPathItem.FontWeight;

            // Every row label is tested except tbQuickDownloadPath, whose weight is a copy of
            // tbQuickDownloadPathItem's. A row added to the panel must be added both to the weight
            // assignments above and to this test, or its change will not be reported.
            if (this.textLanguage.FontWeight == FontWeights.UltraBold ||
                this.textDateFormat.FontWeight == FontWeights.UltraBold ||
                this.textTimeFormat.FontWeight == FontWeights.UltraBold ||
                this.textMaxOPEMonitor.FontWeight == FontWeights.UltraBold ||
                this.textMaxLiveMonitor1.FontWeight == FontWeights.UltraBold ||
                this.textMaxLiveMonitor2.FontWeight == FontWeights.UltraBold ||
                this.textMaxLiveMonitor3.FontWeight == FontWeights.UltraBold ||
                this.textMaxLiveMonitor4.FontWeight == FontWeights.UltraBold ||
                this.textPlayContinue.FontWeight == FontWeights.UltraBold ||
                this.textAutoLogout.FontWeight == FontWeights.UltraBold ||
                this.textDlMethod.FontWeight == FontWeights.UltraBold ||
                this.textPreDlTime.FontWeight == FontWeights.UltraBold ||
                this.textDlTime.FontWeight == FontWeights.UltraBold ||
                this.textFileFormat.FontWeight == FontWeights.UltraBold ||
                this.textToolTip.FontWeight == FontWeights.UltraBold ||
                this.textTabFixed.FontWeight == FontWeights.UltraBold ||
                this.tbQuickDownloadPathItem.FontWeight == FontWeights.UltraBold)
            {
                this.bInitValue = true;
            }
            else
            {
                this.bInitValue = false;
            }

            // This notification is raised on every call, including during initial loading and
            // after saving, whether or not the state changed.
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }

        /// <summary>
        /// コンボボックスやスイッチボタンなどの設定する項目を決める
        /// </summary>
        private void InitializeSetting()
        {
            // Empty tables are the default. Only the first lineup branch replaces them, and they
            // are bound only inside that branch.
            var ope35Table = new DataTable();
            var live35Table = new DataTable();

            // Only the ASM300 line fills the monitor combos. On other lines they keep no items,
            // and the casts of SelectedValue during save would fail if reached.
            if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM300) // ASM300
            {
                // The operation items start at 1 with no "--" entry: 11 items without High, 15
                // with it.
                ope35Table = this.GetMaxMonitorTable("OpeMonitorTable", ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High), false);
                // The live table adds "--" for 0, giving 12 items without High and 16 with it.
                live35Table = this.GetMaxMonitorTable("LiveMonitorTable", ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High), true);
                // Without Max, all live rows are hidden and their combos get no items. Only the
                // operation combo is filled.
                if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Max))
                {
                    this.MaxLiveMonitor1Area.Visibility = Visibility.Collapsed;
                    this.MaxLiveMonitor2Area.Visibility = Visibility.Collapsed;
                    this.MaxLiveMonitor3Area.Visibility = Visibility.Collapsed;
                    this.MaxLiveMonitor4Area.Visibility = Visibility.Collapsed;
                    this.cmbMaxOPEMonitor.ItemsSource = ope35Table.DefaultView;
                    this.cmbMaxOPEMonitor.DisplayMemberPath = "Text";
                    this.cmbMaxOPEMonitor.SelectedValuePath = "Value";
                }
                else
                {
                    // For the Mid option only live 1 is shown. It is relabelled with its own text
                    // and tooltip for that option.
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High))
                    {
                        // MIDオプションの場合は四窓表示を行わない
                        this.textMaxLiveMonitor1.Text = SettingMessageResource.SYSTEM_SETTING_0001_0001;
                        // The Mid relabelling happens before the shared bindings below, so live 1
                        // is still bound to the live table in this case.
                        this.TooltipLive1Monitor.Text = SettingResource.SYSTEM_INNER_BASIC_TOOLTIP_0005;
                        this.MaxLiveMonitor2Area.Visibility = Visibility.Collapsed;
                        this.MaxLiveMonitor3Area.Visibility = Visibility.Collapsed;
                        this.MaxLiveMonitor4Area.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // The live combos share one DataView. The current item of each combo is
                        // kept separately because IsSynchronizedWithCurrentItem is not set.
                        this.cmbMaxLiveMonitor2.ItemsSource = live35Table.DefaultView;
                        this.cmbMaxLiveMonitor2.DisplayMemberPath = "Text";
                        this.cmbMaxLiveMonitor2.SelectedValuePath = "Value";
                        this.cmbMaxLiveMonitor3.ItemsSource = live35Table.DefaultView;
                        this.cmbMaxLiveMonitor3.DisplayMemberPath = "Text";
                        this.cmbMaxLiveMonitor3.SelectedValuePath = "Value";
                        this.cmbMaxLiveMonitor4.ItemsSource = live35Table.DefaultView;
                        this.cmbMaxLiveMonitor4.DisplayMemberPath = "Text";
                        this.cmbMaxLiveMonitor4.SelectedValuePath = "Value";
                    }
                    // The operation and live 1 combos are bound here in both the Mid and the High
                    // cases. Only live 2 to 4 depend on High.
                    this.cmbMaxOPEMonitor.ItemsSource = ope35Table.DefaultView;
                    this.cmbMaxOPEMonitor.DisplayMemberPath = "Text";
                    this.cmbMaxOPEMonitor.SelectedValuePath = "Value";
                    this.cmbMaxLiveMonitor1.ItemsSource = live35Table.DefaultView;
                    this.cmbMaxLiveMonitor1.DisplayMemberPath = "Text";
                    this.cmbMaxLiveMonitor1.SelectedValuePath = "Value";
                }
            }
            else if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM290) // ASM290
            {
                // 不要なコントロールを非表示にする
                #region  表示初期化
                this.LanguageArea.Visibility = Visibility.Collapsed;
                // This lineup binds no monitor combos at all and hides their rows together with
                // the language row.
                this.MaxOPEMonitorArea.Visibility = Visibility.Collapsed;
                this.MaxLiveMonitor1Area.Visibility = Visibility.Collapsed;
                this.MaxLiveMonitor2Area.Visibility = Visibility.Collapsed;
                this.MaxLiveMonitor3Area.Visibility = Visibility.Collapsed;
                this.MaxLiveMonitor4Area.Visibility = Visibility.Collapsed;

                // クイックダウンロードの設定項目は非表示
                this.PlayContinueArea.Visibility = Visibility.Collapsed;
                // The download rows are hidden, but their controls are still loaded below, so
                // their loaded values are still written on save.
                this.AutoLogoutArea.Visibility = Visibility.Collapsed;
                this.PreDlTimeArea.Visibility = Visibility.Collapsed;
                this.DlTimeArea.Visibility = Visibility.Collapsed;
                this.FileFormatArea.Visibility = Visibility.Collapsed;
                this.QuickDownloadPath.Visibility = Visibility.Collapsed;
                this.DlMethodArea.Visibility = Visibility.Collapsed;

                // The tooltip text is replaced only when the tooltip content is a TextBlock. Any
                // other content is left as it is.
                var textBlock = this.gridToolTip.ToolTip as TextBlock;
                if (textBlock != null)
                {
                    textBlock.Text = SettingResource.SYSTEM_INNER_BASIC_TOOLTIP_0014_0001;
                }
                this.TabFixed.Visibility = Visibility.Collapsed;
                #endregion
            }

            // OB、OC版はライブ継続再生非表示
            switch (ConstantManager.Edition)
            {
                // This hides only the play-continue row. The switch still loads from the registry
                // and is still saved to it.
                case ConstantManager.EditionType.OB:
                case ConstantManager.EditionType.OC:
                    this.PlayContinueArea.Visibility = Visibility.Collapsed;
                    break;
                default:
                    break;
            }
            // Hiding the live rows for this edition does not unbind their combos, so the live
            // values loaded below are still read on save.
            if (ConstantManager.Edition == ConstantManager.EditionType.OE)//TB
            {
                this.MaxLiveMonitor1Area.Visibility = Visibility.Collapsed;
                this.MaxLiveMonitor2Area.Visibility = Visibility.Collapsed;
                this.MaxLiveMonitor3Area.Visibility = Visibility.Collapsed;
                this.MaxLiveMonitor4Area.Visibility = Visibility.Collapsed;
            }
            // SetBackground counts only visible rows, so it must run after every Visibility change
            // above. Otherwise the stripes will not alternate.
            this.SetBackground();

            // The stored code is read before _languages is filled. It is resolved to an index once
            // the array exists.
            var orgCmbLanguageValue = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
            // The order of this array defines the language combo's index mapping used by both
            // lookups below.
            _languages = new string[] { "ja", "en", "fr", "es", "de", "it", "ru", "zh-CN", "th" };
            // An unknown or missing registry value selects index 0.
            this.cmbLanguage.SelectedIndex = GetLanguageIndex(orgCmbLanguageValue);

            var orgCmbDateFormatValue = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DateFormatSetting");
            // The registry integer is used as the index directly. A value outside the item range
            // leaves the combo without a selection.
            this.cmbDateFormat.SelectedIndex = orgCmbDateFormatValue;

            var orgCmbTimeFormatValue = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "TimeFormatSetting");
            // The time format uses the stored value directly as the index, as the date format
            // does. An unselected combo has SelectedIndex -1, and that is the number the save path
            // would write back.
            this.cmbTimeFormat.SelectedIndex = orgCmbTimeFormatValue;

            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref this._maxMonitorSettingModel);
            // Without High, the lists stop at 16, so stored values above 16 are shown as 16. For
            // example, 36 becomes 16, and saving will then store 16.
            _initOpeMaxMonitor = !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High) && this._maxMonitorSettingModel.OpeMonitorMax > SIXTEEN_SCREEN ? SIXTEEN_SCREEN : this._maxMonitorSettingModel.OpeMonitorMax;
            // The live values get the same clamp. Example: without High, a stored live 1 of 25
            // selects the 16 item.
            var orgCmbMaxLiveMonitor1Value = !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High) && this._maxMonitorSettingModel.LiveMonitorMax > SIXTEEN_SCREEN ? SIXTEEN_SCREEN : this._maxMonitorSettingModel.LiveMonitorMax;
            var orgCmbMaxLiveMonitor2Value = !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High) && this._maxMonitorSettingModel.Live1MonitorMax > SIXTEEN_SCREEN ? SIXTEEN_SCREEN : this._maxMonitorSettingModel.Live1MonitorMax;
            var orgCmbMaxLiveMonitor3Value = !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High) && this._maxMonitorSettingModel.Live2MonitorMax > SIXTEEN_SCREEN ? SIXTEEN_SCREEN : this._maxMonitorSettingModel.Live2MonitorMax;
            var orgCmbMaxLiveMonitor4Value = !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.High) && this._maxMonitorSettingModel.Live3MonitorMax > SIXTEEN_SCREEN ? SIXTEEN_SCREEN : this._maxMonitorSettingModel.Live3MonitorMax;
            // SelectedValue is matched against the Value column. A stored count that is in no
            // list, such as 8, leaves the combo unselected.
            this.cmbMaxOPEMonitor.SelectedValue = _initOpeMaxMonitor;
            this.cmbMaxLiveMonitor1.SelectedValue = orgCmbMaxLiveMonitor1Value;
            this.cmbMaxLiveMonitor2.SelectedValue = orgCmbMaxLiveMonitor2Value;
            this.cmbMaxLiveMonitor3.SelectedValue = orgCmbMaxLiveMonitor3Value;
            this.cmbMaxLiveMonitor4.SelectedValue = orgCmbMaxLiveMonitor4Value;

            // Live再生継続再生スイッチ設定値
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "PlayContinue") == 0)
            {
                // Only 0 reads as off. SwitchButtonCheck writes 1 for on, so the value reads back
                // the same after a save.
                this.swBtnPlayContinue.IsChecked = false;
            }
            else
            {
                this.swBtnPlayContinue.IsChecked = true;
            }

            // 自動ログアウト
            var orgcmbAutoLogoutValue = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AutoLogout");
            // Built fresh on each load. The Text column is shown, and the Value column is what the
            // save path writes to the registry.
            var tmpAutoLogoutTable = new DataTable();
            tmpAutoLogoutTable.Columns.Add("Text", typeof(string));
            tmpAutoLogoutTable.Columns.Add("Value", typeof(int));
            tmpAutoLogoutTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0002, 0);
            // The screen-count constants are reused here as plain numbers 5 and 10, the same as
            // the literals beside them.
            tmpAutoLogoutTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0004, FIVE_SCREEN);
            tmpAutoLogoutTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0005, TEN_SCREEN);
            tmpAutoLogoutTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0006, 15);
            tmpAutoLogoutTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0007, 30);
            tmpAutoLogoutTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0008, 60);

            this.cmbAutoLogout.DisplayMemberPath = "Text";
            this.cmbAutoLogout.SelectedValuePath = "Value";
            this.cmbAutoLogout.ItemsSource = tmpAutoLogoutTable.DefaultView;
            // A stored value that is not one of 0, 5, 10, 15, 30 or 60 leaves the combo
            // unselected.
            this.cmbAutoLogout.SelectedValue = orgcmbAutoLogoutValue;

            #region DlMethod
            //DBから読み込んで画面に表示する値を決める
            ASDBRemoteObjectWrapper.GetDownLoadSetting(ref this._downLoadSettingModel);

            var tempPreDlMethod = this._downLoadSettingModel.QuickDlPreDlTime;
            var tempDlMethod = this._downLoadSettingModel.QuickDlDlTime;
            var tempFileFormat = this._downLoadSettingModel.QuickDlFileFormat;
            var tempDownloadMethod = this._downLoadSettingModel.N3rDlMethodNx;
            var tempDownloadPath = this._downLoadSettingModel.QuickDlPath;
            // The null-coalescing operator keeps ExpandEnvironmentVariables from receiving null,
            // which it rejects. An empty path expands to an empty string and is replaced below.
            var tempDownLoadPath_Rep = System.Environment.ExpandEnvironmentVariables(tempDownloadPath ?? string.Empty);

            // Path がnullもしくはブランクの時は初期値を設定して、変更あり扱いにする。
            if (string.IsNullOrEmpty(tempDownloadPath))
            {
                // The configured value is the first fallback.
                tempDownloadPath = ConstantManager.Instance.GetAsString("QuickDownloadPath");
                if (string.IsNullOrEmpty(tempDownloadPath))
                {
                    // After the error is logged, the hardcoded desktop path under %USERPROFILE% is
                    // used.
                    APLog.Print("InitializeSetting", APLog.LogLevel.Error, "XML QuickdownloadPath is null");
                    tempDownloadPath = "%USERPROFILE%\\desktop\\";
                }
                // The chosen default is written back to the configuration. BrowseFolder_Click
                // later uses that value as the dialog's starting folder and as the value it
                // compares against.
                ConstantManager.Instance.SetAsString("QuickDownloadPath", tempDownloadPath);
                // This marks the path as changed so it would be saved.
                this.isChangeQuickDownloadPath = true;
                // Example: %USERPROFILE%\desktop\ becomes the current user's profile folder
                // followed by \desktop\.
                tempDownLoadPath_Rep = System.Environment.ExpandEnvironmentVariables(tempDownloadPath);
            }

            // The text box shows the expanded path, so the saved value is the expanded form, not
            // the one with variables.
            tbQuickDownloadPath.Text = tempDownLoadPath_Rep;

            //DLを数値に変換する

            var preDlTimeTable = new DataTable();
            preDlTimeTable.Columns.Add("Text", typeof(string));
            preDlTimeTable.Columns.Add("Value", typeof(int));
            preDlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0009, 0);
            preDlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0010, FIVE_SCREEN);
            preDlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0011, TEN_SCREEN);
            preDlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0012, 15);

            // The display and value paths are set before the items, and SelectedValue after them,
            // so the stored number is matched against the Value column.
            this.cmbPreDlTime.DisplayMemberPath = "Text";
            this.cmbPreDlTime.SelectedValuePath = "Value";
            this.cmbPreDlTime.ItemsSource = preDlTimeTable.DefaultView;
            // Unlike the download time below, no fallback is applied. A stored number other than
            // 0, 5, 10 or 15 leaves this combo unselected.
            this.cmbPreDlTime.SelectedValue = tempPreDlMethod;

            var dlTimeTable = new DataTable();
            dlTimeTable.Columns.Add("Text", typeof(string));
            dlTimeTable.Columns.Add("Value", typeof(int));
            // The list runs 30, 60, 300, 600, 900, 1800 and 3600, so the 600 fallback below is one
            // of these items.
            dlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0034, 30);
            dlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0013, 60);
            dlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0014, 300);
            dlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0015, 600);
            dlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0016, 900);
            dlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0017, 1800);
            dlTimeTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0018, 3600);
            this.cmbDlTime.DisplayMemberPath = "Text";
            this.cmbDlTime.SelectedValuePath = "Value";
            this.cmbDlTime.ItemsSource = dlTimeTable.DefaultView;
            this.cmbDlTime.SelectedValue = tempDlMethod;

            // A stored duration that is not in the list leaves SelectedValue null. The fallback of
            // 600 is then used.
            if (this.cmbDlTime.SelectedValue == null)
            {
                // なければ初期値の10分
                this.cmbDlTime.SelectedValue = 600;
            }

            //FileFormatを数値に変換する
            if (tempFileFormat == 0)
            {
                // Only 0 selects N3r. Any other stored value selects MP4, and N3rRadioButtonCheck
                // writes back 0 or 1.
                this.radioN3r.IsChecked = true;
                this.radioMp4.IsChecked = false;
            }
            else
            {
                this.radioN3r.IsChecked = false;
                this.radioMp4.IsChecked = true;
            }

            // Only 0 selects FTP; any other stored value selects HTTP.
            if (tempDownloadMethod == 0)
            {
                this.radioFtp.IsChecked = true;
                this.radioHttp.IsChecked = false;
            }
            else
            {
                this.radioFtp.IsChecked = false;
                this.radioHttp.IsChecked = true;
            }
            #endregion

            // ツールチップ表示
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", TOOLTIP_MODE_KEY_NAME) == 0)
            {
                // Only 0 reads as off, matching the 1 or 0 that the save path writes.
                this.swToolTip.IsChecked = false;
            }
            else
            {
                this.swToolTip.IsChecked = true;
            }

            //固定配置
            var tabFixedSetting = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "TabFixedSetting");
            // Any nonzero value turns the switch on.
            this.swTabFixed.IsChecked = (tabFixedSetting != 0);

            // This must run last, after every control has its loaded value. Those values become
            // the baseline for the bold change markers.
            this.KeepInitValue();
        }

        /// <summary>
        /// 最大画面数コンボボックスアイテムリストを取得
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="is64Screen">25画面以上を含めるか</param>
        /// <param name="liveMFlg">ライブ用の選択無しを含めるか</param>
        /// <returns></returns>
        private DataTable GetMaxMonitorTable(string tableName, bool is64Screen, bool liveMFlg)
        {
            // The table name passed in only labels the DataTable. The combos bind to its
            // DefaultView.
            var value = new DataTable(tableName);
            // Text is shown through DisplayMemberPath and Value is read through SelectedValuePath.
            // Both names must match what InitializeSetting sets.
            value.Columns.Add("Text", typeof(string));
            value.Columns.Add("Value", typeof(int));
            // The live table gets an extra "--" row with value 0 first. Indexes in live combos are
            // therefore shifted by one against the operation combo.
            if (liveMFlg == true)
            {
                value.Rows.Add("--", 0);    //ライブ用に選択無しをここで表示
            }
            // Rows are added in ascending count order, so the combo index grows with the count.
            // Example: in the operation list index 7 holds 9, while in the live list the same 9 is
            // at index 8.
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0019, ONE_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0020, TWO_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0021, THREE_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0022, FOUR_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0033, FIVE_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0023, SIX_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0024, SEVEN_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0025, NINE_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0026, TEN_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0027, THIRTEEN_SCREEN);
            value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0028, SIXTEEN_SCREEN);
            // Entries from 25 to 64 are added only when is64Screen is true. Callers pass the High
            // option for it.
            if (is64Screen == true)
            {
                value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0029, TWENTYFIVE_SCREEN);
                value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0030, THRTYSIX_SCREEN);
                value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0031, FORTYNINE_SCREEN);
                value.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0001_0032, SIXTY_FOUR_SCREEN);
            }
            // A new table is built on each call, so the two calls in InitializeSetting return
            // independent tables.
            return value;
        }

        /// <summary>
        /// 言語のインデックス取得
        /// </summary>
        /// <param name="language">言語</param>
        /// <returns>言語インデックス</returns>
        private static int GetLanguageIndex(string language)
        {
            // The match is ordinal and case-sensitive, so "EN" does not match "en".
            for (var i = 0; i < _languages.Length; i++)
            {
                // Example: "de" returns 4 and "zh-CN" returns 7.
                if (_languages[i].Equals(language))
                {
                    return i;
                }
            }

            // Unknown, null or empty input falls back to the first language.
            return 0;
        }

        /// <summary>
        /// 言語の値取得
        /// </summary>
        /// <param name="index">言語インデックス</param>
        /// <returns>言語</returns>
        private static string GetLanguageValue(int index)
        {
            // An index of -1 from an empty selection falls back to the first language.
            if (0 <= index && index < _languages.Length)
            {
                // Example: index 8 returns "th". Index 9 is past the end and returns "ja" below.
                return _languages[index];
            }

            return _languages[0];
        }

        /// <summary>
        /// スイッチボタンの状態を判定
        /// </summary>
        /// <param name="switchButton">スイッチボタン</param>
        /// <returns>状態値</returns>
        private int SwitchButtonCheck(SwitchButton switchButton)
        {
            // Returns 1 when checked and 0 when not. Unlike the radio helpers, IsChecked is cast
            // rather than read with a default, so a null state is not mapped to 0.
            var value = 0;
            if ((bool)switchButton.IsChecked)
                value = 1;
            return value;
        }

        /// <summary>
        /// ラジオボタンの選択状態取得 "n3rを選択済"が0 "mp4を選択済"が1
        /// </summary>
        /// <param name="radioButton"></param>
        private int N3rRadioButtonCheck(RadioButton radioButton)
        {
            // This returns 0 only when the given button is checked. Null counts as unchecked and
            // returns 1.
            int value1 = 1;
            if (radioButton.IsChecked.GetValueOrDefault())
                value1 = 0;
            return value1;
        }

        /// <summary>
        /// ラジオボタンの選択状態取得 "Ftpを選択済"が0 "Httpを選択済"が1
        /// </summary>
        /// <param name="radioButton"></param>
        private int FtpRadioButtonCheck(RadioButton radioButton)
        {
            // Same mapping as N3rRadioButtonCheck: a checked FTP button gives 0 and anything else
            // gives 1. The load treats only 0 as FTP.
            int value1 = 1;
            if (radioButton.IsChecked.GetValueOrDefault())
                value1 = 0;
            return value1;
        }

        /// <summary>
        /// 画面数に応じたデフォルトレイアウト情報を設定する
        /// </summary>
        private void SetDefaultLayoutInfo(int operationScreenNumber)
        {
            // Each count fills LayoutSeq 1 to 5 in order, five entries per call. The values above
            // 100 are stored as they stand.
            int layoutSeq = 1;
            // This first instance is replaced in every listed case before anything is added. In
            // the default case nothing is added.
            var model = new LayoutSettingModel();
            switch (operationScreenNumber)
            {
                // One entry with count 1 at LayoutSeq 1. layoutSeq is then 2, so the loop pads
                // LayoutSeq 2 to 5 with count 0.
                case 1:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;
                    // With fewer preset layouts, the remaining slots up to Layout_Check_MAX_COUNT
                    // are padded with ScreenCount 0.
                    for (int tmpScreenCount = layoutSeq; tmpScreenCount <= Layout_Check_MAX_COUNT; tmpScreenCount++)
                    {
                        model = new LayoutSettingModel()
                        {
                            LayoutSeq = tmpScreenCount,
                            ScreenCount = 0,
                        };
                        _layoutSettingModel.Add(model);
                    }
                    break;
                // Three entries with counts 1, 201 and 202 at LayoutSeq 1 to 3.
                case 2:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 201,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 202,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;
                    // layoutSeq is 4 after the three entries, so this loop adds LayoutSeq 4 and 5
                    // with count 0.
                    for (int tmpScreenCount = layoutSeq; tmpScreenCount <= Layout_Check_MAX_COUNT; tmpScreenCount++)
                    {
                        model = new LayoutSettingModel()
                        {
                            LayoutSeq = tmpScreenCount,
                            ScreenCount = 0,
                        };
                        _layoutSettingModel.Add(model);
                    }
                    break;
                // Three gives 1, 201, 301, 302 and 303. From this case on, each case adds five
                // entries directly, so no padding loop is needed.
                case 3:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 201,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 301,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 302,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 303,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Four gives 1, 201, 202, 4 and 405 for LayoutSeq 1 to 5.
                case 4:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 201,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 202,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 405,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Five gives 1, 201, 202, 4 and 5.
                case 5:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 201,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 202,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FIVE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Six gives 1, 201, 4, 6 and 603.
                case 6:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 201,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIX_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 603,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Seven gives 1, 4, 6, 7 and 701.
                case 7:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIX_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SEVEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 701,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Each case from 9 upward begins with 1 and ends with the case's own count. Nine
                // gives 1, 201, 4, 6 and 9.
                case 9:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = 201,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIX_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Ten gives 1, 4, 6, 9 and 10. Thirteen and sixteen follow the same pattern with
                // their own count last.
                case 10:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIX_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = TEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                case 13:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIX_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = THIRTEEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                case 16:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIX_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIXTEEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // From 25 on, the middle three entries are 4, 9 and 16, instead of the 4, 6 and 9
                // used for 10, 13 and 16.
                case 25:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIXTEEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = TWENTYFIVE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                case 36:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIXTEEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = THRTYSIX_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                case 49:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIXTEEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FORTYNINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Sixty-four gives 1, 4, 9, 16 and 64.
                case 64:
                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = ONE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = NINE_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIXTEEN_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    layoutSeq++;

                    model = new LayoutSettingModel()
                    {
                        LayoutSeq = layoutSeq,
                        ScreenCount = SIXTY_FOUR_SCREEN,
                    };
                    _layoutSettingModel.Add(model);
                    break;
                // Counts without a case, such as 0, add no entries.
                default:
                    break;
            }
        }

        /// <summary>
        /// 設定画面の可変背景色を交互に設定
        /// </summary>
        private void SetBackground()
        {
            var count = 0;
            // Only direct children of BaseArea are visited. A child that is not a Grid is skipped
            // and does not advance the count.
            foreach (var rowControl in this.BaseArea.Children)
            {
                var targetControl = rowControl as Grid;
                if ((targetControl != null) && (targetControl.Visibility == Visibility.Visible))
                {
                    // Only visible rows are counted, so hidden rows do not break the alternating
                    // pattern.
                    if (count % 2 == 0)
                    {//偶数番は透明に
                        // Example: with the language row hidden, the first visible row is
                        // transparent and the second gets the area brush.
                        targetControl.Background = Brushes.Transparent;
                    }
                    else
                    {//奇数番はグレー
                        // The resource is cast with as, so a resource that is not a Brush leaves
                        // this row with no background.
                        targetControl.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                    }

                    count++;
                }
            }
        }

        /// <summary>
        /// 初期値と比較して太文字にするかを判定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            // Has the routed-event handler signature so that control events can trigger the
            // comparison. sender and e are not used.
            this.CheckInitValue();
        }

        /// <summary>
        /// フォルダ選択ボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowseFolder_Click(object sender, RoutedEventArgs e)
        {
            // The using block disposes the Windows Forms dialog once it is closed.
            using (var fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The comparison below is between plain strings, so a configured value that still
                // holds %USERPROFILE% differs from the expanded path the dialog returns.
                var orgCmbDownloadPath = ConstantManager.Instance.GetAsString("QuickDownloadPath");
                // The dialog starts at the configured path, not at the text box value.
                fbd.SelectedPath = orgCmbDownloadPath;
                fbd.ShowNewFolderButton = true;

                // Cancelling leaves the text box, the configuration and the flag unchanged.
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The text box is updated even when the same folder is chosen again.
                    tbQuickDownloadPath.Text = fbd.SelectedPath;
                    // The configuration is updated as soon as a different folder is chosen, before
                    // Save is pressed. The database keeps the old path until Save.
                    if (orgCmbDownloadPath != tbQuickDownloadPath.Text)
                    {
                        // Because each pick overwrites the configuration, the next comparison is
                        // against the last chosen folder. Example: loaded X, then picking A sets
                        // the flag. Picking X again still differs from A, so the flag stays set
                        // until KeepInitValue runs.
                        ConstantManager.Instance.SetAsString("QuickDownloadPath", tbQuickDownloadPath.Text);
                        isChangeQuickDownloadPath = true;
                        // The weights are recomputed only when the folder differed. Otherwise the
                        // row keeps its current weight.
                        CheckInitValue();
                    }
                }
            }
        }
    }
}
