/*
 * Lets the user edit advanced settings for several cameras at once in a grid. Row 0 is a master
 * row from DeviceSettingAssistant.GetMasterRow(-1), and each later row is a copy of one selected
 * tree node's view model. The constructor wires every row's value-changed callbacks to the
 * handlers below, then clears the option tables that some model families cannot edit. Choosing a
 * value on the master row pushes it into each checked, supported row whose options contain it,
 * then resets the master cell on a later dispatcher pass. A change on an ordinary row is mirrored
 * into the linked row that GetAiPrivacyGuardChInfo finds for it. OkButton_Click asks for
 * confirmation of risky changes, then copies each edited row back into its original node through
 * _dictionary, which maps each copy to the node it came from.
 */
using FW = Lorvolin.Bus.Asx.FW.Common;
using APLogic = Lorvolin.Bus.Asx.Logic.Equipments;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// CameraAdvancedSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CameraAdvancedSettingWindow : MetroWindow
    {
        /// <summary>
        /// 子の再起動要否フラグ
        /// </summary>
        private bool _needChildReboot = false;

        /// <summary>
        /// ボタンチェックの編集中判定
        /// </summary>
        private bool _isAllCheckEdit = false;

        /// <summary>
        /// ボタングリッドチェックの編集中判定
        /// </summary>
        private bool _isGridCheckEdit = false;

        /// <summary>
        /// 子の再起動要否フラグアクセサ
        /// </summary>
        public bool NeedChildReboot
        {
            // Only OkButton_Click writes the backing field, and it sets it to true at its start,
            // before any confirmation prompt. Nothing in this window sets it back to false, so a
            // caller reads false only if OK was never pressed.
            get { return this._needChildReboot; }
            set { this._needChildReboot = value; }
        }

        /// <summary>
        /// カメラ詳細設定情報データリスト
        /// </summary>
        private ObservableCollection<AdvancedSettingViewModel> _cameraInfoDataModelList = new ObservableCollection<AdvancedSettingViewModel>();

        /// <summary>
        /// カメラ詳細設定情報一時データリスト
        /// </summary>
        private Dictionary<AdvancedSettingViewModel, AdvancedSettingTreeNodeViewModel> _dictionary = new Dictionary<AdvancedSettingViewModel, AdvancedSettingTreeNodeViewModel>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="selectedInfo">選択済みカメラ詳細設定情報</param>
        public CameraAdvancedSettingWindow(List<AdvancedSettingTreeNodeViewModel> selectedInfo)
        {
            // Builds the grid's data in three stages: the master row, then one editable copy per
            // selected node, then per-model adjustments to each row's option tables and flags. The
            // order matters, because the adjustment loop reads CameraDataGrid.ItemsSource, which
            // is set only after both rows sources are added.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");

            // InitializeComponent creates CameraDataGrid and AllSelectCheckBox, so it must run
            // before either is touched later in this constructor or by any handler.
            this.InitializeComponent();
            // Window_Loaded is hooked rather than run here because it needs the window's native
            // handle, which exists only once the window has been shown and loaded.
            this.Loaded += Window_Loaded;

            //最小化ボタンを無効にする
            this.IsMinButtonEnabled = false;

            //編集対象一覧を作成
            #region "　基準カメラ生成"
            AdvancedSettingViewModel baseModelInfo = DeviceSettingAssistant.GetMasterRow(-1);

            //ビューにイベントを登録
            baseModelInfo.CameraTitle_ValueChanged = this.CameraTitle_SelectionChanged;
            // The master row gets the same callbacks as the camera rows, but with one exception:
            // ImagePattern_ValueChanged is set only on the copies further down. Each handler tells
            // the two kinds of row apart through IsMaster. For the master row they broadcast, and
            // for a camera row they mirror the value.
            baseModelInfo.OsdName_ValueChanged = this.OsdName_SelectionChanged;
            baseModelInfo.OsdName2_ValueChanged = this.OsdName2_SelectionChanged;
            baseModelInfo.OsdNameDisp_ValueChanged = this.OsdNameDisp_SelectionChanged;
            baseModelInfo.TimeDisp_ValueChanged = this.TimeDisp_SelectionChanged;
            baseModelInfo.OsdNameDispPos_ValueChanged = this.OsdNameDispPos_SelectionChanged;
            // Stream1Resolution's handler does more than the others on a camera row: it rebuilds
            // that row's stream 2 to 4 resolution tables and its image-rotation choices from the
            // new stream 1 value.
            baseModelInfo.Stream1Resolution_ValueChanged = this.Stream1Resolution_SelectionChanged;
            baseModelInfo.StreamingMode1_ValueChanged = this.StreamingMode1_SelectionChanged;
            baseModelInfo.Stream1MaxBitRate_ValueChanged = this.Stream1MaxBitRate_SelectionChanged;
            baseModelInfo.Stream1ControlPeriod_ValueChanged = this.Stream1ControlPeriod_SelectionChanged;
            baseModelInfo.Stream1ClientMaxBitRate_ValueChanged = this.Stream1ClientMaxBitRate_SelectionChanged;
            baseModelInfo.Stream2Resolution_ValueChanged = this.Stream2Resolution_SelectionChanged;
            baseModelInfo.StreamingMode2_ValueChanged = this.StreamingMode2_SelectionChanged;
            baseModelInfo.Stream2MaxBitRate_ValueChanged = this.Stream2MaxBitRate_SelectionChanged;
            baseModelInfo.Stream2ControlPeriod_ValueChanged = this.Stream2ControlPeriod_SelectionChanged;
            baseModelInfo.Stream2ClientMaxBitRate_ValueChanged = this.Stream2ClientMaxBitRate_SelectionChanged;
            baseModelInfo.Stream3Resolution_ValueChanged = this.Stream3Resolution_SelectionChanged;
            baseModelInfo.StreamingMode3_ValueChanged = this.StreamingMode3_SelectionChanged;
            baseModelInfo.Stream3MaxBitRate_ValueChanged = this.Stream3MaxBitRate_SelectionChanged;
            baseModelInfo.Stream3ControlPeriod_ValueChanged = this.Stream3ControlPeriod_SelectionChanged;
            baseModelInfo.Stream3ClientMaxBitRate_ValueChanged = this.Stream3ClientMaxBitRate_SelectionChanged;
            baseModelInfo.Stream4Resolution_ValueChanged = this.Stream4Resolution_SelectionChanged;
            baseModelInfo.StreamingMode4_ValueChanged = this.StreamingMode4_SelectionChanged;
            baseModelInfo.Stream4MaxBitRate_ValueChanged = this.Stream4MaxBitRate_SelectionChanged;
            baseModelInfo.Stream4ControlPeriod_ValueChanged = this.Stream4ControlPeriod_SelectionChanged;
            baseModelInfo.Stream4ClientMaxBitRate_ValueChanged = this.Stream4ClientMaxBitRate_SelectionChanged;
            baseModelInfo.RefreshInterval_ValueChanged = this.RefreshInterval_SelectionChanged;
            baseModelInfo.InstallationMethod_ValueChanged = this.InstallationMethod_SelectionChanged;
            // The handler bound here never broadcasts from the master row. A master image-rotation
            // change is only logged, and only camera rows mirror it to a linked row.
            baseModelInfo.ImageRotation_ValueChanged = this.ImageRotaion_SelectionChanged;
            baseModelInfo.PanTiltFlip_ValueChanged = this.PanTiltFlip_SelectionChanged;
            baseModelInfo.SuperDynamic_WideDynamic_ValueChanged = this.SuperDynamic_WideDynamic_SelectionChanged;
            baseModelInfo.DarkCorrection_ValueChanged = this.DarkCorrection_SelectionChanged;
            baseModelInfo.LumpDisp_ValueChanged = this.LumpDisp_SelectionChanged;
            baseModelInfo.BackLightCorrection_ValueChanged = this.BackLightCorrection_SelectionChanged;
            // AmountOfLightControl, AutoSlowShutter and SwitchingBlackAndWhite use 99 instead of
            // -1 as the master row's reset and ignore value, so their handlers check for 99.
            baseModelInfo.AmountOfLightControl_ValueChanged = this.AmountOfLightControl_SelectionChanged;
            baseModelInfo.AutoSlowShutter_ValueChanged = this.AutoSlowShutter_SelectionChanged;
            baseModelInfo.SwitchingBlackAndWhite_ValueChanged = this.SwitchingBlackAndWhite_SelectionChanged;
            baseModelInfo.VmdAlarm_ValueChanged = this.VmdAlarm_SelectionChanged;
            baseModelInfo.VmdSensitivity_ValueChanged = this.VmdSensitivity_SelectionChanged;
            baseModelInfo.MicSensitivity_ValueChanged = this.MicSensitivity_SelectionChanged;

            //ビューの値を参照する
            _cameraInfoDataModelList.Add(baseModelInfo);
            #endregion

            // An empty selectedInfo gives a grid with only the master row. Each node is visited
            // once, so each copy is a separate key in _dictionary.
            foreach (AdvancedSettingTreeNodeViewModel asmtnvm in selectedInfo)
            {
                // The grid is bound to this copy, not to the node's own model, so every edit in
                // the dialog stays on the copy. The original is changed only when OkButton_Click
                // runs AdvancedCopy. Cancel leaves the original as it was.
                AdvancedSettingViewModel targetCameraInfo = asmtnvm.AdvancedViewModel.GetCopy();

                //辞書登録
                _dictionary.Add(targetCameraInfo, asmtnvm);

                //ビューにイベントを登録
                targetCameraInfo.CameraTitle_ValueChanged = this.CameraTitle_SelectionChanged;
                // The same set of handlers as the master row. Because these are shared instances,
                // each handler receives the row object that changed and decides from it whether to
                // broadcast or mirror.
                targetCameraInfo.OsdName_ValueChanged = this.OsdName_SelectionChanged;
                targetCameraInfo.OsdName2_ValueChanged = this.OsdName2_SelectionChanged;
                targetCameraInfo.OsdNameDisp_ValueChanged = this.OsdNameDisp_SelectionChanged;
                targetCameraInfo.TimeDisp_ValueChanged = this.TimeDisp_SelectionChanged;
                targetCameraInfo.OsdNameDispPos_ValueChanged = this.OsdNameDispPos_SelectionChanged;
                targetCameraInfo.Stream1Resolution_ValueChanged = this.Stream1Resolution_SelectionChanged;
                targetCameraInfo.StreamingMode1_ValueChanged = this.StreamingMode1_SelectionChanged;
                targetCameraInfo.Stream1MaxBitRate_ValueChanged = this.Stream1MaxBitRate_SelectionChanged;
                targetCameraInfo.Stream1ControlPeriod_ValueChanged = this.Stream1ControlPeriod_SelectionChanged;
                targetCameraInfo.Stream1ClientMaxBitRate_ValueChanged = this.Stream1ClientMaxBitRate_SelectionChanged;
                targetCameraInfo.Stream2Resolution_ValueChanged = this.Stream2Resolution_SelectionChanged;
                targetCameraInfo.StreamingMode2_ValueChanged = this.StreamingMode2_SelectionChanged;
                targetCameraInfo.Stream2MaxBitRate_ValueChanged = this.Stream2MaxBitRate_SelectionChanged;
                targetCameraInfo.Stream2ControlPeriod_ValueChanged = this.Stream2ControlPeriod_SelectionChanged;
                targetCameraInfo.Stream2ClientMaxBitRate_ValueChanged = this.Stream2ClientMaxBitRate_SelectionChanged;
                targetCameraInfo.Stream3Resolution_ValueChanged = this.Stream3Resolution_SelectionChanged;
                targetCameraInfo.StreamingMode3_ValueChanged = this.StreamingMode3_SelectionChanged;
                targetCameraInfo.Stream3MaxBitRate_ValueChanged = this.Stream3MaxBitRate_SelectionChanged;
                targetCameraInfo.Stream3ControlPeriod_ValueChanged = this.Stream3ControlPeriod_SelectionChanged;
                targetCameraInfo.Stream3ClientMaxBitRate_ValueChanged = this.Stream3ClientMaxBitRate_SelectionChanged;
                targetCameraInfo.Stream4Resolution_ValueChanged = this.Stream4Resolution_SelectionChanged;
                targetCameraInfo.StreamingMode4_ValueChanged = this.StreamingMode4_SelectionChanged;
                targetCameraInfo.Stream4MaxBitRate_ValueChanged = this.Stream4MaxBitRate_SelectionChanged;
                targetCameraInfo.Stream4ControlPeriod_ValueChanged = this.Stream4ControlPeriod_SelectionChanged;
                targetCameraInfo.Stream4ClientMaxBitRate_ValueChanged = this.Stream4ClientMaxBitRate_SelectionChanged;
                targetCameraInfo.RefreshInterval_ValueChanged = this.RefreshInterval_SelectionChanged;
                targetCameraInfo.InstallationMethod_ValueChanged = this.InstallationMethod_SelectionChanged;
                targetCameraInfo.ImageRotation_ValueChanged = this.ImageRotaion_SelectionChanged;
                targetCameraInfo.PanTiltFlip_ValueChanged = this.PanTiltFlip_SelectionChanged;
                targetCameraInfo.SuperDynamic_WideDynamic_ValueChanged = this.SuperDynamic_WideDynamic_SelectionChanged;
                targetCameraInfo.DarkCorrection_ValueChanged = this.DarkCorrection_SelectionChanged;
                targetCameraInfo.LumpDisp_ValueChanged = this.LumpDisp_SelectionChanged;
                targetCameraInfo.BackLightCorrection_ValueChanged = this.BackLightCorrection_SelectionChanged;
                targetCameraInfo.AmountOfLightControl_ValueChanged = this.AmountOfLightControl_SelectionChanged;
                targetCameraInfo.AutoSlowShutter_ValueChanged = this.AutoSlowShutter_SelectionChanged;
                targetCameraInfo.SwitchingBlackAndWhite_ValueChanged = this.SwitchingBlackAndWhite_SelectionChanged;
                targetCameraInfo.VmdAlarm_ValueChanged = this.VmdAlarm_SelectionChanged;
                targetCameraInfo.VmdSensitivity_ValueChanged = this.VmdSensitivity_SelectionChanged;
                targetCameraInfo.MicSensitivity_ValueChanged = this.MicSensitivity_SelectionChanged;
                // Only camera rows get the image-pattern callback, and the handler itself also
                // ignores master rows. A four-stream-mode change on the master row is therefore
                // never broadcast.
                targetCameraInfo.ImagePattern_ValueChanged = this.ImagePattern_SelectionChanged;

                //ビューの値を参照する
                _cameraInfoDataModelList.Add(targetCameraInfo);
            }

            // The master row was added first, so it is index 0 of the grid.
            // GridCheckBox_CheckCheanged relies on this when it subtracts one from Items.Count.
            CameraDataGrid.ItemsSource = _cameraInfoDataModelList;

            // Reads the number of frozen left-hand columns from the shared constant store under
            // the key "AdvancedSetupStep2FixedColumn".
            int fixedColumnCount = FW.Common.ConstantManager.Instance.GetAsInt("AdvancedSetupStep2FixedColumn");
            // Only 0 to 10 inclusive is accepted. For example, 3 freezes the first three columns,
            // while -1 or 12 is ignored and the grid keeps the frozen count set in XAML.
            if (0 <= fixedColumnCount && fixedColumnCount <= 10)
            {
                CameraDataGrid.FrozenColumnCount = fixedColumnCount;
            }

            // This pass runs over every row, master included. Rows whose SearchModelName is null
            // skip every adjustment below and keep the tables and flags they were created with.
            foreach (AdvancedSettingViewModel viewModel in CameraDataGrid.ItemsSource)
            {
                // Every check below passes SearchModelName to name-based lookups, so this null
                // guard also keeps the V1170 substring test at 205 from being reached with a null
                // name.
                if (viewModel.SearchModelName != null)
                {
                    // This branch is taken when either the search name or the base name is
                    // recognised by the V-series manager, or when the row is not a supported
                    // camera. Clearing VSeriesDisabled on such a row makes
                    // AllCheckBox_CheckChanged skip it when it checks rows in bulk.
                    if (FW.VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(viewModel.SearchModelName)
                    || FW.VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(viewModel.BaseModelName)
                    || !viewModel.IsSupportedCamera)
                    {
                        //V-SERIES対応カメラ
                        viewModel.VSeriesDisabled = false;

                        #region オフにされる項目のデータを削除しておく
                        // Nulling an option table has two effects. The master-row handlers skip a
                        // row whose table is null, so the row cannot receive broadcasts for that
                        // column. The nine-by-sixteen filter below also skips null resolution
                        // tables.
                        viewModel.OsdNameDispPosItem = null;
                        // V1170は、特別に編集可能
                        if (!viewModel.SearchModelName.Contains("V1170"))
                        {
                            // A row whose search name contains "V1170" keeps FourStreamModeItem,
                            // so its image pattern stays editable. Every other row in this branch
                            // loses it.
                            viewModel.FourStreamModeItem = null;
                        }

                        // For streams 1 and 2, only the max-bit-rate and control-period tables are
                        // cleared. Resolution, streaming mode and client max bit rate stay
                        // editable.
                        viewModel.Stream1MaxBitRateItem = null;
                        viewModel.Stream1ControlPeriodItem = null;
                        viewModel.Stream2MaxBitRateItem = null;
                        viewModel.Stream2ControlPeriodItem = null;
                        // Every stream 3 and stream 4 table is cleared, including resolution. The
                        // Stream1Resolution handler tests each of these for null before rebuilding
                        // it, so these rows get no stream 3 or 4 rebuild.
                        viewModel.Stream3ResolutionItem = null;
                        viewModel.StreamingMode3Item = null;
                        viewModel.Stream3MaxBitRateItem = null;
                        viewModel.Stream3ControlPeriodItem = null;
                        viewModel.Stream3ClientMaxBitRateItem = null;
                        viewModel.Stream4ResolutionItem = null;
                        viewModel.StreamingMode4Item = null;
                        viewModel.Stream4MaxBitRateItem = null;
                        viewModel.Stream4ControlPeriodItem = null;
                        viewModel.Stream4ClientMaxBitRateItem = null;
                        // The remaining image, alarm and microphone tables are cleared here.
                        // ImageRotationItem and PanTiltFlipItem are not in this list, so those
                        // columns stay editable.
                        viewModel.RefreshIntervalItem = null;
                        viewModel.InstallationMethodItem = null;
                        viewModel.SuperDynamic_WideDynamicItem = null;
                        viewModel.DarkCorrectionItem = null;
                        viewModel.LumpDispItem = null;
                        viewModel.BackLightCorrectionItem = null;
                        viewModel.AmountOfLightControlItem = null;
                        viewModel.AutoSlowShutterItem = null;
                        viewModel.SwitchingBlackAndWhiteItem = null;
                        viewModel.VmdAlarmItem = null;
                        viewModel.VmdSensitivityItem = null;
                        viewModel.MicSensitivityItem = null;
                        #endregion

                    }
                    else if (FW.Common.MultiSensorCameraCommon.IsMultiSensorCamera(viewModel.SearchModelName)
                    || FW.Common.RadarCommon.IsMillimeterWaveRadar(viewModel.SearchModelName))
                    {
                        //マルチセンサー対応カメラ
                        viewModel.MultiSensorDisabled = false;

                        #region オフにされる項目のデータを削除しておく
                        // This is an else-if, so a row already matched as V-series or unsupported
                        // never reaches it. Only the max-bit-rate and control-period tables of all
                        // four streams are cleared; resolutions and modes stay.
                        viewModel.Stream1MaxBitRateItem = null;
                        viewModel.Stream1ControlPeriodItem = null;
                        viewModel.Stream2MaxBitRateItem = null;
                        viewModel.Stream2ControlPeriodItem = null;
                        viewModel.Stream3MaxBitRateItem = null;
                        viewModel.Stream3ControlPeriodItem = null;
                        viewModel.Stream4MaxBitRateItem = null;
                        viewModel.Stream4ControlPeriodItem = null;
                        #endregion
                    }

                    // This test is separate from the branch above, so a row can have
                    // AiMultiSensorDisabled cleared in addition to either earlier flag.
                    // Millimetre-wave radar models satisfy both this test and the one at 239.
                    if (FW.Common.MultiSensorCameraCommon.IsNextMultiSensorCamera(viewModel.SearchModelName)
                    || FW.Common.RadarCommon.IsMillimeterWaveRadar(viewModel.SearchModelName))
                    {
                        //新世代マルチセンサー対応カメラ
                        viewModel.AiMultiSensorDisabled = false;
                    }

                    // 新世代カメラ対応
                    int cameraCategory = FW.Common.CameraSettingManager.Instance.GetCategory(viewModel?.SearchModelName, viewModel.BaseModelName);
                    // Only category 5 goes on to the next-generation check. For any other category
                    // IsNextGenerationCamera is left as the row already had it, because this code
                    // only ever sets it to true.
                    if (cameraCategory == 5)
                    {
                        // The category comes from both names, but this check uses only the search
                        // name.
                        if (FW.Common.CapabilityInfoCommon.CheckNextGenerationCamera(viewModel?.SearchModelName))
                        {
                            // This flag, together with RateDefault, decides below whether
                            // nine-by-sixteen resolutions are removed from this row's tables.
                            viewModel.IsNextGenerationCamera = true;
                        }
                    }

                    // OSD名称2を持つカメラ
                    if (viewModel?.OsdName2 != null)
                    {
                        // A non-null OsdName2 is the only test, so even an empty string turns on
                        // the second name field and raises the name limit.
                        viewModel.IsOsdName2 = true;
                        // The OSD name length limit becomes 40 for these rows. Rows without a
                        // second name keep whatever limit the view model set.
                        viewModel.OsdNameMaxLength = 40;
                    }

                    // 新世代カメラでは条件により比率9:16の解像度を選択肢から除外する
                    if (viewModel.IsNextGenerationCamera && viewModel.RateDefault >= 5000)
                    {
                        // Both conditions must hold. For example, a next-generation row with
                        // RateDefault 5000 is filtered, while one with 4999 keeps every ratio. The
                        // full resolution list is fetched once per filtered row and used only to
                        // look up each option's ratio.
                        FW.Common.resolutionlist allResolution = FW.Common.CameraSettingManager.Instance.GetAllResorution();
                        // A null resolution table (a stream the camera lacks, or one nulled
                        // earlier) is skipped.
                        foreach (DataTable resolutionTable in new List<DataTable>()
                        {
                            viewModel.Stream1ResolutionItem,
                            viewModel.Stream2ResolutionItem,
                            viewModel.Stream3ResolutionItem,
                            viewModel.Stream4ResolutionItem,
                        })
                        {
                            // The list literal always holds four entries, so a null table has to
                            // be skipped here rather than left out of the list.
                            if (resolutionTable == null)
                            {
                                continue;
                            }

                            // Matching rows are collected first and removed afterwards. Removing
                            // from DataRowCollection while a foreach is enumerating it throws
                            // InvalidOperationException.
                            List<DataRow> removeRows = new List<DataRow>();
                            foreach (DataRow row in resolutionTable.Rows)
                            {
                                // Column 1 of each resolution row holds the resolution id, cast
                                // straight to int. That id is looked up in the full list, and only
                                // an exact ratio string of "9:16" marks the row for removal.
                                if (allResolution.resolution.Find(data => data.id == (int)row.ItemArray[1]).ratio == "9:16")
                                {
                                    removeRows.Add(row);
                                }
                            }
                            // The removal is done on the row's own table, so the combo box bound
                            // to that table loses these options.
                            foreach (DataRow removeRow in removeRows)
                            {
                                resolutionTable.Rows.Remove(removeRow);
                            }
                        }
                    }
                }
            }

            // Logs the end of construction. By this point every row has its callbacks, option
            // tables and flags, and the grid shows all rows.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
        }

        /// <summary>
        /// Window の Loaded イベント
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">データ</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs when the window has loaded. It switches this window's rendering to software
            // only, and does nothing else.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Empty);
            // The sender is the window itself. If the cast fails, nothing is changed and hardware
            // rendering stays in effect.
            Window window = sender as Window;
            if (window != null)
            {
                // 一部グラフィックカードで、表示されない場合の対策。
                var source = PresentationSource.FromVisual(window) as HwndSource;
                // The HwndSource's CompositionTarget controls how this one window is drawn. The
                // switch does not affect other windows.
                var target = source.CompositionTarget;
                // The render mode is written only when it differs, so a window already using
                // software rendering is left alone.
                if (target.RenderMode != RenderMode.SoftwareOnly)
                {
                    target.RenderMode = RenderMode.SoftwareOnly;
                }
            }
        }

        /// <summary>
        /// OkButton押下時の処理
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">データ</param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Works in two passes over _dictionary. The first pass only asks the user to confirm;
            // cancelling there returns before anything is copied back. The second pass writes
            // every edited copy into its original node and set-data dictionary, and then closes
            // the dialog with a true result.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Empty);

            // This is set before any prompt. A Cancel in the loop below returns with the flag
            // already true, even though no setting was copied back.
            this._needChildReboot = true;

            //カメラ設定データを再作成
            #region "　カメラ作成"

            //　クオリティレストリクション対応エンコーダの場合
            var quoridorRestrictionCameraManager = FW.Common.QuoridorRestrictionCameraManager.Instance;
            // Once the user accepts the quality-restriction warning for one camera, this flag
            // stops the check from running for the remaining cameras. The warning is shown at most
            // once per click, however many cameras it affects.
            bool quoridorRestrictionCamera = false;
            // Each entry's Key is the copy edited in the grid, and its Value is the original tree
            // node. So data.Value.AdvancedViewModel still holds the values from before the dialog
            // opened.
            foreach (var data in _dictionary)
            {
                //再作成後の管理情報
                AdvancedSettingViewModel targetViewModel = data.Value.AdvancedViewModel;

                //変更前と変更後の情報を比較して、変更が有る場合は確認する
                if (targetViewModel.FourStreamMode != data.Key.FourStreamMode)
                {
                    // The buttons are OK and Cancel, with Cancel as the default. The prompt is
                    // raised for each camera whose image pattern changed. Three changed cameras
                    // can produce three prompts, and the first Cancel stops the loop.
                    if (MessageBox.Show(SettingMessageResource.CAMERA_ADVANCED_SETTING_WINDOW_CHANGE_FOURSTREAMMODE, "", MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel, MessageBoxOptions.None) == MessageBoxResult.Cancel)
                    {
                        // Returning here sets no DialogResult, so the window stays open and keeps
                        // all edits. The user can adjust and press OK again, which starts both
                        // passes from the beginning.
                        e.Handled = false;
                        return;
                    }
                }
                //　クオリティレストリクション対応エンコーダの場合
                if (!quoridorRestrictionCamera && quoridorRestrictionCameraManager.IsQuoridorRestrictionCamera(targetViewModel.SearchModelName))
                {
                    // For each stream, this compares the original resolution with the edited one.
                    // The warning fires only when a stream moves from a resolution IsQuoridor
                    // rejects to one it accepts. For example, stream 2 going from a rejected id to
                    // an accepted id prompts. The reverse change, or a stream that stays the same,
                    // does not.
                    if((!quoridorRestrictionCameraManager.IsQuoridor(targetViewModel.Stream1Resolution) && quoridorRestrictionCameraManager.IsQuoridor(data.Key.Stream1Resolution))
                    || (!quoridorRestrictionCameraManager.IsQuoridor(targetViewModel.Stream2Resolution) && quoridorRestrictionCameraManager.IsQuoridor(data.Key.Stream2Resolution))
                    || (!quoridorRestrictionCameraManager.IsQuoridor(targetViewModel.Stream3Resolution) && quoridorRestrictionCameraManager.IsQuoridor(data.Key.Stream3Resolution))
                    || (!quoridorRestrictionCameraManager.IsQuoridor(targetViewModel.Stream4Resolution) && quoridorRestrictionCameraManager.IsQuoridor(data.Key.Stream4Resolution)))
                    {
                        // The warning uses the same OK and Cancel buttons with Cancel as default.
                        // Cancel leaves the dialog open as above, and OK sets the flag so later
                        // cameras skip the check.
                        if (MessageBox.Show(SettingMessageResource.CAMERA_ADVANCED_SETTING_WINDOW_QUORIDOR_RESTRICTION, "", MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel, MessageBoxOptions.None) == MessageBoxResult.Cancel)
                        {
                            e.Handled = false;
                            return;
                        }
                        // The flag is set only after the user accepts. If no camera triggers the
                        // warning, it stays false and every restricted-model camera is checked.
                        quoridorRestrictionCamera = true;
                    }
                }
            }
            // This second pass is reached only after every confirmation was accepted or none was
            // needed. From here the originals are overwritten with no further chance to cancel.
            foreach (var data in _dictionary)
            {
                //再作成後の管理情報
                AdvancedSettingViewModel targetViewModel = data.Value.AdvancedViewModel;

                //変更対象を変更分で更新
                DeviceSettingAssistant.AdvancedCopy(ref targetViewModel, data.Key);

                //画素数がかわることがあるので、解像度別に補完情報を再取得する
                #region "　解像度による補完情報の変更(Key情報管理変更時に更新)"
                if (data.Value.EquipmentType == EquipmentSettingType.CAMERA)
                {
                    //値の変わる補完情報を再取得
                    targetViewModel.SearchModelName = DeviceSettingAssistant.GetSearchModelName(data.Value.AdvancedViewModel.SearchModelName, data.Value.CamModel.DispCatalogName, data.Value.CamModel, (AdvancedSettingViewModel.ImagePatternType)targetViewModel.FourStreamMode);
                    // This runs only for CAMERA entries. Both model names are recomputed from the
                    // catalog names and the edited FourStreamMode, which is cast to
                    // ImagePatternType. The input name is read through
                    // data.Value.AdvancedViewModel, which is the same object as targetViewModel,
                    // so the value already copied from the edited row is used.
                    targetViewModel.BaseModelName = DeviceSettingAssistant.GetSearchModelName(data.Value.AdvancedViewModel.BaseModelName, data.Value.CamModel.BaseCatalogName, data.Value.CamModel, (AdvancedSettingViewModel.ImagePatternType)targetViewModel.FourStreamMode);
                }
                #endregion

                //Viewが保持しているデータを共有リストに変更する
                DeviceSettingAssistant.SetRecorderSettingData(targetViewModel, data.Value.SetDataDic);
            }
            #endregion

            // Setting DialogResult on a window opened with ShowDialog closes it and returns true
            // to the caller. The caller can then rely on the originals and their set-data
            // dictionaries having been updated.
            this.DialogResult = true;
        }

        /// <summary>
        /// CancelButton押下時の処理
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">データ</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // No copy is written back, so every change made in the grid is dropped with the
            // copies, and the original nodes keep their earlier values.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Empty);
            // A false DialogResult closes a window opened with ShowDialog. _needChildReboot is not
            // touched, so it stays false unless OK was pressed earlier.
            this.DialogResult = false;
        }

        /// <summary>
        /// チェックボックス：Allチェック押下時に呼び出す
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">データ</param>
        private void AllCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The grid check handler sets AllSelectCheckBox.IsChecked. If that change raises this
            // handler, this return stops it from bulk-rewriting every row's check in reply.
            if (_isGridCheckEdit)
            {
                return;
            }

            // While this is true, GridCheckBox_CheckCheanged returns at once. A burst of row check
            // changes below therefore does not recount the rows or reset the header box row by
            // row.
            _isAllCheckEdit = true;

            //一覧表示情報作成
            if ((((CheckBox)sender).IsChecked) ?? false)
            {
                // This branch runs only when the header box is true. An indeterminate header
                // (null) falls through the ?? to false and takes the clearing branch instead.
                foreach (AdvancedSettingViewModel data in CameraDataGrid.ItemsSource)
                {
                    //先頭要素はスルー(表示只なので、処理されない前提だが一応記載しておきます。)
                    if (data.IsMaster)
                    {
                        // The master row is forced unchecked. The broadcast handlers also skip it
                        // through IsMaster, so checking it would have no effect.
                        data.IsChecked = false;
                    }
                    //V-SERIES・マルチセンサー対応カメラ以外の場合
                    else if (data.VSeriesDisabled && data.MultiSensorDisabled)
                    {
                        // Only rows where the constructor cleared neither VSeriesDisabled nor
                        // MultiSensorDisabled are checked. Other rows keep their current state;
                        // they are not unchecked. A header tick can therefore leave the header box
                        // and the row total out of step.
                        data.IsChecked = true;
                    }
                }
            }
            else
            {
                // When unticked, every row is cleared, master included, with no exceptions. This
                // branch is not restricted by the disabled flags.
                foreach (AdvancedSettingViewModel data in CameraDataGrid.ItemsSource)
                {
                    //全て解除
                    data.IsChecked = false;
                }
            }

            // The guard is dropped only after all rows have been set, so the grid handler sees the
            // final state on its next real call.
            _isAllCheckEdit = false;
        }

        /// <summary>
        /// グリッドのチェックボックス押下時に呼び出す
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">データ</param>
        private void GridCheckBox_CheckCheanged(object sender, RoutedEventArgs e)
        {
            // This return makes the bulk update in AllCheckBox_CheckChanged act as one change.
            // Without it, each row assignment could recount and rewrite the header box.
            if (_isAllCheckEdit)
            {
                return;
            }

            // While this is set, AllCheckBox_CheckChanged ignores the header-box writes below and
            // does not rewrite the rows.
            _isGridCheckEdit = true;

            // The master row is never counted, so the total ranges from 0 to the number of camera
            // rows.
            int checkedCnt = 0;
            foreach (AdvancedSettingViewModel data in CameraDataGrid.ItemsSource)
            {
                if (!data.IsMaster && data.IsChecked)
                {
                    checkedCnt++;
                }
            }

            // Items.Count includes the master row, so Items.Count - 1 is the number of camera
            // rows. For example, with a master and three cameras, three checked rows give true,
            // two give indeterminate, and none give false. The checkedCnt > 0 test stops a grid
            // with only the master row (0 == 0) from showing true.
            if (checkedCnt > 0 && CameraDataGrid.Items.Count - 1 == checkedCnt)
            {
                // Every camera row is checked, so the header box shows fully ticked.
                AllSelectCheckBox.IsChecked = true;
            }
            else if (checkedCnt == 0)
            {
                // No camera row is checked, so the header box is cleared.
                AllSelectCheckBox.IsChecked = false;
            }
            else
            {
                // A null value puts the header box into its indeterminate state to show a partial
                // selection. This relies on the header box allowing three states.
                AllSelectCheckBox.IsChecked = null;
            }

            // The guard is cleared before the linked rows are updated below. Any check change that
            // those assignments raise is therefore handled as a normal row change.
            _isGridCheckEdit = false;

            //チェック状態が変わったら、AIプライバシーガード連携の子一覧のチェック状態も変える
            foreach (AdvancedSettingViewModel data in CameraDataGrid.ItemsSource)
            {
                // Only rows whose IsAiPrivacyGuard is 1 and which have a parent device push their
                // check state. The target is the row with IsAiPrivacyGuard 2 under the same parent
                // IP and channel.
                if (!data.IsMaster && (data.ParentDeviceInfo != null) && (data.IsAiPrivacyGuard == 1))
                {
                    // The lookup scans the whole grid each time, so this loop costs rows
                    // multiplied by rows. That is fine for the handful of cameras shown in one
                    // dialog.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(data.ParentDeviceInfo.IpAddress, data.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // The linked row's check always follows its partner, even if the user had
                        // set it differently. Unchecking the partner unchecks the linked row.
                        child.IsChecked = data.IsChecked;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void CameraTitle_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // This handler has no master branch: a title typed on the master row is never
            // broadcast. A null sender does nothing.
            if (sender != null)
            {
                // Each mirroring handler logs the sender's search name at DEBUG level, which makes
                // it possible to trace which row raised a change.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // Returns null when no row carries IsAiPrivacyGuard 2 with the same parent IP
                    // and channel. In that case nothing is mirrored.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.CameraTitle = string.Empty;
                        // The linked row ends up with exactly the sender's text, including an
                        // empty title.
                        child.CameraTitle = sender.CameraTitle;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void OsdName_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Follows the same pattern as the title handler: no broadcast from the master row,
            // only mirroring from a camera row to its linked row.
            if (sender != null)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The key is the parent's IP address plus the sender's IsAiPrivacyGuardCh. Two
                    // rows under the same parent with different channels link to different rows.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.OsdName = string.Empty;
                        // The linked row's OsdName becomes the sender's, with no check against the
                        // linked row's own length limit.
                        child.OsdName = sender.OsdName;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void OsdName2_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // This is reached only for rows that have an OsdName2 callback. Every row has one, but
            // only rows marked by the constructor show the second-name field.
            if (sender != null)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The lookup is the same one the check-box handler uses, so the rows whose
                    // checks are tied together are also the rows whose second names are tied
                    // together.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.OsdName2 = string.Empty;
                        // A null OsdName2 on the sender is passed on as null. The linked row then
                        // stops matching the constructor's non-null test the next time a dialog is
                        // built.
                        child.OsdName2 = sender.OsdName2;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void OsdNameDisp_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // All handlers shaped like this one follow the same pattern. On the master row they
            // copy the chosen value into each checked, supported camera row that offers it, then
            // reset the master cell. On a camera row they mirror the value into its linked row.
            // The sender is dereferenced through IsMaster before any null test.
            AdvancedSettingViewModel masterInfo = sender;
            // This cast gives null if ItemsSource is not an ObservableCollection. The handler then
            // falls into the else branch, even for the master row.
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // The deferred reset below writes -1 back to the master row. If that write comes
                // back through this handler, this return stops -1 from being pushed into the
                // checked rows.
                if (sender?.OsdNameDisp == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // A row receives the master value only if it is not the master, is ticked, is
                    // a supported camera, and still has an option table. Tables nulled by the
                    // constructor therefore stop V-series and similar rows from taking this
                    // column's value.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.OsdNameDispItem != null)
                    {
                        // The row's options are scanned one row at a time. A model that lacks the
                        // master's value keeps its own setting rather than getting an invalid one.
                        foreach (var rs in data.OsdNameDispItem.Rows)
                        {
                            // ItemArray is an object array, so Contains uses object equality. A
                            // cell holding a boxed int 2 matches a master value of 2, but a cell
                            // holding the string "2" or a long 2 does not. A match in any column,
                            // text or value, counts.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.OsdNameDisp))
                            {
                                // If several option rows match, this assignment repeats with the
                                // same value. The final value is the same, but the row may be
                                // notified more than once.
                                data.OsdNameDisp = masterInfo.OsdNameDisp;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The reset runs later on the dispatcher, so an exception inside it cannot
                    // reach the code that chose the value. The catch makes sure it is logged
                    // rather than lost.
                    try
                    {
                        if (sender != null)
                        {
                            // This runs at Render priority, after the broadcast above has
                            // finished. The master cell then returns to -1, so the next choice of
                            // the same value on the master row still counts as a change.
                            sender.OsdNameDisp = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures in the deferred reset are logged at ERROR level with the full
                        // exception text, and the master cell then keeps the chosen value.
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // The non-master path also handles a master row when dataList is null. The sender
                // null test in the next condition guards the mirroring only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The linked row is looked up for each change, so rows added to the grid later
                    // are still found.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.OsdNameDisp = -1;
                        // The linked row gets the sender's display setting even if its own
                        // OsdNameDispItem table does not list that value. The option check is done
                        // only in the master broadcast path.
                        child.OsdNameDisp = sender.OsdNameDisp;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void TimeDisp_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Unlike most handlers here, this one checks for a null sender before reading
            // IsMaster, and logs the case at ERROR level under its own method name.
            if (sender == null)
            {
                APLog.PrintEx("TimeDisp_SelectionChanged", APLog.LogLevel.ERROR, "return: sender is null");
                return;
            }

            // From here on, the logic follows the OSD name display handler, applied to TimeDisp
            // and TimeDispItem.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // -1 is the value this handler writes back to the master row, so reading it means
                // the change came from the deferred reset, not from the user.
                if (sender?.TimeDisp == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // A camera whose TimeDispItem was cleared by the constructor, such as a
                    // V-series row, never receives the master's time display value.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.TimeDispItem != null)
                    {
                        foreach (var rs in data.TimeDispItem.Rows)
                        {
                            // Master value 1 matches a row whose options include a cell holding
                            // int 1. A row offering only 0 and 2 is left unchanged.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.TimeDisp))
                            {
                                data.TimeDisp = masterInfo.TimeDisp;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // Resetting only the master cell leaves the camera rows with the value
                            // they just took.
                            sender.TimeDisp = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // The else branch is also where a master row ends up when dataList is null, but
                // mirroring needs a parent device, which the code here never sets up for the
                // master row.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);
                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // If the sender is itself the row with IsAiPrivacyGuard 2, the condition above
                    // is false, so mirroring runs in one direction only: from value 1 rows to
                    // value 2 rows.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.TimeDisp = -1;
                        // The linked row takes the sender's value unchecked. If the sender's value
                        // is -1, the linked row ends at -1 too.
                        child.TimeDisp = sender.TimeDisp;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void OsdNameDispPos_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // The same broadcast-or-mirror pattern, applied to the OSD name position column. The
            // constructor clears OsdNameDispPosItem for V-series and unsupported rows, so those
            // rows cannot take the master value.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master cell's own reset to -1, so the reset cannot overwrite
                // the camera rows' positions.
                if (sender?.OsdNameDispPos == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // The IsSupportedCamera test matters here as well: unsupported rows had this
                    // table cleared and would be skipped by the null test anyway.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.OsdNameDispPosItem != null)
                    {
                        foreach (var rs in data.OsdNameDispPosItem.Rows)
                        {
                            // A position missing from a row's option table leaves that row
                            // unchanged rather than raising an error.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.OsdNameDispPos))
                            {
                                data.OsdNameDispPos = masterInfo.OsdNameDispPos;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset makes the master cell show no choice again.
                            sender.OsdNameDispPos = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // The rest of this handler only mirrors the value to a linked row.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // Both the parent IP and the channel must match. A row under another recorder
                    // with the same channel number is not touched.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.OsdNameDispPos = -1;
                        // The linked row ends with the sender's position.
                        child.OsdNameDispPos = sender.OsdNameDispPos;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream1Resolution_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // For the master row, this handler only broadcasts stream 1 resolution and does not
            // rebuild tables. Each camera row that takes the value raises this handler again as a
            // non-master sender, and that call rebuilds the row's dependent tables.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This early return also stops the master reset from starting a rebuild, because
                // the rebuild branch below runs only for non-master senders.
                if (sender?.Stream1Resolution == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only camera rows that still have a stream 1 resolution table can receive the
                    // value, and each of them then rebuilds its own stream 2 to 4 tables.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream1ResolutionItem != null)
                    {
                        foreach (var rs in data.Stream1ResolutionItem.Rows)
                        {
                            // A resolution id that the row's model does not offer leaves stream 1
                            // unchanged for that row, so no rebuild is triggered for it.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream1Resolution))
                            {
                                data.Stream1Resolution = masterInfo.Stream1Resolution;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset runs after the broadcast and after the camera-row rebuilds
                            // it triggered.
                            sender.Stream1Resolution = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // For a camera row, this rebuilds the lower streams' resolution options and the
                // image-rotation choices from the new stream 1 resolution, then mirrors stream 1
                // to the linked row. masterInfo here is just the sender.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + masterInfo?.SearchModelName);

                #region "　形式再作成"

                // 0 is used when the sender has no parent device or no recorder info, and it is
                // passed to every resolution lookup below.
                int recorderModelID = 0;
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.ParentDeviceInfo.RecorderInfo != null))
                {
                    // The recorder's display catalog name is converted to the model id that the
                    // resolution lookups expect.
                    recorderModelID = DeviceSettingAssistant.GetRecorderModelIDForSetBin(sender.ParentDeviceInfo.RecorderInfo.DispCatalogName);
                }

                // This stays empty when no dictionary key matches the sender's search name, base
                // name and IP address. The empty value is then passed to all three lookups.
                string aiModeText = string.Empty;
                // The rows in the grid are the same objects used as dictionary keys, so the sender
                // normally matches its own entry. If another copy has the same three values, the
                // first match found wins, and break stops the search there.
                foreach (var data in _dictionary)
                {
                    //操作対象の機種に対応する型に更新
                    if (masterInfo.SearchModelName == data.Key.SearchModelName
                    && masterInfo.BaseModelName == data.Key.BaseModelName
                    && masterInfo.IPAddress == data.Key.IPAddress)
                    {
                        // The image-mode text comes from the matched original's set-data
                        // dictionary and the sender's current and default four-stream modes, so it
                        // reflects the pattern chosen in the dialog.
                        aiModeText = DeviceSettingAssistant.GetSetDataImageMode(masterInfo.SearchModelName, data.Value.SetDataDic, masterInfo.FourStreamMode, masterInfo.FourStreamModeDefault);
                        break;
                    }
                }

                // maxLength is passed by reference through all three lookups. The value the stream
                // 2 lookup leaves in it becomes the input for stream 3, and so on.
                int maxLength = 0; //ストリーム1の解像度判定用データ

                //ストリーム2
                if (sender?.Stream2ResolutionItem != null)
                {
                    // Gets the resolutions allowed for stream 2, given stream 1's resolution,
                    // compression type, recorder model and image-mode text. CompressionTechnology
                    // is narrowed to byte before the enum cast.
                    FW.Common.CameraSettingManager.ResolutionInfo cameraInfo
                        = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(masterInfo.SearchModelName, (APLogic.CompressType)(byte)sender.CompressionTechnology, 0, 0, masterInfo, recorderModelID, sender.Stream1Resolution, ref maxLength, masterInfo.BaseModelName, 2, aiModeText);
                    // 値再調整用に一度解像度情報をバックアップしておく
                    int TS_resolutionId = sender.Stream2Resolution;
                    // 解像度情報を丸ごと差し替える
                    sender.Stream2ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(
                        cameraInfo.resolutionlist,
                        sender.Stream1Resolution == sender.Stream1ResolutionDefault && sender.FourStreamMode == sender.FourStreamModeDefault,
                        sender.Stream2ResolutionDefault,
                        maxLength,
                        ref TS_resolutionId);
                    // TS_resolutionId goes in as the stream's current id and may come back
                    // changed. For example, if the current id is missing from the new list,
                    // whatever id GetResolutionTableImagePattern puts there becomes the stream 2
                    // value. It is written back only after the table has been swapped.
                    sender.Stream2Resolution = TS_resolutionId;

                    // Each new option is logged from its Text and Value columns, so the table
                    // returned must have both columns or this indexer throws.
                    foreach (DataRow row in sender.Stream2ResolutionItem.Rows)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("SearchModelName={0} ストリーム2解像度作成し直し Stream2ResolutionItem=[{1},{2}]",
                            sender?.SearchModelName, row["Text"], row["Value"]));
                    }
                    // The adjusted stream 2 id is logged once, after the table and the value have
                    // both been replaced.
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("SearchModelName={0} ストリーム2解像度作成し直し Stream2Resolution={1}",
                        sender?.SearchModelName, sender.Stream2Resolution));
                }
                //ストリーム3
                if (sender?.Stream3ResolutionItem != null)
                {
                    // The stream 3 lookup uses the same inputs plus stream index 3, and receives
                    // the maxLength left by the stream 2 lookup. If stream 2's table was null,
                    // that lookup never ran and maxLength is still 0.
                    FW.Common.CameraSettingManager.ResolutionInfo cameraInfo
                        = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(masterInfo.SearchModelName, (APLogic.CompressType)(byte)sender.CompressionTechnology, 0, 0, masterInfo, recorderModelID, sender.Stream1Resolution, ref maxLength, masterInfo.BaseModelName, 3, aiModeText);
                    // 値再調整用に一度解像度情報をバックアップしておく
                    int TS_resolutionId = sender.Stream3Resolution;
                    // 解像度情報を丸ごと差し替える
                    sender.Stream3ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(
                        cameraInfo.resolutionlist,
                        sender.Stream1Resolution == sender.Stream1ResolutionDefault && sender.FourStreamMode == sender.FourStreamModeDefault,
                        sender.Stream3ResolutionDefault,
                        maxLength,
                        ref TS_resolutionId);
                    // The boolean passed in is true only when both stream 1 resolution and
                    // four-stream mode are still at their defaults. It tells the table builder
                    // that the row is in its default state.
                    sender.Stream3Resolution = TS_resolutionId;

                    foreach (DataRow row in sender.Stream3ResolutionItem.Rows)
                    {
                        // The rows of the new stream 3 table are logged the same way as stream
                        // 2's.
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("SearchModelName={0} ストリーム3解像度作成し直し Stream3ResolutionItem=[{1},{2}]",
                            sender?.SearchModelName, row["Text"], row["Value"]));
                    }
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("SearchModelName={0} ストリーム3解像度作成し直し Stream3Resolution={1}",
                        sender?.SearchModelName, sender.Stream3Resolution));
                }
                //ストリーム4
                if (sender?.Stream4ResolutionItem != null)
                {
                    // Stream 4 is rebuilt only if its table survived the constructor. V-series
                    // rows had it cleared, so they are skipped.
                    FW.Common.CameraSettingManager.ResolutionInfo cameraInfo
                         = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(masterInfo.SearchModelName, (APLogic.CompressType)(byte)sender.CompressionTechnology, 0, 0, masterInfo, recorderModelID, sender.Stream1Resolution, ref maxLength, masterInfo.BaseModelName, 4, aiModeText);
                    // 値再調整用に一度解像度情報をバックアップしておく
                    int TS_resolutionId = sender.Stream4Resolution;
                    // 解像度情報を丸ごと差し替える
                    sender.Stream4ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(
                        cameraInfo.resolutionlist,
                        sender.Stream1Resolution == sender.Stream1ResolutionDefault && sender.FourStreamMode == sender.FourStreamModeDefault,
                        sender.Stream4ResolutionDefault,
                        maxLength,
                        ref TS_resolutionId);
                    // The possibly adjusted stream 4 id is written back after its table has been
                    // replaced.
                    sender.Stream4Resolution = TS_resolutionId;

                    foreach (DataRow row in sender.Stream4ResolutionItem.Rows)
                    {
                        // The stream 4 options are logged in the same way as the other streams.
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("SearchModelName={0} ストリーム4解像度作成し直し Stream4ResolutionItem=[{1},{2}]",
                            sender?.SearchModelName, row["Text"], row["Value"]));
                    }
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("SearchModelName={0} ストリーム4解像度作成し直し Stream4Resolution={1}",
                        sender?.SearchModelName, sender.Stream4Resolution));
                }
                // The rotation choices depend on stream 1 resolution. Rows with no rotation table
                // are left alone, but the constructor never clears this table.
                if (sender?.ImageRotationItem != null)
                {
                    // 選択肢の作り直し中は一時的に対象外の値にしておく
                    int preImageRotation = sender.ImageRotation;
                    // -1 is held while the options are replaced, so a value left over from the old
                    // list is never shown against the new one.
                    sender.ImageRotation = -1;

                    // 画像回転の選択肢を作り直す
                    sender.ImageRotationItem = DeviceSettingAssistant.CreateImageRotationItems(sender.Stream1Resolution, ref preImageRotation);
                    // CreateImageRotationItems can change preImageRotation by reference. For
                    // example, a rotation the new resolution does not allow becomes whatever the
                    // builder chooses. The result is applied only after ImageRotationItem has been
                    // replaced.
                    sender.ImageRotation = preImageRotation;
                }

                #endregion

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // Only stream 1 is mirrored. The linked row's own handler call then rebuilds
                    // that row's lower-stream tables from its own model data.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream1Resolution = -1;
                        // The linked row ends with the sender's stream 1 id, even if its own table
                        // does not list that id.
                        child.Stream1Resolution = sender.Stream1Resolution;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void StreamingMode1_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // The master branch broadcasts streaming mode 1 in the usual way. On a camera row, the
            // else branch also turns SmartCoding off before mirroring.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master cell's own reset, so the reset does not overwrite the
                // camera rows.
                if (sender?.StreamingMode1 == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered in the same way as in the other handlers: not the master,
                    // ticked, a supported camera, and still holding a mode table.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.StreamingMode1Item != null)
                    {
                        foreach (var rs in data.StreamingMode1Item.Rows)
                        {
                            // Each camera row that takes the mode raises this handler again as a
                            // camera row, so its SmartCoding is set to 0 as well.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.StreamingMode1))
                            {
                                data.StreamingMode1 = masterInfo.StreamingMode1;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master's reset value here is -1, the same as most other columns.
                            sender.StreamingMode1 = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // For a camera row, any stream 1 mode change, including one pushed from the master
                // row, sets SmartCoding to 0 before the value is mirrored.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                //形式AI圧縮方式(スマートコーディング)をオフに再作成
                sender.SmartCoding = 0;

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The linked row is found by parent IP and channel, as in every handler here.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.StreamingMode1 = -1;
                        // The linked row takes the mode through its own callback, so its
                        // SmartCoding is also set to 0 by its own handler call.
                        child.StreamingMode1 = sender.StreamingMode1;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream1MaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Broadcasts or mirrors stream 1's maximum bit rate. The constructor clears this table
            // for V-series, unsupported, multi-sensor and radar rows, so only the remaining rows
            // can take the master value.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the -1 that the deferred reset below writes back.
                if (sender?.Stream1MaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // A row whose bit-rate table was cleared is skipped, so its stored bit rate
                    // stays as loaded.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream1MaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream1MaxBitRateItem.Rows)
                        {
                            // The bit rate must be one of this model's listed options. A master
                            // value of, say, 4096 is skipped by a row that lists only lower rates.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream1MaxBitRate))
                            {
                                data.Stream1MaxBitRate = masterInfo.Stream1MaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1 after rendering.
                            sender.Stream1MaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // For a camera row, the only further step is mirroring.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // No linked row is found when the sender's partner is not in this dialog,
                    // because the lookup only searches CameraDataGrid.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream1MaxBitRate = -1;
                        // The linked row's own bit-rate options are not checked.
                        child.Stream1MaxBitRate = sender.Stream1MaxBitRate;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream1ControlPeriod_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // The same pattern applied to stream 1's control period. Its table is cleared for the
            // same model families as max bit rate.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset value.
                if (sender?.Stream1ControlPeriod == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows without a period table are excluded before their options are scanned.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream1ControlPeriodItem != null)
                    {
                        foreach (var rs in data.Stream1ControlPeriodItem.Rows)
                        {
                            // Only a period that appears in the row's options is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream1ControlPeriod))
                            {
                                data.Stream1ControlPeriod = masterInfo.Stream1ControlPeriod;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset clears the master cell's choice.
                            sender.Stream1ControlPeriod = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path only logs and mirrors.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The lookup takes the channel from the sender's IsAiPrivacyGuardCh.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream1ControlPeriod = -1;
                        // The linked row ends with the same period.
                        child.Stream1ControlPeriod = sender.Stream1ControlPeriod;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream1ClientMaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Client max bit rate for stream 1. Unlike max bit rate, its table survives the
            // V-series and multi-sensor clearing, so those rows can still take the master value.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the value the deferred reset writes back.
                if (sender?.Stream1ClientMaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // V-series rows are still eligible here because the constructor kept
                    // Stream1ClientMaxBitRateItem.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream1ClientMaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream1ClientMaxBitRateItem.Rows)
                        {
                            // The match is by object equality on boxed cell values.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream1ClientMaxBitRate))
                            {
                                data.Stream1ClientMaxBitRate = masterInfo.Stream1ClientMaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset happens after this handler returns.
                            sender.Stream1ClientMaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // The camera-row path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same parent and channel lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream1ClientMaxBitRate = -1;
                        // The linked row gets the sender's client bit rate.
                        child.Stream1ClientMaxBitRate = sender.Stream1ClientMaxBitRate;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream2Resolution_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 2 resolution has no rebuild step. A change here affects only this stream's
            // value and its linked row; other streams' tables are not touched.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream2Resolution == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // The options a row offers may have just been replaced by the
                    // Stream1Resolution rebuild, so the master value is checked against the
                    // current table.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream2ResolutionItem != null)
                    {
                        foreach (var rs in data.Stream2ResolutionItem.Rows)
                        {
                            // If the master's id is not in the row's rebuilt stream 2 list, the
                            // row is skipped.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream2Resolution))
                            {
                                data.Stream2Resolution = masterInfo.Stream2Resolution;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1.
                            sender.Stream2Resolution = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // Changing stream 2 on a camera row does not rebuild streams 3 and 4; only stream
                // 1 triggers that.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The linked row is found through the shared lookup.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream2Resolution = -1;
                        // The linked row's stream 2 id is not checked against its table.
                        child.Stream2Resolution = sender.Stream2Resolution;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void StreamingMode2_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Streaming mode 2 follows the plain pattern; unlike stream 1, there is no SmartCoding
            // side effect.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset value.
                if (sender?.StreamingMode2 == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // V-series rows keep StreamingMode2Item, so they can take this value.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.StreamingMode2Item != null)
                    {
                        foreach (var rs in data.StreamingMode2Item.Rows)
                        {
                            // The master mode must be one of the row's listed options.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.StreamingMode2))
                            {
                                data.StreamingMode2 = masterInfo.StreamingMode2;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset after the broadcast.
                            sender.StreamingMode2 = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // The camera-row path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.StreamingMode2 = -1;
                        // The linked row follows the sender.
                        child.StreamingMode2 = sender.StreamingMode2;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream2MaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 2's maximum bit rate. V-series, unsupported, multi-sensor and radar rows have
            // no table, so they never take the master value.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream2MaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Eligible rows are those with a remaining table.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream2MaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream2MaxBitRateItem.Rows)
                        {
                            // Only a listed bit rate is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream2MaxBitRate))
                            {
                                data.Stream2MaxBitRate = masterInfo.Stream2MaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset runs at Render priority.
                            sender.Stream2MaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream2MaxBitRate = -1;
                        // The linked row gets the same rate.
                        child.Stream2MaxBitRate = sender.Stream2MaxBitRate;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream2ControlPeriod_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 2's control period; it is cleared by the constructor for the same families as
            // max bit rate.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream2ControlPeriod == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only rows that are ticked, supported and still hold a table are considered.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream2ControlPeriodItem != null)
                    {
                        foreach (var rs in data.Stream2ControlPeriodItem.Rows)
                        {
                            // The row's options must include the value.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream2ControlPeriod))
                            {
                                data.Stream2ControlPeriod = masterInfo.Stream2ControlPeriod;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1.
                            sender.Stream2ControlPeriod = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream2ControlPeriod = -1;
                        // The linked row takes the period.
                        child.Stream2ControlPeriod = sender.Stream2ControlPeriod;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream2ClientMaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 2's client max bit rate; the table is kept for V-series rows, as for stream
            // 1.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream2ClientMaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream2ClientMaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream2ClientMaxBitRateItem.Rows)
                        {
                            // The value is applied only if it is listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream2ClientMaxBitRate))
                            {
                                data.Stream2ClientMaxBitRate = masterInfo.Stream2ClientMaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset runs on the next render pass.
                            sender.Stream2ClientMaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream2ClientMaxBitRate = -1;
                        // The linked row gets the client rate.
                        child.Stream2ClientMaxBitRate = sender.Stream2ClientMaxBitRate;
                    }
                }
            }
        }
        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream3Resolution_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 3 resolution. The constructor clears every stream 3 table for V-series and
            // unsupported rows, so only other models can take the master value.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream3Resolution == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows whose stream 3 table was cleared or never built are skipped.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream3ResolutionItem != null)
                    {
                        foreach (var rs in data.Stream3ResolutionItem.Rows)
                        {
                            // The check runs against the row's current table, which the
                            // Stream1Resolution handler may have rebuilt.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream3Resolution))
                            {
                                data.Stream3Resolution = masterInfo.Stream3Resolution;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset.
                            sender.Stream3Resolution = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // There is no rebuild step for stream 3.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream3Resolution = -1;
                        // The linked row gets the stream 3 id.
                        child.Stream3Resolution = sender.Stream3Resolution;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void StreamingMode3_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Streaming mode 3. Its table is cleared for V-series and unsupported rows only.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.StreamingMode3 == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered by check, support and table.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.StreamingMode3Item != null)
                    {
                        foreach (var rs in data.StreamingMode3Item.Rows)
                        {
                            // The mode must be listed for the row.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.StreamingMode3))
                            {
                                data.StreamingMode3 = masterInfo.StreamingMode3;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1.
                            sender.StreamingMode3 = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.StreamingMode3 = -1;
                        // The linked row follows.
                        child.StreamingMode3 = sender.StreamingMode3;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream3MaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 3's max bit rate. Its table is cleared for V-series, unsupported,
            // multi-sensor and radar rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream3MaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only rows with a remaining table can take the value.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream3MaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream3MaxBitRateItem.Rows)
                        {
                            // The rate must be one of the row's options.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream3MaxBitRate))
                            {
                                data.Stream3MaxBitRate = masterInfo.Stream3MaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.Stream3MaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream3MaxBitRate = -1;
                        // The linked row gets the rate.
                        child.Stream3MaxBitRate = sender.Stream3MaxBitRate;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream3ControlPeriod_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 3's control period, cleared for the same families as its max bit rate.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream3ControlPeriod == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream3ControlPeriodItem != null)
                    {
                        foreach (var rs in data.Stream3ControlPeriodItem.Rows)
                        {
                            // Only a listed period is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream3ControlPeriod))
                            {
                                data.Stream3ControlPeriod = masterInfo.Stream3ControlPeriod;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset.
                            sender.Stream3ControlPeriod = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream3ControlPeriod = -1;
                        // The linked row gets the period.
                        child.Stream3ControlPeriod = sender.Stream3ControlPeriod;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream3ClientMaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 3's client max bit rate. Unlike streams 1 and 2, this table is cleared for
            // V-series rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream3ClientMaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows without the table are skipped.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream3ClientMaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream3ClientMaxBitRateItem.Rows)
                        {
                            // The value must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream3ClientMaxBitRate))
                            {
                                data.Stream3ClientMaxBitRate = masterInfo.Stream3ClientMaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.Stream3ClientMaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream3ClientMaxBitRate = -1;
                        // The linked row follows.
                        child.Stream3ClientMaxBitRate = sender.Stream3ClientMaxBitRate;
                    }
                }
            }
        }
        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream4Resolution_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 4 resolution, handled like stream 3. Rows whose stream 4 table was cleared or
            // never built are left out.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream4Resolution == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // The row must still have a stream 4 table.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream4ResolutionItem != null)
                    {
                        foreach (var rs in data.Stream4ResolutionItem.Rows)
                        {
                            // The check uses the row's current, possibly rebuilt, options.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream4Resolution))
                            {
                                data.Stream4Resolution = masterInfo.Stream4Resolution;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1.
                            sender.Stream4Resolution = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // There is no rebuild step here.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream4Resolution = -1;
                        // The linked row gets the stream 4 id.
                        child.Stream4Resolution = sender.Stream4Resolution;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void StreamingMode4_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Streaming mode 4; its table is cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.StreamingMode4 == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.StreamingMode4Item != null)
                    {
                        foreach (var rs in data.StreamingMode4Item.Rows)
                        {
                            // Only a listed mode is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.StreamingMode4))
                            {
                                data.StreamingMode4 = masterInfo.StreamingMode4;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.StreamingMode4 = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.StreamingMode4 = -1;
                        // The linked row follows.
                        child.StreamingMode4 = sender.StreamingMode4;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream4MaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 4's max bit rate, cleared for the same families as the other streams' bit
            // rates.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream4MaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only rows with a remaining table can take the value.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream4MaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream4MaxBitRateItem.Rows)
                        {
                            // The rate must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream4MaxBitRate))
                            {
                                data.Stream4MaxBitRate = masterInfo.Stream4MaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset.
                            sender.Stream4MaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream4MaxBitRate = -1;
                        // The linked row gets the rate.
                        child.Stream4MaxBitRate = sender.Stream4MaxBitRate;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream4ControlPeriod_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 4's control period.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream4ControlPeriod == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream4ControlPeriodItem != null)
                    {
                        foreach (var rs in data.Stream4ControlPeriodItem.Rows)
                        {
                            // Only a listed period is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream4ControlPeriod))
                            {
                                data.Stream4ControlPeriod = masterInfo.Stream4ControlPeriod;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.Stream4ControlPeriod = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream4ControlPeriod = -1;
                        // The linked row follows.
                        child.Stream4ControlPeriod = sender.Stream4ControlPeriod;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void Stream4ClientMaxBitRate_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Stream 4's client max bit rate; cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.Stream4ClientMaxBitRate == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows without the table are skipped.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.Stream4ClientMaxBitRateItem != null)
                    {
                        foreach (var rs in data.Stream4ClientMaxBitRateItem.Rows)
                        {
                            // The value must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.Stream4ClientMaxBitRate))
                            {
                                data.Stream4ClientMaxBitRate = masterInfo.Stream4ClientMaxBitRate;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1.
                            sender.Stream4ClientMaxBitRate = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.Stream4ClientMaxBitRate = -1;
                        // The linked row gets the client rate.
                        child.Stream4ClientMaxBitRate = sender.Stream4ClientMaxBitRate;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void RefreshInterval_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Refresh interval. Its table is cleared for V-series and unsupported rows, so those
            // rows cannot take the master value.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.RefreshInterval == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered by check, support and table.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.RefreshIntervalItem != null)
                    {
                        foreach (var rs in data.RefreshIntervalItem.Rows)
                        {
                            // Only an interval the row lists is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.RefreshInterval))
                            {
                                data.RefreshInterval = masterInfo.RefreshInterval;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.RefreshInterval = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.RefreshInterval = -1;
                        // The linked row follows.
                        child.RefreshInterval = sender.RefreshInterval;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void InstallationMethod_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Installation method; its table is cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.InstallationMethod == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only eligible rows are considered.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.InstallationMethodItem != null)
                    {
                        foreach (var rs in data.InstallationMethodItem.Rows)
                        {
                            // The method must be among the row's options.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.InstallationMethod))
                            {
                                data.InstallationMethod = masterInfo.InstallationMethod;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset.
                            sender.InstallationMethod = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.InstallationMethod = -1;
                        // The linked row gets the method.
                        child.InstallationMethod = sender.InstallationMethod;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void ImageRotaion_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Unlike its neighbours, this handler never broadcasts. On the master row, choosing a
            // rotation changes only the master cell and is logged. Rotation choices for camera
            // rows come from their own combo boxes or from the Stream1Resolution rebuild.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

            // 対象がマスター以外でAIプライバシーガード連携の場合は子チャンネルにも反映する
            if ((sender != null) && (!sender.IsMaster) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
            {
                // The lookup runs only for camera rows, because of the explicit IsMaster test
                // above.
                AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                if (child != null)
                {
                    // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                    child.ImageRotation = -1;
                    // Writing -1 to the linked row's ImageRotation first matches the placeholder
                    // that the Stream1Resolution rebuild uses while swapping the rotation options.
                    child.ImageRotation = sender.ImageRotation;
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void PanTiltFlip_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Pan, tilt and flip follow the usual pattern. The constructor never clears
            // PanTiltFlipItem, so every supported, ticked camera row with that table is eligible.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.PanTiltFlip == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // V-series rows are not excluded here, because their table is kept.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.PanTiltFlipItem != null)
                    {
                        foreach (var rs in data.PanTiltFlipItem.Rows)
                        {
                            // The value must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.PanTiltFlip))
                            {
                                data.PanTiltFlip = masterInfo.PanTiltFlip;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.PanTiltFlip = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.PanTiltFlip = -1;
                        // The linked row follows.
                        child.PanTiltFlip = sender.PanTiltFlip;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void SuperDynamic_WideDynamic_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Super dynamic and wide dynamic, combined in one column; its table is cleared for
            // V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.SuperDynamic_WideDynamic == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.SuperDynamic_WideDynamicItem != null)
                    {
                        foreach (var rs in data.SuperDynamic_WideDynamicItem.Rows)
                        {
                            // Only a listed value is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.SuperDynamic_WideDynamic))
                            {
                                data.SuperDynamic_WideDynamic = masterInfo.SuperDynamic_WideDynamic;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1.
                            sender.SuperDynamic_WideDynamic = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.SuperDynamic_WideDynamic = -1;
                        // The linked row follows.
                        child.SuperDynamic_WideDynamic = sender.SuperDynamic_WideDynamic;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void DarkCorrection_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Dark correction; its table is cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.DarkCorrection == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only eligible rows are considered.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.DarkCorrectionItem != null)
                    {
                        foreach (var rs in data.DarkCorrectionItem.Rows)
                        {
                            // The value must be in the row's options.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.DarkCorrection))
                            {
                                data.DarkCorrection = masterInfo.DarkCorrection;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.DarkCorrection = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.DarkCorrection = -1;
                        // The linked row follows.
                        child.DarkCorrection = sender.DarkCorrection;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void LumpDisp_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // The LumpDisp column; its table is cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.LumpDisp == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.LumpDispItem != null)
                    {
                        foreach (var rs in data.LumpDispItem.Rows)
                        {
                            // Only a listed value is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.LumpDisp))
                            {
                                data.LumpDisp = masterInfo.LumpDisp;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset.
                            sender.LumpDisp = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.LumpDisp = -1;
                        // The linked row follows.
                        child.LumpDisp = sender.LumpDisp;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void BackLightCorrection_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Like TimeDisp, this handler rejects a null sender before reading IsMaster and logs
            // it under its own method name.
            if (sender == null)
            {
                APLog.PrintEx("BackLightCorrection_SelectionChanged", APLog.LogLevel.ERROR, "return: sender is null");
                return;
            }

            // From here the usual pattern is applied to backlight correction, whose table is
            // cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.BackLightCorrection == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only eligible rows are considered.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.BackLightCorrectionItem != null)
                    {
                        foreach (var rs in data.BackLightCorrectionItem.Rows)
                        {
                            // The value must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.BackLightCorrection))
                            {
                                data.BackLightCorrection = masterInfo.BackLightCorrection;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.BackLightCorrection = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.BackLightCorrection = -1;
                        // The linked row follows.
                        child.BackLightCorrection = sender.BackLightCorrection;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void AmountOfLightControl_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // The light-control column uses 99, not -1, as the master's ignore and reset value.
            // The linked-row clear in the else branch still writes -1 first.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // 99 is the value written back below, so this return stops the master reset from
                // being broadcast. A master choice of -1 is broadcast like any other value.
                if (sender?.AmountOfLightControl == 99)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.AmountOfLightControlItem != null)
                    {
                        foreach (var rs in data.AmountOfLightControlItem.Rows)
                        {
                            // Only a listed value is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.AmountOfLightControl))
                            {
                                data.AmountOfLightControl = masterInfo.AmountOfLightControl;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset to 99, which matches the early return
                            // above.
                            sender.AmountOfLightControl = 99;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.AmountOfLightControl = -1;
                        // The linked row is cleared with -1, not 99, and then given the sender's
                        // value.
                        child.AmountOfLightControl = sender.AmountOfLightControl;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void AutoSlowShutter_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Auto slow shutter also uses 99 as its master ignore and reset value.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // Only 99 is ignored here; a value of -1 would be broadcast.
                if (sender?.AutoSlowShutter == 99)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows whose table was cleared by the constructor are skipped.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.AutoSlowShutterItem != null)
                    {
                        foreach (var rs in data.AutoSlowShutterItem.Rows)
                        {
                            // The value must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.AutoSlowShutter))
                            {
                                data.AutoSlowShutter = masterInfo.AutoSlowShutter;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset to 99.
                            sender.AutoSlowShutter = 99;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);
                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.AutoSlowShutter = -1;
                        // The linked row is cleared with -1 and then takes the sender's value.
                        child.AutoSlowShutter = sender.AutoSlowShutter;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void SwitchingBlackAndWhite_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Black-and-white switching is the third column that uses 99 for the master reset.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the reset value 99.
                if (sender?.SwitchingBlackAndWhite == 99)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.SwitchingBlackAndWhiteItem != null)
                    {
                        foreach (var rs in data.SwitchingBlackAndWhiteItem.Rows)
                        {
                            // Only a listed value is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.SwitchingBlackAndWhite))
                            {
                                data.SwitchingBlackAndWhite = masterInfo.SwitchingBlackAndWhite;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell is reset to 99.
                            sender.SwitchingBlackAndWhite = 99;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.SwitchingBlackAndWhite = -1;
                        // The linked row is cleared with -1 before the real value is assigned.
                        child.SwitchingBlackAndWhite = sender.SwitchingBlackAndWhite;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void VmdAlarm_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // VMD alarm; its table is cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.VmdAlarm == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only eligible rows are considered.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.VmdAlarmItem != null)
                    {
                        foreach (var rs in data.VmdAlarmItem.Rows)
                        {
                            // The value must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.VmdAlarm))
                            {
                                data.VmdAlarm = masterInfo.VmdAlarm;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.VmdAlarm = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.VmdAlarm = -1;
                        // The linked row follows.
                        child.VmdAlarm = sender.VmdAlarm;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void VmdSensitivity_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // VMD sensitivity; its table is cleared for V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.VmdSensitivity == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Rows are filtered as usual.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.VmdSensitivityItem != null)
                    {
                        foreach (var rs in data.VmdSensitivityItem.Rows)
                        {
                            // Only a listed sensitivity is applied.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.VmdSensitivity))
                            {
                                data.VmdSensitivity = masterInfo.VmdSensitivity;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The master cell returns to -1.
                            sender.VmdSensitivity = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.VmdSensitivity = -1;
                        // The linked row follows.
                        child.VmdSensitivity = sender.VmdSensitivity;
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス値変更時に呼出
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void MicSensitivity_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Microphone sensitivity, the last master-broadcast column. Its table is cleared for
            // V-series and unsupported rows.
            AdvancedSettingViewModel masterInfo = sender;
            var dataList = CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (masterInfo.IsMaster && dataList != null)
            {
                // This ignores the master reset.
                if (sender?.MicSensitivity == -1)
                {
                    return;
                }

                // 先頭カメラに対するロジック
                foreach (AdvancedSettingViewModel data in dataList)
                {
                    // Only eligible rows are considered.
                    if (!data.IsMaster && data.IsChecked && data.IsSupportedCamera && data.MicSensitivityItem != null)
                    {
                        foreach (var rs in data.MicSensitivityItem.Rows)
                        {
                            // The value must be listed.
                            if (((DataRow)rs).ItemArray.Contains(masterInfo.MicSensitivity))
                            {
                                data.MicSensitivity = masterInfo.MicSensitivity;
                            }
                        }
                    }
                }
                // 即時にバインド値が戻ってくると描画が残ることがあるので、時差がかかるように非同期に戻す
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (sender != null)
                        {
                            // The reset is deferred.
                            sender.MicSensitivity = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
            else
            {
                // This path mirrors the value only.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + sender?.SearchModelName);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The same lookup is used.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.MicSensitivity = -1;
                        // The linked row follows.
                        child.MicSensitivity = sender.MicSensitivity;
                    }
                }
            }
        }

        /// <summary>
        /// 画像モードコンボボックス値変更時
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        private void ImagePattern_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // A null sender is rejected and logged under this method's name before anything else
            // is read.
            if (sender == null)
            {
                APLog.PrintEx("ImagePattern_SelectionChanged", APLog.LogLevel.ERROR, "return: sender is null");
                return;
            }

            // The name masterInfo is reused, but only non-master rows are handled. A master row's
            // image-pattern change is ignored, and the master row has no callback for it anyway.
            AdvancedSettingViewModel masterInfo = sender;
            if (!masterInfo.IsMaster)
            {
                // The search name is logged before it is rewritten below, so the log shows the
                // name that matched the old pattern.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "SearchModelName=" + masterInfo?.SearchModelName);

                //型番を画像モードに適合するように再作成
                masterInfo.SearchModelName = DeviceSettingAssistant.GetSearchModelName(masterInfo.SearchModelName, masterInfo.DeviceInfo.DispCatalogName, masterInfo.DeviceInfo, (AdvancedSettingViewModel.ImagePatternType)masterInfo.FourStreamMode);
                // Both model names are rebuilt from the row's device catalog names and the new
                // FourStreamMode, cast to ImagePatternType. The base name is computed after the
                // search name, but neither call depends on the other's result.
                masterInfo.BaseModelName = DeviceSettingAssistant.GetSearchModelName(masterInfo.BaseModelName, masterInfo.DeviceInfo.BaseCatalogName, masterInfo.DeviceInfo, (AdvancedSettingViewModel.ImagePatternType)masterInfo.FourStreamMode);

                // This stays null if no key matches the renamed row. SetRecorderSettingData then
                // receives null.
                Dictionary<string, string> setData = null;
                // The grid rows are the same objects used as keys. So when the sender is a key,
                // its own entry already carries the names just computed and matches here. The
                // first match wins.
                foreach (var data in _dictionary)
                {
                    //操作対象の機種を逆引き
                    if (masterInfo.SearchModelName == data.Key.SearchModelName
                    && masterInfo.BaseModelName == data.Key.BaseModelName
                    && masterInfo.IPAddress == data.Key.IPAddress)
                    {
                        // This is the original node's set-data dictionary, not a copy, so the
                        // write below goes straight into data the caller keeps, before OK is
                        // pressed.
                        setData = data.Value.SetDataDic;
                        break;
                    }
                }
                // The row's values are pushed into the shared set-data dictionary immediately, so
                // the new pattern takes effect there even if the dialog is later cancelled.
                DeviceSettingAssistant.SetRecorderSettingData(masterInfo, setData);

                // 対象がAIプライバシーガード連携の場合は子チャンネルにも反映する
                if ((sender != null) && (sender.ParentDeviceInfo != null) && (sender.IsAiPrivacyGuard == 1))
                {
                    // The linked row is found in the same way as in every handler here.
                    AdvancedSettingViewModel child = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                    if (child != null)
                    {
                        // 変更の通知をしないと変更が反映されないのでわざと一度消して付け替える
                        child.FourStreamMode = -1;
                        // Assigning the pattern to the linked row runs its own callback, so that
                        // row renames its model and updates its own set data in the same way.
                        child.FourStreamMode = sender.FourStreamMode;
                    }
                }
            }
        }
        /// <summary>
        /// AIプライバシーガード連携の情報を取得する
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="ch">cH</param>
        /// <returns>該当するチャンネルの情報(無い場合はnull)</returns>
        private AdvancedSettingViewModel GetAiPrivacyGuardChInfo(string ip, int ch)
        {
            // A linear scan over the grid. It returns the first row that carries IsAiPrivacyGuard
            // 2, has a parent device with the given IP, and has the given channel. For example, a
            // value-1 row under some parent with channel 3 finds the value-2 row under the same
            // parent IP with channel 3.
            foreach (var data in CameraDataGrid.ItemsSource as ObservableCollection<AdvancedSettingViewModel>)
            {
                if ((data.IsAiPrivacyGuard == 2) && (data.ParentDeviceInfo != null)
                    && (ip == data.ParentDeviceInfo.IpAddress) && (ch == data.IsAiPrivacyGuardCh))
                {
                    // The scan stops at the first match, so if two rows share the parent IP and
                    // channel, only the earlier one in grid order is ever updated.
                    return data;
                }
            }
            // Every caller tests for null and then skips mirroring, so a row without a partner in
            // this dialog changes only itself.
            return null;
        }
    }
}
