/*
 * A WPF dialog that edits SMART warning thresholds per HDD model and a set of display filter
 * options, then saves both. At construction it fills the model combo box from
 * HDDSmartInfoXmlManager. It then builds the threshold grid for the selected model from the XML
 * defaults, overlaid with values read from the database. The filter check boxes are bound to a
 * private copy of the shared filter view model, so edits stay local until Save. Save holds the
 * shared database semaphore while it writes the grid rows, prunes database entries against the
 * XML, runs the SMART service sync and copies the filter copy back into the shared instance, and
 * then it closes the window. Two flags stop the header "select all" check box and the row check
 * boxes from re-triggering each other.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// HDDAdvancedSettingWindow の相互作用ロジック
    /// </summary>
    public partial class HDDAdvancedSettingWindow : MetroWindow
    {
        /// <summary>
        /// True while chkSelectAll_CheckChanged is pushing the header state into every row, so
        /// chkSelectGrid_CheckChanged ignores the row events this raises instead of recounting on
        /// each one.
        /// </summary>
        private bool _allSelectedChanging;
        /// <summary>
        /// True while chkSelectGrid_CheckChanged writes the recomputed state back to the header
        /// check box, so the header handler does not push that value back onto all rows.
        /// </summary>
        private bool _gridSelectedChanging;
        /// <summary>
        /// Working copy of HDDFilterringSettingViewModel.Instance that the filter check boxes and
        /// filter grid bind to; the instance is only changed when SaveFilterringSetting copies
        /// these values back on Save.
        /// </summary>
        private HDDFilterringSettingViewModel copyHDDFilterringSettingViewModel;

        /// <summary>
        /// The owner is dereferenced for its DataContext, so it must not be null; the dialog shares
        /// the owner's DataContext and opens centred on it.
        /// </summary>
        public HDDAdvancedSettingWindow(Window owner)
        {
            InitializeComponent();

            //オーナー設定
            this.Owner = owner;

            // とりあえずオーナーと同じデータコンテキストを設定し
            // ポジションも同じにしてみました
            this.DataContext = owner.DataContext;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // dpi考慮
            AsmWindowViewModel ownerViewModel = owner.DataContext as AsmWindowViewModel;
            // Scales the XAML size by the owner's DPI factors, e.g. a Width of 800 with ScaleX
            // 1.25 becomes 1000; an owner whose DataContext is not an AsmWindowViewModel leaves
            // the XAML size unchanged.
            if (ownerViewModel != null)
            {
                this.Width *= ownerViewModel.ScaleX;
                this.Height *= ownerViewModel.ScaleY;
            }
            // Runs after InitializeComponent because it fills the named controls (combo box,
            // grids, check boxes) created there.
            InitializeSetting();
        }

        /// <summary>
        /// HDD Setting Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HDDAdvancedSettingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Rendering見直し：専用Windows
            Window win = sender as Window;
            if (win != null)
            {
                // The window's Win32 host is fetched on Loaded, after the handle exists, and its
                // composition target is switched to software rendering for this window only.
                HwndSource hSource = HwndSource.FromVisual(win) as HwndSource;
                HwndTarget hTarget = hSource.CompositionTarget;
                if (hTarget.RenderMode != RenderMode.SoftwareOnly)
                {
                    hTarget.RenderMode = RenderMode.SoftwareOnly;
                }
            }
        }

        /// <summary>
        /// HDD Selection ComboBox Selection Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbHDDSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking another model rebuilds the grid from the XML and the database, so unsaved
            // edits to the previous model's rows are dropped; Save writes only the rows currently
            // in the grid.
            SetHDDAdvancedSettingDataGrid(cmbHDDSelection.SelectedItem?.ToString());
        }

        /// <summary>
        /// All Release Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReleaseAll_Click(object sender, RoutedEventArgs e)
        {
            // Clears both warning flags and zeroes both thresholds on every row of the current
            // model; nothing reaches the database until Save.
            foreach (var item in dataGridAdvancedSetting.ItemsSource)
            {
                HDDAdvancedSettingModel hddAdvancedSetting = item as HDDAdvancedSettingModel;
                if (hddAdvancedSetting != null)
                {
                    hddAdvancedSetting.Warning1 = false;
                    hddAdvancedSetting.Warning2 = false;
                    hddAdvancedSetting.Threshold1 = 0;
                    hddAdvancedSetting.Threshold2 = 0;
                }
            }
            //表示状態リフレッシュ
            dataGridAdvancedSetting.Items.Refresh();
        }

        /// <summary>
        /// Default Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Default_Click(object sender, RoutedEventArgs e)
        {
            // Restores only Threshold1 and Threshold2 from the XML entry with the same ID; warning
            // flags are kept, and rows without a matching XML ID are left as they are.
            string modelName = cmbHDDSelection.SelectedItem?.ToString();
            if (!string.IsNullOrEmpty(modelName))
            {
                if (HDDSmartInfoXmlManager.Instance.HDDModelInfoList.ContainsKey(modelName))
                {
                    //選択betModel詳細
                    List<HDDModelInfo> selectModelDetail = HDDSmartInfoXmlManager.Instance.HDDModelInfoList[modelName];

                    if (selectModelDetail != null && selectModelDetail.Count > 0)
                    {
                        foreach (var item in dataGridAdvancedSetting.ItemsSource)
                        {
                            HDDAdvancedSettingModel hddAdvancedSetting = item as HDDAdvancedSettingModel;
                            if (hddAdvancedSetting != null)
                            {
                                // Example: a row with ID 5 takes its thresholds from the XML entry
                                // for ID 5 of the selected model.
                                HDDModelInfo detail = selectModelDetail.FirstOrDefault(x => x.ID == hddAdvancedSetting.ID);
                                if (detail != null)
                                {
                                    hddAdvancedSetting.Threshold1 = detail.Threshold1;
                                    hddAdvancedSetting.Threshold2 = detail.Threshold2;
                                }
                            }
                        }
                    }
                }
            }
            //表示状態リフレッシュ
            dataGridAdvancedSetting.Items.Refresh();
        }

        /// <summary>
        /// Threshold Message Setting Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThresholdMessageSetting_Click(object sender, RoutedEventArgs e)
        {
            ThresholdMessageSettingWindow thresholdMessageSettingWindow = new ThresholdMessageSettingWindow(this);

            // Shown modally with this window as owner, so this handler returns only after that
            // window closes.
            thresholdMessageSettingWindow.ShowDialog();
        }

        /// <summary>
        /// Save Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // 自動サチュレーションと競合しないようにDBアクセスを排他する。
            await Assistants.NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            // The semaphore is released in finally whether or not the steps succeed, and Close
            // runs only after the release.
            try
            {
                //要設定HDD闢値設定情報の登録
                RagistrationHDDThresholdSettingInfo();

                //表示Filter設定情報の登録
                SaveFilterringSetting();

                // Confirmation is shown while the semaphore is still held, so the lock is kept
                // until the user dismisses the message box.
                ASMMessageBox ams = new ASMMessageBox(
                    Properties.SettingResource.USER_SETTING_PART_0006,
                    Properties.SettingResource.USER_SETTING_PART_0005,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk,
                    MessageBoxResult.OK,
                    this,
                    false);
                ams.ShowDialog();
                // Set after the message box is closed and still inside the locked section, so it
                // is only reached when both save steps returned.
                MasterWindow._dbUnsyncFlg = true;
            }
            finally { Assistants.NotifySettingsAssistant.SemaphoreDataBaseAccess.Release(); }

            this.Close();
        }

        /// <summary>
        /// Header handler: Checked sets every row's DispCheckStatus to true; Unchecked or
        /// indeterminate (IsChecked ?? false) sets every row to false.
        /// </summary>
        private void chkSelectAll_CheckChanged(object sender, RoutedEventArgs e)
        {
            //ヘッダチェックボックスチェック
            if (_gridSelectedChanging) { return; }

            _allSelectedChanging = true;
            var allSelectedChk = sender as CheckBox;
            if (allSelectedChk != null)
            {
                // default(bool) is false, so a null (indeterminate) header is treated like
                // unchecked.
                if (allSelectedChk.IsChecked ?? default(bool))
                {
                    // Every item is cast to HDDFilterIDItemData; any other item type in the source
                    // throws InvalidCastException.
                    foreach (var a in filterringDataGrid.ItemsSource)
                    {
                        ((HDDFilterIDItemData)a).DispCheckStatus = true;
                    }
                }
                else
                {
                    foreach (var a in filterringDataGrid.ItemsSource)
                    {
                        ((HDDFilterIDItemData)a).DispCheckStatus = false;
                    }
                }
            }
            _allSelectedChanging = false;
        }

        private void chkSelectGrid_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Row handler: counts the checked rows and mirrors the result on the header check box.
            if (_allSelectedChanging) { return; }

            //一覧のチェック状態変更
            _gridSelectedChanging = true;
            // Example with 5 rows: 5 checked gives true, 0 gives false, and 3 gives null, shown as
            // indeterminate. An empty grid counts 0 and gives false.
            int checkedRows = 0;
            foreach (var a in filterringDataGrid.ItemsSource)
            {
                if (((HDDFilterIDItemData)a).DispCheckStatus) { checkedRows++; }
            }
            if (checkedRows > 0 && filterringDataGrid.Items.Count == checkedRows)
            {
                //全部
                chkSelectAll.IsChecked = true;
            }
            else if (checkedRows == 0)
            {
                //なし
                chkSelectAll.IsChecked = false;
            }
            else
            {
                //一部
                chkSelectAll.IsChecked = null;
            }

            _gridSelectedChanging = false;
        }
        #region initialize functions

        /// <summary>
        /// setting initialize
        /// </summary>
        private void InitializeSetting()
        {
            // HDD Selection ComboBox initialize
            SetInitializeHDDSelectionItem();

            // HDD Advanced Setting DataGrid initialize
            SetHDDAdvancedSettingDataGrid(cmbHDDSelection.SelectedItem?.ToString());

            // 表示Filter 設定
            copyHDDFilterringSettingViewModel = new HDDFilterringSettingViewModel(HDDFilterringSettingViewModel.Instance);
            // The copy is taken from Instance before the bindings are created, so the check boxes
            // start from the saved settings.
            SetFilterringSetting();
        }

        /// <summary>
        /// HDD Selection ComboBox initialize
        /// </summary>
        private void SetInitializeHDDSelectionItem()
        {
            // Model names keep the enumeration order of HDDModelInfoList; the Contains check skips
            // a name that is already present.
            ObservableCollection<string> _modelNames = new ObservableCollection<string>();



            foreach (var _hddModelInfo in HDDSmartInfoXmlManager.Instance.HDDModelInfoList)
            {
                if (!_modelNames.Contains(_hddModelInfo.Key))
                {
                    _modelNames.Add(_hddModelInfo.Key);
                }
            }

            cmbHDDSelection.ItemsSource = _modelNames;
            // Selects the first model; InitializeSetting then builds the grid for that selection
            // explicitly.
            cmbHDDSelection.SelectedIndex = 0;
        }
        /// <summary>
        /// HDD Advanced Setting DataGrid initialize
        /// </summary>
        /// <param name="modelName">Model Name</param>
        private void SetHDDAdvancedSettingDataGrid(string modelName)
        {
            ObservableCollection<HDDAdvancedSettingModel> HDDAdvancedSettingCollection = new ObservableCollection<HDDAdvancedSettingModel>();

            //データ不足にならないように、リセットする。
            dataGridAdvancedSetting.ClearValue(DataGrid.ItemsSourceProperty);
            // A null or empty model name, or one missing from the XML, leaves the collection
            // empty, but the database is still queried and the empty collection is still bound.
            if (!string.IsNullOrEmpty(modelName))
            {
                if (HDDSmartInfoXmlManager.Instance.HDDModelInfoList.ContainsKey(modelName))
                {
                    //選択betModel詳細
                    List<HDDModelInfo> selectModelDetail = HDDSmartInfoXmlManager.Instance.HDDModelInfoList[modelName];

                    if (selectModelDetail != null && selectModelDetail.Count > 0)
                    {
                        foreach (HDDModelInfo detail in selectModelDetail)
                        {
                            // XML entries whose ID has no item name in IdItemNameList are skipped,
                            // so they never appear in the grid and are never saved from it.
                            if (HDDSmartInfoXmlManager.Instance.IdItemNameList.ContainsKey(detail.ID))
                            {
                                //モデル、項目：モデルフォルダのファイル
                                //能力前回闘値/閾値1、サポート の警告なし：HDDサービスアドバンスドセッティングのDBにある設定値（要設定HDD闢値設定情報取得）（設定値が無い場合は初期値を設定する。）

                                //HDD Advanced Setting Model
                                HDDAdvancedSettingModel hddAdvancedSetting = new HDDAdvancedSettingModel()
                                {
                                    ModelName = modelName,
                                    ID = detail.ID,
                                    ItemName = HDDSmartInfoXmlManager.Instance.IdItemNameList[detail.ID],
                                    Threshold1 = detail.Threshold1,
                                    Warning1 = false,
                                    Threshold2 = detail.Threshold2,
                                    Warning2 = false
                                };

                                HDDAdvancedSettingCollection.Add(hddAdvancedSetting);
                            }
                        }
                    }
                }
            }

            // Filled through an out parameter with database rows grouped by model name; null or an
            // empty dictionary means the XML defaults stay as they are.
            Dictionary<string, List<HDDAdvancedSettingModel>> dbSetting = null;
            //要設定HDD闢値設定情報取得
            ASDBRemoteObjectWrapper.GetHDDAdvancedSetting(out dbSetting);


            if (dbSetting != null && dbSetting.Count > 0)
            {
                //bet hddSmartInfoの項目マスタ＋ログ情報の項目
                foreach (var itemNameItemItem in HDDAdvancedSettingCollection)
                {
                    //hddManageSmartInfoLog or hddSmartInfoMaster 項目名と同じ 項目出力
                    //dbの持ってるものを探す
                    foreach (var kv in dbSetting)
                    {
                        // Database rows override a grid row only when both the model name and the
                        // ID match; the first matching ID wins because of the break.
                        if (itemNameItemItem.ModelName == kv.Key)
                        {
                            foreach (var dbValue in kv.Value)
                            {
                                //dbの項目ID　比較
                                if (itemNameItemItem.ID == dbValue.ID)
                                {
                                    // Example: the XML gives ID 9 a Threshold1 of 100, and the
                                    // database holds ID 9 for the same model with Threshold1 80
                                    // and Warning1 true. The row then shows 80 and is checked.
                                    // Rows with no database match keep the XML thresholds and
                                    // false warnings.
                                    itemNameItemItem.Warning1 = dbValue.Warning1;
                                    itemNameItemItem.Threshold1 = dbValue.Threshold1;
                                    itemNameItemItem.Warning2 = dbValue.Warning2;
                                    itemNameItemItem.Threshold2 = dbValue.Threshold2;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            //HDD Advanced Setting DataGrid Bind
            dataGridAdvancedSetting.ItemsSource = HDDAdvancedSettingCollection;
        }

        #endregion initialize functions

        #region setting functions

        /// <summary>
        /// HDD Threshold Setting Info Registration
        /// </summary>
        private void RagistrationHDDThresholdSettingInfo()
        {
            //Data Grid Items Source List
            List<HDDAdvancedSettingModel> hddAdvancedSettingList = new List<HDDAdvancedSettingModel>();


            //Oracleアクセス&ORA-01000エラー対応 ここから
            //Databaseネットワークアクセス回数（UPDATE）を減らすため、
            //画面上の要設定HDD闢値設定情報を一つのオブジェクトにまとめてDBアクセスする。
            foreach (var item in dataGridAdvancedSetting.ItemsSource)
            {
                // Rows are collected so that all of them go to the database in a single
                // SetHDDAdvancedSetting call; an empty grid skips the write entirely.
                HDDAdvancedSettingModel hddAdvancedSetting = item as HDDAdvancedSettingModel;
                if (hddAdvancedSetting != null)
                {
                    hddAdvancedSettingList.Add(hddAdvancedSetting);
                }
            }

            //登録処理
            if (hddAdvancedSettingList.Count > 0)
            {
                ASDBRemoteObjectWrapper.SetHDDAdvancedSetting(hddAdvancedSettingList);
            }
            //Oracleアクセス&ORA-01000エラー対応 ここまで

            // XMLに記載されていない項目を、要設定HDD闢値設定情報から削除する。
            Dictionary<string, List<int>> deleteValues = new Dictionary<string, List<int>>();

            // Builds, for each model in the XML, the full list of its IDs, including ones hidden
            // from the grid for lacking an item name. This map is what
            // DeleteNotInXmlHDDAvdancedSetting receives.
            foreach (var model in HDDSmartInfoXmlManager.Instance.HDDModelInfoList)
            {
                // 因为是空 所以判断一下 要不然后面遍历会出错
                if (!deleteValues.ContainsKey(model.Key)) {
                    // A model whose XML list is empty still gets an entry with an empty ID list.
                    deleteValues.Add(model.Key, new List<int>());
                }

                foreach (var item in model.Value)
                {
                    deleteValues[model.Key].Add(item.ID);
                }
            }

            // The map is never null here, so this only skips the call when the XML lists no
            // models.
            if (deleteValues != null && deleteValues.Count > 0)
            {
                // 要設定HDD闢値設定情報削除
                ASDBRemoteObjectWrapper.DeleteNotInXmlHDDAvdancedSetting(deleteValues);
            }


            // -- #7894 直接调用HDD监视服务的HDDInfoSync和HDDItemCritSync
            using (HDDSmartInfoServiceControl hddSmartInfoSC = new HDDSmartInfoServiceControl(this))
            {
                // Runs after the write and the delete so it works against the updated database;
                // the using block disposes the control afterwards.
                hddSmartInfoSC.Execution();
            }


            // Raised last, after every database step, with the Maintenance settings type.
            Assistants.NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Maintenance);
        }

        /// <summary>
        /// HDD Filterring Setting
        /// </summary>
        private void SetFilterringSetting()
        {
            // Each binding is TwoWay with PropertyChanged, so every click updates the working copy
            // at once rather than when focus leaves the control.
            chkViewAll.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsViewAll") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkThreshold1.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsThreshold1") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkThreshold2.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsThreshold2") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkThresholdAll.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsThresholdAll") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkAllDisks.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsAllDisks") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkMainDiskOnly.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsMainDiskOnly") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkFullExtension.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsFullExtension") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkExtension1Only.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsExtension1Only") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkExtension2Only.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsExtension2Only") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkExtension3Only.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsExtension3Only") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkExtension4Only.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsExtension4Only") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            chkExtension5Only.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsExtension5Only") { Source = copyHDDFilterringSettingViewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

            //ドライブリストバインド
            filterringDataGrid.ItemsSource = copyHDDFilterringSettingViewModel.HDDFilterIDItemDataCollection;
        }

        /// <summary>
        /// Save Filterring Setting
        /// </summary>
        private void SaveFilterringSetting()
        {
            // Copies each filter flag back to the shared instance; a flag added to
            // SetFilterringSetting must also be copied here, or its edits are lost.
            HDDFilterringSettingViewModel.Instance.IsViewAll = copyHDDFilterringSettingViewModel.IsViewAll;
            HDDFilterringSettingViewModel.Instance.IsThreshold1 = copyHDDFilterringSettingViewModel.IsThreshold1;
            HDDFilterringSettingViewModel.Instance.IsThreshold2 = copyHDDFilterringSettingViewModel.IsThreshold2;
            HDDFilterringSettingViewModel.Instance.IsThresholdAll = copyHDDFilterringSettingViewModel.IsThresholdAll;
            HDDFilterringSettingViewModel.Instance.IsAllDisks = copyHDDFilterringSettingViewModel.IsAllDisks;
            HDDFilterringSettingViewModel.Instance.IsMainDiskOnly = copyHDDFilterringSettingViewModel.IsMainDiskOnly;
            HDDFilterringSettingViewModel.Instance.IsFullExtension = copyHDDFilterringSettingViewModel.IsFullExtension;
            HDDFilterringSettingViewModel.Instance.IsExtension1Only = copyHDDFilterringSettingViewModel.IsExtension1Only;
            HDDFilterringSettingViewModel.Instance.IsExtension2Only = copyHDDFilterringSettingViewModel.IsExtension2Only;
            HDDFilterringSettingViewModel.Instance.IsExtension3Only = copyHDDFilterringSettingViewModel.IsExtension3Only;
            HDDFilterringSettingViewModel.Instance.IsExtension4Only = copyHDDFilterringSettingViewModel.IsExtension4Only;
            HDDFilterringSettingViewModel.Instance.IsExtension5Only = copyHDDFilterringSettingViewModel.IsExtension5Only;
            // Assigns the collection object the filter grid has been editing, so Instance then
            // refers to that same collection.
            HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection = copyHDDFilterringSettingViewModel.HDDFilterIDItemDataCollection;
        }
        #endregion setting functions

    }
}
