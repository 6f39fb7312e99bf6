/*
 * A settings page for the recording step of advanced setup. The constructor shows only the
 * equipment grid columns and SSL controls that fit the product lineup, the licensed options, the
 * morphology learning time and the default language; it also sets how many grid columns stay
 * frozen. Each committed cell edit recomputes the stream-1 bitrate total shown under the grid.
 * Callback delegates are exposed as plain get/set properties for the host to assign. Small helpers
 * switch the schedule and NX recording panels between enabled and disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.Windows.Controls.Primitives;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerSetupRecording.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerSetupRecording : UserControl
    {
        // ワーク変数
        private Dictionary<string, RecorderBinModel> _recorderPropertieDic =
                new Dictionary<string, RecorderBinModel>();

        private const string RS485CamCatalogNameSub = "(RS485)";

        /// <summary>
        /// 443 and 80 are the standard HTTPS and HTTP ports.
        /// </summary>
        private const int SslOnPortNumber = 443;
        private const int SslOffPortNumber = 80;

        List<AdvancedSettingTreeNodeViewModel> _registEquipmentList = new List<AdvancedSettingTreeNodeViewModel>();
        private Window _window;

        /// <summary>
        /// 再起動が必要かどうか
        /// </summary>
        private bool _needChildReboot = false;

        private Dictionary<int, int> _smartCodingDic = new Dictionary<int, int>();

        private bool _isMasterChanging = false;

        private object _lockObject = new object();

        /// <summary>
        /// Stores whatever the host assigns, null included, in the backing field declared below.
        /// </summary>
        public GoToSendConfig DetegateGoToSendConfigDisplay
        {
            get { return _delegateGoToSendConfigDisplay; }
            set { _delegateGoToSendConfigDisplay = value; }
        }

        public BackToCameraRegistDisplay DelegateBackToCameraRegistDisplay
        {
            get { return _delegateBackToCameraRegistDisplay; }
            set { _delegateBackToCameraRegistDisplay = value; }
        }

        public DelegateWriteRecorderSetting WriteRecorderSetting
        {
            get { return _delegateWriteRecorderSetting; }
            set { _delegateWriteRecorderSetting = value; }
        }

        private DelegateSetbin _delegateSetBin;
        private GoToSendConfig _delegateGoToSendConfigDisplay;
        private BackToCameraRegistDisplay _delegateBackToCameraRegistDisplay;
        private DelegateWriteRecorderSetting _delegateWriteRecorderSetting;
        private DelegateSetNonRegistCameraForRecorderCameraList _delegateSetNonRegistCameraForRecorderCameraList;
        public DelegateSetNonRegistCameraForRecorderCameraList SetNonRegistCameraForRecorderCameraList
        {
            get { return _delegateSetNonRegistCameraForRecorderCameraList; }
            set { _delegateSetNonRegistCameraForRecorderCameraList = value; }
        }

        public DelegateSetbin SetBin
        {
            get { return _delegateSetBin; }
            set { _delegateSetBin = value; }
        }

        /// <summary>
        /// 再起動が必要かどうか
        /// </summary>
        public bool NeedChildReboot { get => _needChildReboot; set => _needChildReboot = value; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AdvancedSettingInnerSetupRecording()
        {
            InitializeComponent();

            // The lineup enum is cast to int, so only that exact numeric value triggers the column
            // and header change.
            if ((int)ConstantManager.Lineup == 290)
            {
                // CS300SX 以降はカメラ一括検索なしのため、アクティブカラムを非表示にし、更にヘッダをIPに変更する
                this.AutoTrackingColomn.Visibility = Visibility.Hidden;
                this.dgAsmCameraTitle.Header =
                Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0006_ASM30;
            }

            // Without the licensed option, all four morphology columns are hidden regardless of
            // the learning-time check below.
            if (!ConstantManager.OptionList.Contains(OptionFunction.MorphoFunction))
            {
                MorColomn.Visibility = Visibility.Hidden;
                MorSettingColomn.Visibility = Visibility.Hidden;
                MorInitColomn.Visibility = Visibility.Hidden;
                MorNormalColomn.Visibility = Visibility.Hidden;
            }
            // This is separate from the option check. With the option present and a learning time
            // of 0, only MorColomn and MorSettingColomn stay visible.
            if (PCMORComponent.Instance.PCMORLearningTimefromSettingSoftware == 0)
            {
                MorInitColomn.Visibility = Visibility.Hidden;
                MorNormalColomn.Visibility = Visibility.Hidden;
            }

            if (!ConstantManager.OptionList.Contains(OptionFunction.Zentelix))
            {
                ZentelixColomn.Visibility = Visibility.Hidden;
            }


            // Subscribed once in the constructor, so the bitrate total is refreshed on every
            // committed cell edit for the control's lifetime.
            DataGridEquipmentList.CellEditEnding += DataGridEquipmentList_CellEditEnding;

            NextBtn.Click += NextBtn_Click;
            BackBtn.Click += BackBtn_Click;

            // SSLで管理は未サポートのため、アクティブカラムを非表示にし画面からSSLで管理を非表示にする
            SecureShButton.Visibility = Visibility.Hidden;
            SecureTextBlock.Visibility = Visibility.Hidden;

            // SSLで管理は中国向けでは未サポートのため、アクティブカラムを非表示にし画面からSSLで管理を非表示にする
            if (RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault").Equals("zh-CN"))
            {
                SSLColumn.Visibility = Visibility.Hidden;
            }

            // 固定カラム数の取得(CS/GSではNGしか来ない)
            int frozenValue = ConstantManager.Instance.GetAsInt("AdvancedSetupStep3FixedColumn");
            // 取得した値が想定範囲内なら、DataGridの固定カラム数を変更する
            if ((frozenValue >= 0) && (frozenValue <= 10))
            {
                // The range is 0 to 10 inclusive. For example, 3 freezes the first three columns,
                // while -1 or 11 leaves the count set in XAML unchanged.
                DataGridEquipmentList.FrozenColumnCount = frozenValue;
            }
        }

        /// <summary>
        /// セルの編集が確定したら総ビットレートを数え直す
        /// </summary>
        private void DataGridEquipmentList_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Cancelled edits leave the total as it is, because only a Commit action recounts.
            if (e.EditAction == DataGridEditAction.Commit)
            {
                SetTotalBitrate();
            }
        }

        /// <summary>
        /// 一覧のカメラの最大ビットレート（ストリーム1）の合計を表示する
        /// </summary>
        private void SetTotalBitrate()
        {
            // If ItemsSource is null or not a sequence of this view-model type, the `as` cast
            // gives null and the total text is cleared.
            var list = DataGridEquipmentList.ItemsSource as IEnumerable<Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel>;
            // For example, rows with 4096 and 2048 show "6144", and an empty list shows "0".
            TotalBitrateText.Text = list == null ? string.Empty : list.Sum(vm => vm.Stream1MaxBitRate).ToString();
        }

        /// <summary>
        /// スケジュールの入力可否: 曜日・時刻・定期録画・イベント録画はスケジュール表示、NX 系は録画表
        /// </summary>
        private void ChangeRecDayEnable(bool isEnabled) { ScheduleArea.IsEnabled = isEnabled; }
        /// <summary>
        /// The day, time, scheduled and event helpers all set the same ScheduleArea, so the last
        /// call decides. Disabling days and then enabling time leaves the whole area enabled.
        /// </summary>
        private void ChangeRecTimeEnable(bool isEnabled) { ScheduleArea.IsEnabled = isEnabled; }
        private void ChangeSchRecEnable(bool isEnabled) { ScheduleArea.IsEnabled = isEnabled; }
        private void ChangeEventRecEnable(bool isEnabled) { ScheduleArea.IsEnabled = isEnabled; }
        /// <summary>
        /// Only this helper targets the NX recording table, so it does not affect ScheduleArea.
        /// </summary>
        private void ChangeNXRecEnable(bool isEnabled) { NXRecordingTable.IsEnabled = isEnabled; }
    }

}
