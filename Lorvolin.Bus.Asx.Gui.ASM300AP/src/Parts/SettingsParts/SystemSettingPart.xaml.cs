/*
 * Builds the system settings screen as a tab control of inner setting parts. When it is
 * constructed, it removes tabs based on product lineup, licensed options, edition and the HSMode
 * constant. Before the XAML is loaded, it fetches the logged-on user's admin flag and stores it in
 * the shared Utils.AdminFlag. Tooltip enablement and timing come from the registry and
 * ConstantManager and are written into this grid's resources. The owner calls SettingUpdateCheck
 * to bold the header of each inner part with pending changes and learn whether any exist, and
 * SettingUpdateCheckClear to reset both the parts and their headers.
 */
using System.Windows;
using System.Windows.Controls;

using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

using static Lorvolin.Bus.Asx.FW.Common.ConstantManager;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// SystemSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemSettingPart : Grid
    {
        #region 定義
        /// <summary>ツールチップ表示有無のキー名</summary>
        private const string TOOLTIP_MODE_KEY_NAME = "ToolTipDisplay";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemSettingPart()
        {
            //管理者権限チェック
            UserDataModel model = null;
            // Looks up the logged-on user's record by its sequence number; the result comes back
            // through the ref parameter model.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref model);
            // Stored in static Utils before InitializeComponent, so the inner setting parts
            // created by the XAML can already read this user's admin level while they are being
            // constructed.
            Utils.AdminFlag = (AdminType)model.AdminFlag;

            //コンポーネント初期化
            this.InitializeComponent();

            // ASM300 keeps most tabs and drops only those that a licence option, edition or mode
            // rules out; every other lineup unconditionally loses the six tabs listed in the else
            // branch.
            if (ConstantManager.Lineup == ConstantManager.LineupType.ASM300)
            {
                // The text visibility tab requires the OP設定用 licence option; if the option list
                // lacks it, the tab is removed.
                if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OP設定用))
                {
                    this.SystemSettingTab.Items.Remove(this.TextVisibilitySettingTab);
                }

                // The MOR variant of the text visibility tab depends on the separate OP設定用2
                // option, so either tab can be present without the other.
                if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OP設定用2))
                {
                    this.SystemSettingTab.Items.Remove(this.TextVisibilitySettingMORTab);
                }

                if (ConstantManager.Edition == ConstantManager.EditionType.VIN || ConstantManager.Edition == ConstantManager.EditionType.VIN_LS)
                {
                    //シングルでは魚眼用画面を表示しない
                    this.SystemSettingTab.Items.Remove(this.FishEyeImageDisplayTabItem);
                }

                // Any one of these conditions removes the HDD information tab: either VIN edition,
                // DOWNLOADSTATION, or an HSMode constant of 1.
                if (ConstantManager.Edition == ConstantManager.EditionType.VIN || ConstantManager.Edition == ConstantManager.EditionType.VIN_LS || ConstantManager.Edition == ConstantManager.EditionType.DOWNLOADSTATION || ConstantManager.Instance.GetAsInt("HSMode") == 1)
                {
                    //シングル、DScにはHDD情報取得タブを表示しない
                    this.SystemSettingTab.Items.Remove(this.HDDGetInfoTabItem);
                }
            }
            else
            {
                //DirectX化後は不要な設定画面を削除
                this.SystemSettingTab.Items.Remove(this.GuiSettingTabItem);
                this.SystemSettingTab.Items.Remove(this.TimeLineTabItem);
                this.SystemSettingTab.Items.Remove(this.DirectryServiceTabItem);
                this.SystemSettingTab.Items.Remove(this.TextVisibilitySettingMORTab);
                this.SystemSettingTab.Items.Remove(this.LayoutTabItem);
                this.SystemSettingTab.Items.Remove(this.FishEyeImageDisplayTabItem);

                // HSMode 1 removes the HDD tab here as well, so in both lineup branches HSMode 1
                // hides it.
                if (ConstantManager.Instance.GetAsInt("HSMode") == 1)
                {
                    //HSMODEにHDD情報取得タブを表示しない
                    this.SystemSettingTab.Items.Remove(this.HDDGetInfoTabItem);
                }
            }
            //ツールチップ設定
            SetToolTip();
        }
        #endregion

        #region ツールチップ設定
        /// <summary>
        /// ツールチップ設定
        /// </summary>
        public void SetToolTip()
        {
            //ツールチップ表示設定(レジストリから取得)
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", TOOLTIP_MODE_KEY_NAME) == 0)
                this.Resources["ToolTipIsEnabled"] = false;
            else
                this.Resources["ToolTipIsEnabled"] = true;

            //ツールチップ表示遅延時間(ツールチップを表示するまでの時間)
            this.Resources["ToolTipInitialShowDelay"] = ConstantManager.Instance.GetAsInt("SystemTooltipInitialShowDelay") * 1000;
            //ツールチップ表示時間(ツールチップを表示している時間)
            this.Resources["ToolTipShowDuration"] = ConstantManager.Instance.GetAsInt("SystemTooltipShowDuration") * 1000;
        }
        #endregion

        #region  設定値更新有無確認
        /// <summary>
        /// 設定値更新有無確認
        /// </summary>
        public bool SettingUpdateCheck()
        {
            // Each flag is filled by its own statement rather than one short-circuit expression.
            // As a result, every inner part is checked and every header restyled even after an
            // earlier part has reported a change.
            bool basic = false;
            bool drawing = false;
            bool gui = false;
            bool layout = false;
            bool performance = false;
            bool timeline = false;
            bool directory = false;
            bool textsetting = false;
            bool textsettingmor = false;
            bool fisheyeimage = false;
            bool hddinfo = false;
            bool monitoring = false;

            // A part whose tab was removed in the constructor is still held in its field, so it is
            // checked and its header styled like the others.
            basic = this.SysBasic.SettingUpdateCheck();
            // UltraBold marks a header whose part reports a change; Normal marks one that reports
            // none.
            this.HeaderSystemInnerBasic.FontWeight = basic ? FontWeights.UltraBold : FontWeights.Normal;

            drawing = this.SysDrawing.SettingUpdateCheck();
            this.HeaderSystemInnerDrawing.FontWeight = drawing ? FontWeights.UltraBold : FontWeights.Normal;

            gui = this.SysGUI.SettingUpdateCheck();
            this.HeaderSystemInnerGUI.FontWeight = gui ? FontWeights.UltraBold : FontWeights.Normal;

            layout = this.SysLayout.SettingUpdateCheck();
            this.HeaderSystemInnerLayout.FontWeight = layout ? FontWeights.UltraBold : FontWeights.Normal;

            performance = this.SysPerformance.SettingUpdateCheck();
            this.HeaderSystemInnerPerformance.FontWeight = performance ? FontWeights.UltraBold : FontWeights.Normal;

            timeline = this.SysTimeLine.SettingUpdateCheck();
            this.HeaderSystemInnerTimeLine.FontWeight = timeline ? FontWeights.UltraBold : FontWeights.Normal;

            directory = this.SysDirectory.SettingUpdateCheck();
            this.HeaderSystemInnerDirectory.FontWeight = directory ? FontWeights.UltraBold : FontWeights.Normal;

            textsetting = this.SysTextSetting.SettingUpdateCheck();
            this.HeaderSystemInnerTextSetting.FontWeight = textsetting ? FontWeights.UltraBold : FontWeights.Normal;

            textsettingmor = this.SysTextSettingMOR.SettingUpdateCheck();
            this.HeaderSystemInnerTextSettingMOR.FontWeight = textsettingmor? FontWeights.UltraBold : FontWeights.Normal;

            fisheyeimage = this.SysFishEyeImageDisplay.SettingUpdateCheck();
            this.HeaderSystemInnerFishEyeImageDisplay.FontWeight = fisheyeimage ? FontWeights.UltraBold : FontWeights.Normal;

            hddinfo = this.SysHDDGetInfo.SettingUpdateCheck();
            this.HeaderSystemInnerHDDGetInfo.FontWeight = hddinfo ? FontWeights.UltraBold : FontWeights.Normal;

            monitoring = this.SysPcMonitoring.SettingUpdateCheck();
            this.HeaderSystemInnerPcMonitoring.FontWeight = monitoring ? FontWeights.UltraBold : FontWeights.Normal;

            // Example: if only monitoring is true, the method returns true; it returns false only
            // when all twelve parts report no change.
            if (basic || drawing || gui || layout || performance || timeline || directory || textsetting || textsettingmor || fisheyeimage || hddinfo || monitoring)                
                return true;
            else
                return false;
        }
        #endregion

        #region 設定値更新クリア
        /// <summary>
        /// Resets the change tracking of every inner part and returns all twelve headers to Normal
        /// weight, the same state SettingUpdateCheck produces when nothing has changed.
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            this.SysBasic.SettingUpdateCheckClear();
            this.HeaderSystemInnerBasic.FontWeight = FontWeights.Normal;

            this.SysDrawing.SettingUpdateCheckClear();
            this.HeaderSystemInnerDrawing.FontWeight = FontWeights.Normal;
            
            this.SysGUI.SettingUpdateCheckClear();
            this.HeaderSystemInnerGUI.FontWeight = FontWeights.Normal;

            this.SysLayout.SettingUpdateCheckClear();
            this.HeaderSystemInnerLayout.FontWeight = FontWeights.Normal;

            this.SysPerformance.SettingUpdateCheckClear();
            this.HeaderSystemInnerPerformance.FontWeight = FontWeights.Normal;

            this.SysTimeLine.SettingUpdateCheckClear();
            this.HeaderSystemInnerTimeLine.FontWeight = FontWeights.Normal;

            this.SysDirectory.SettingUpdateCheckClear();
            this.HeaderSystemInnerDirectory.FontWeight = FontWeights.Normal;

            this.SysTextSetting.SettingUpdateCheckClear();
            this.HeaderSystemInnerTextSetting.FontWeight = FontWeights.Normal;
            
            this.SysTextSettingMOR.SettingUpdateCheckClear();
            this.HeaderSystemInnerTextSettingMOR.FontWeight = FontWeights.Normal;
            
            this.SysFishEyeImageDisplay.SettingUpdateCheckClear();
            this.HeaderSystemInnerFishEyeImageDisplay.FontWeight = FontWeights.Normal;
            
            this.SysHDDGetInfo.SettingUpdateCheckClear();
            this.HeaderSystemInnerHDDGetInfo.FontWeight = FontWeights.Normal;
            
            this.SysPcMonitoring.SettingUpdateCheckClear();
            this.HeaderSystemInnerPcMonitoring.FontWeight = FontWeights.Normal;

        }
        #endregion

        #region Selectedイベント
        /// <summary>
        /// The cast chain expects the selected tab's content to be a Border whose child is a
        /// SystemInnerLayout.
        /// </summary>
        private void LayoutTabItem_Selected(object sender, RoutedEventArgs e)
        {
            var border = (sender as TabItem).Content as Border;
            var layout = border.Child as SystemInnerLayout;
            // Runs on every selection, not only the first, so the layout data is re-read from the
            // database each time this tab is opened.
            layout.LoadDataBase();
        }
        #endregion

    }
}
