/*
 * Lets a user register a new alarm linkage or edit an existing one, by choosing an alarm type, an
 * action and the alarm source from a tree, then saving either an AlarmLinkageModel (Group action)
 * or an ExDeviceLinkageModel (every other action) through ASDBRemoteObjectWrapper. The
 * parameterless constructor opens in add mode; the other constructor takes a stored model and
 * copies its IDs into seed fields (_eqID, _camID, _ctgID, _areaID, _actTgtID, _filePath,
 * _camIDList). The tree and panel builders read each seed once and then clear it. The combo
 * SelectionChanged handlers call DispAlarmType, DispActionType and SetTreeView to rebuild the
 * action list, the visible panel and the source tree. After every change CheckCurrentSetting is
 * run again to decide whether the Set button is enabled. On save, btnSet_Click holds a shared
 * database semaphore, handles the duplicate-confirmation reply, and deletes the record of the
 * other kind when an edit switches between group and external-device linkage.
 */
using ASM300PluginSDK.CustomControl;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

using Microsoft.Win32;
using System.Windows.Controls;

using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;

using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// AlarmLinkRegisterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AlarmLinkRegisterWindow : MahApps.Metro.Controls.MetroWindow, IDisposable
    {
        //--------------enum--------------
        private enum SetupEditType
        {
            /// <summary>
            /// AddType makes btnSet_Click insert a new record. UpdateType makes it update one, and
            /// makes GetAlarmLinkageInfo copy the stored AlarmLinkageID.
            /// </summary>
            AddType = 0,
            UpdateType = 1
        }

        /// <summary>
        /// These bit values match the fdwSound flags of the Win32 PlaySound call and are combined
        /// with OR. For example, SND_ASYNC | SND_FILENAME = 0x0001 | 0x00020000 = 0x00020001, the
        /// value btnBuzzerTest_Click passes.
        /// </summary>
        [Flags]
        public enum PlaySoundFlags : int
        {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004,
            /// <summary>
            /// Passed with a null sound name to stop any sound that is playing. This happens when
            /// the action changes and when the dialog saves.
            /// </summary>
            SND_PURGE = 0x40,
            SND_APPLICATION = 0x80
        }

        //--------------変数--------------

        // 編集対象
        private SetupEditType _editType;

        // アラーム連動カメラ登録情報
        private AlarmLinkageModel _groupLinkageInfo = new AlarmLinkageModel();
        /// <summary>
        /// Copied into ExDeviceLinkageID by GetSelectData. It stays 0 in add mode because only
        /// DispExDeviceLinkage assigns it.
        /// </summary>
        private int _exdLinkageID;// 外部デバイス連動動作設定DB

        // Tree初期化用
        private int _eqID;
        /// <summary>
        /// _eqID and _camID are consumed by SetDeviceTreeView to preselect the stored source node.
        /// They are then reset to 0, so later tree rebuilds start with nothing selected.
        /// </summary>
        private int _camID;
        /// <summary>
        /// Category seed for SetCategoryTreeView. A value of 0 means no preselection, and it is
        /// cleared after its first use.
        /// </summary>
        private int _ctgID;
        /// <summary>
        /// Area seed for SetAreaTreeView, with the same zero-means-none rule and one-time use as
        /// _ctgID.
        /// </summary>
        private int _areaID;

        // ComboBox設定値保存
        private DataTable _alartTypeItems = new DataTable();
        /// <summary>
        /// Rebuilt whenever the alarm type changes, because GetActionType adds the Mail row only
        /// for face-matching alarms.
        /// </summary>
        private DataTable _actionTypeItems = new DataTable();
        /// <summary>
        /// Last known action. Handlers fall back to it whenever cboActionType.SelectedValue is
        /// null, for example while the combo's ItemsSource is being replaced.
        /// </summary>
        private ExDeviceLinkageModel.ActionType _actType;
        /// <summary>
        /// Stored PTZ target camera. DispActionType passes it to SetActionCamTree for preselection
        /// and then sets it to 0.
        /// </summary>
        private int _actTgtID;
        /// <summary>
        /// Non-null only when the dialog was opened on an external-device record. btnSet_Click uses
        /// it to delete that record when the user saves it as a Group linkage instead.
        /// </summary>
        private ExDeviceLinkageModel _exdLinkageInfo = null;

        // Sound ファイル名
        private OpenFileDialog _ofdSoundFileSelect = new OpenFileDialog();

        /// <summary>
        /// Records which builder last filled tvwAlarmSrc, so that TreeFilter_FilterButtonClick
        /// picks the matching search routine. An area tree matches none of its branches, so
        /// filtering does nothing there.
        /// </summary>
        private string _filteringTree = null;
        /// <summary>
        /// Stored buzzer file path. The Buzzer panel shows it the first time it opens and then sets
        /// it to null.
        /// </summary>
        private string _filePath = null;

        // 連動メール選択したカメラ情報
        private Dictionary<int, Collection<LinkageCamData>> _camIDList = null;

        // DisplayMemberPath
        private const String DISPLAY_NAME = "Text";

        // SelectedValuePath
        private const String VALUE_NAME = "Value";

        // テーブル名　異常種別
        private const String TABLE_NAME_ALARM_TYPE = "AlarmTypeTable";

        // テーブル名　動作
        private const String TABLE_NAME_ACTION_TYPE = "ActionTypeTable";

        // フィルターツリー
        private const string FILTERING_TREE_EQUIPMENT = "treeEquipment";
        /// <summary>
        /// Values stored in _filteringTree. They are only compared with each other and are never
        /// shown in the UI.
        /// </summary>
        private const string FILTERING_TREE_CHK_EQUIPMENT = "treeChkEquipment";
        private const string FILTERING_TREE_CATEGORY = "treeCategory";
        private const string FILTERING_TREE_AREA = "treeArea";


        //--------------コンストラクタ--------------

        public AlarmLinkRegisterWindow()
        {
            // Must run first, because every later step reads controls that are defined in the
            // XAML.
            this.InitializeComponent();

            // 新規画面で初期化
            _editType = SetupEditType.AddType;

            // 画面の初期設定
            this.InitializeSetting();

            // In add mode the mail list is shown here. In edit mode DispExDeviceLinkage shows it
            // after loading the stored mail IDs.
            this.innerMail.DispMailSettings();

            // In add mode the handlers are attached before DispExDeviceLinkage(null). Its
            // SelectedIndex = 0 assignments therefore fire the selection handlers, which build the
            // action list, the panel and the tree.
            this.SetEvent();

            // 外部デバイス定義表示
            this.DispExDeviceLinkage(null);

            // Gives the Set button its initial state from the current selections.
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        /// <summary>
        /// Edit-mode constructor. The runtime type of dataObj decides whether a camera alarm
        /// linkage or an external-device linkage is loaded. Any other object, including null, falls
        /// back to add mode.
        /// </summary>
        public AlarmLinkRegisterWindow(object dataObj)
        {
            this.InitializeComponent();

            // 変更画面で初期化
            _editType = SetupEditType.UpdateType;

            // 画面の初期設定
            this.InitializeSetting();

            // Group linkage record: the Group action panel is always the one shown.
            if (dataObj is AlarmLinkageModel)
            {
                // カメラリンクの表示
                var alarm = this.DispCameraAlarmLinkage((AlarmLinkageModel)dataObj);

                // Called directly because the SelectionChanged handlers are not attached until the
                // end of this constructor, so the programmatic selection above triggers no
                // rebuild.
                this.DispAlarmType(alarm);

                // 動作の表示
                this.DispActionType(ExDeviceLinkageModel.ActionType.Group);

                // 動作の設定
                _actType = ExDeviceLinkageModel.ActionType.Group;
            }
            else if (dataObj is ExDeviceLinkageModel)
            {
                // 外部デバイス定義の表示
                var exDevLinkageModel = (ExDeviceLinkageModel)dataObj;
                // DispExDeviceLinkage sets _actType from the record, so the DispActionType call
                // below opens that record's own panel.
                var alarm = this.DispExDeviceLinkage(exDevLinkageModel);

                this.DispAlarmType(alarm);
                this.DispActionType(_actType);

                // DispExDeviceLinkage does not restore the lighting and buzzer pattern combos, so
                // they are set here. The buzzer handler is then called directly with null event
                // args, so that handler has to accept a null e.
                this.innerExDeviceDisplay.cboLighting.SelectedValue = (int)exDevLinkageModel.LightingType;
                this.innerExDeviceDisplay.cboBuzzer.SelectedValue = (int)exDevLinkageModel.BuzzerType;
                this.innerExDeviceDisplay.cboBuzzer_SelectionChanged(this.innerExDeviceDisplay.cboBuzzer, null);

            }
            else
            {
                // 新規登録にする
                _editType = SetupEditType.AddType;
            }

            // Attaching the handlers only now keeps the programmatic selections above from firing
            // the handlers a second time.
            this.SetEvent();
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        //--------------イベント処理--------------

        private void cboAlarmType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The Value column holds the AlarmInfo object itself, so SelectedValue casts straight
            // to it.
            var comboBox = (ComboBox)sender;
            var alarm = (AlarmInfo)comboBox.SelectedValue;

            // 動作のリスト再設定
            _actionTypeItems = this.GetActionType();
            // The action list is rebuilt because its Mail row depends on the new alarm type. The
            // previous action is then reselected by value; if that value is not in the new list,
            // the combo is left without a selection.
            this.cboActionType.ItemsSource = ((IListSource)_actionTypeItems).GetList();
            this.cboActionType.SelectedValue = (int)_actType;

            // Rebuilds the source tree and the threshold display for the newly chosen alarm.
            this.DispAlarmType(alarm);
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        private void cboActionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stops any buzzer test sound before the panel is switched.
            NativeMethods.PlaySound(null, IntPtr.Zero, PlaySoundFlags.SND_PURGE);

            // A null SelectedValue, for example while the ItemsSource is being replaced, keeps the
            // last known action. The stored int is unboxed straight into the enum.
            ExDeviceLinkageModel.ActionType act = _actType;
            if (((ComboBox)sender).SelectedValue != null)
            {
                act = (ExDeviceLinkageModel.ActionType)((ComboBox)sender).SelectedValue;
            }
            this.DispActionType(act);
            _actType = act;
            // Rebuilds the source tree in flat mode, because the device types it shows depend on
            // the action. This also clears the chosen alarm source.
            this.SetTreeView(false);
            this.btnSet.IsEnabled = CheckCurrentSetting();

            // Resets the preset list to the entries for camera ID 0, with value 1 selected.
            // Choosing a PTZ target camera reloads the list for that camera.
            SetcPTZPresetNo(0, 1);
        }

        /// <summary>
        /// IP/機器名でのフィルタリングを行います。
        /// </summary>
        private void TreeFilter_FilterButtonClick(object sender, FilterButtonClickEventArgs e)
        {
            // A null input does nothing. Any other string, including an empty one, is passed to
            // the search.
            if (e.InputString != null)
            {
                // The search is queued on the dispatcher. Any exception thrown inside it is logged
                // at Debug level and not rethrown.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var treeView = this.tvwAlarmSrc;
                    try
                    {
                        treeView.BeginInit();
                        // Equipment and category trees both hold AsmTreeViewModel items and share
                        // one search routine. The mail check tree holds CheckTreeViewModel items
                        // and uses the check-tree search.
                        if (_filteringTree == FILTERING_TREE_EQUIPMENT && treeView.ItemsSource != null)
                        {
                            TreeViewItemAssistant.SearchTreeViewModel(e.InputString, treeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                        }
                        else if (_filteringTree == FILTERING_TREE_CHK_EQUIPMENT && treeView.ItemsSource != null)
                        {
                            CheckTreeViewItemAssistant.SearchCheckTreeViewItem(e.InputString, treeView.ItemsSource as ObservableCollection<CheckTreeViewModel>);
                        }
                        else if (_filteringTree == FILTERING_TREE_CATEGORY && treeView.ItemsSource != null)
                        {
                            TreeViewItemAssistant.SearchTreeViewModel(e.InputString, treeView.ItemsSource as ObservableCollection<AsmTreeViewModel>);
                        }
                        treeView.EndInit();
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));
            }
        }

        /// <summary>
        /// Flat (camera) layout. Only the device and check-tree builders make use of the
        /// isHierarchy flag.
        /// </summary>
        private void CameraRbtn_Click(object sender, RoutedEventArgs e)
        {
            this.SetTreeView(false);
        }

        /// <summary>
        /// Hierarchical (folder) layout of the same device tree.
        /// </summary>
        private void FolderRbtn_Click(object sender, RoutedEventArgs e)
        {
            this.SetTreeView(true);
        }

        /// <summary>
        /// The tree builders attach this handler to the view-model items, so sender is an
        /// AsmTreeViewModel rather than a TreeViewItem. The exact-type comparison ignores any other
        /// sender.
        /// </summary>
        private void TreeViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender.GetType() == typeof(AsmTreeViewModel))
            {
                var selTvItem = sender as AsmTreeViewModel;

                // A node with both CategoryID and AreaID at 0 is treated as a device node. Any
                // other node is a category or area folder.
                if (selTvItem.CategoryID == 0 && selTvItem.AreaID == 0)
                {
                    string alarmName = "";
                    if (cboAlarmType.SelectedValue != null)
                    {
                        // Alarm
                        alarmName = ((AlarmInfo)cboAlarmType.SelectedValue).AlarmName;
                    }

                    // Group linkage and alarms whose names contain EMERGENCY REC, ASR500 or ALL
                    // only accept nodes with a nonzero CameraID. For every other alarm and action
                    // any device node is accepted, so that devices without a camera can still be
                    // registered.
                    ExDeviceLinkageModel.ActionType act = _actType;
                    if (cboActionType.SelectedValue != null)
                    {
                        act = (ExDeviceLinkageModel.ActionType)cboActionType.SelectedValue;
                    }

                    // 動作がグループ連動、または非常時録画・ASR500・ALLの場合はカメラのみ選択可能にする
                    if (act == ExDeviceLinkageModel.ActionType.Group || alarmName.Contains("EMERGENCY REC") || alarmName.Contains("ASR500") || alarmName.Contains("ALL"))
                    {
                        //IPアドレスがある装置タイプの場合,
                        if (selTvItem.CameraID != 0)
                        {
                            // The Tag keeps the whole view model, from which GetAlarmLinkageInfo
                            // and GetSelectData later read EquipmentID and CameraID.
                            lblAlarmSrc.Text = selTvItem.Title;
                            lblAlarmSrc.Tag = selTvItem;
                        }
                    }
                    else
                    {
                        // IPアドレスなしでも登録可能にする。
                        lblAlarmSrc.Text = selTvItem.Title;
                        // The node is accepted even when its CameraID is 0.
                        lblAlarmSrc.Tag = selTvItem;
                    }
                }
                else
                {
                    // 形式上、すべてのType(FolderType)に対応する値をセットです。
                    lblAlarmSrc.Text = selTvItem.Title;
                    // Folder nodes store a plain int in the Tag: the AreaID when CategoryID is 0,
                    // otherwise the CategoryID. For example, a category node with CategoryID 3
                    // stores 3, which GetSelectData saves as Category.
                    if (selTvItem.CategoryID == 0)
                    {
                        lblAlarmSrc.Tag = selTvItem.AreaID;
                    }
                    else
                    {
                        lblAlarmSrc.Tag = selTvItem.CategoryID;
                    }
                }
            }
            // Re-evaluated on every click, whether or not the source changed.
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        private void TreeViewItem_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Any check change in the mail tree can change whether at least one camera is checked,
            // so the Set button state is recomputed.
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        /// <summary>
        /// Rebuilds the PTZ preset combo. Each existing row keeps its value and takes the stored
        /// preset name when one matches, otherwise its default text. index is the Value to select,
        /// not a list position.
        /// </summary>
        private void SetcPTZPresetNo(int cameraID, int index)
        {
            // The loop below reads cboPTZPresetNo.Items, so whatever this call leaves in the combo
            // becomes the base list.
            this.innerPTZPreset.InitializeSetting();

            DataTable table = new DataTable();
            // 列の追加
            table.Columns.Add(DISPLAY_NAME, typeof(string));
            table.Columns.Add(VALUE_NAME, typeof(int));

            List<PresetInfoModel> presetInfoList = new List<PresetInfoModel>();
            // With cameraID 0, as passed from the action-change path, the loop simply keeps any
            // row that has no matching preset.
            ASDBRemoteObjectWrapper.GetPresetInfoList(cameraID, ref presetInfoList);

            // 取り出したプリセット情報で更新する
            foreach (DataRowView row in this.innerPTZPreset.cboPTZPresetNo.Items)
            {
                string PresetName = string.Empty;

                // Row[1] is the Value column. Stored preset IDs start at 0, so a row with value 3
                // takes the name of preset ID 2. The comparison is done on strings.
                foreach (PresetInfoModel item2 in presetInfoList)
                {
                    // プリセットNOは0～なので、取り出したデータを「ID」 + 1で検索する
                    if ((item2.PresetID + 1).ToString() == row.Row[1].ToString())
                    {
                        PresetName = item2.PresetName;
                        break;
                    }
                }
                // 一致するプリセットデータがなければデフォルトを表示
                if (PresetName == string.Empty)
                {
                    // Row[0] is the current display text, kept when no stored preset matches.
                    table.Rows.Add(row.Row[0], row.Row[1]);
                }
                else
                {
                    table.Rows.Add(PresetName, row.Row[1]);
                }
            }

            // A separate table is filled instead of editing the rows in place, because the loop
            // above enumerates the combo's own items. The old source is detached before the paths
            // and the new view are set.
            this.innerPTZPreset.cboPTZPresetNo.ItemsSource = null;
            this.innerPTZPreset.cboPTZPresetNo.DisplayMemberPath = DISPLAY_NAME;
            this.innerPTZPreset.cboPTZPresetNo.SelectedValuePath = VALUE_NAME;
            this.innerPTZPreset.cboPTZPresetNo.ItemsSource = ((IListSource)table).GetList();

            // Selects by the Value column. For example, index 1 selects the row whose value is 1.
            this.innerPTZPreset.cboPTZPresetNo.SelectedValue = index;
        }

        /// <summary>
        /// Click handler for the PTZ target tree, attached through SetActionCamTree. Only camera
        /// nodes (nonzero CameraID) become the target.
        /// </summary>
        private void tvwActionCamTree_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var selTvItem = sender as AsmTreeViewModel;

            if (selTvItem != null)
            {
                if (selTvItem.CameraID != 0)
                {
                    this.innerPTZPreset.lblActionTargetIP.Text = selTvItem.Title;
                    // The Tag holds the int CameraID, which GetSelectData unboxes as
                    // ActionTargetID.
                    this.innerPTZPreset.lblActionTargetIP.Tag = selTvItem.CameraID;

                    // Loads that camera's preset names and selects preset value 1.
                    SetcPTZPresetNo(selTvItem.CameraID, 1);
                }
            }
            // PTZ needs both an alarm source and a target, so the Set button state is checked
            // again.
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        private void MailList_Header_CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Passes the header state on, so innerMail can check or uncheck every mail entry.
            this.innerMail.chkMailingList_CheckedChanged(true);
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        private void MailList_Header_CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same as the Checked handler, but clears the entries.
            this.innerMail.chkMailingList_CheckedChanged(false);
            this.btnSet.IsEnabled = CheckCurrentSetting();
        }

        /// <summary>
        /// Saves the linkage. The shared semaphore serializes database access with other holders of
        /// SemaphoreDataBaseAccess, and the finally block releases it on every return path,
        /// including the early returns.
        /// </summary>
        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                //操作ユーザがAdministratorかチェック
                UserDataModel user = null;
                // The user's admin flag is fetched again from the database at save time instead of
                // relying on the Set button state. A missing user is treated the same as a
                // non-admin.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
                if (user == null || user.AdminFlag == (int)UserSettingsAssistant.ADMIN_FLAG.NOT_ADMIN)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                
                // The action decides which table is written: Group produces an AlarmLinkageModel,
                // every other action an ExDeviceLinkageModel.
                if ((ExDeviceLinkageModel.ActionType)cboActionType.SelectedValue == ExDeviceLinkageModel.ActionType.Group) // Camera Link
                {
                    // パラメータ作成
                    AlarmLinkageModel glm = new AlarmLinkageModel();

                    // Returns false when the alarm source, alarm type or group is missing.
                    if (!this.GetAlarmLinkageInfo(out glm))
                    {
                        // エラーメッセージ
                        MessageBox.Show(SettingMessageResource.COM_MSG_GROUP_LINKAGE_REG_DATA_ERR, MainAPResource.COM_MSG_CAPTION_INPUTERR, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // The dialog was opened on an external-device record but is now saved as Group
                    // linkage, so a new alarm-linkage record is inserted.
                    if (_exdLinkageInfo != null && _exdLinkageInfo.ExDeviceLinkageID > 0)// 外部デバイス登録から変更した場合とりあえず新規登録にしておく
                    {
                        _editType = SetupEditType.AddType;
                    }

                    int result = 0;
                    int id = 0;
                    // The result code is only checked for 2, which is the duplicate case. The
                    // existing message shows that code is treated as an existing identical
                    // setting.
                    if (_editType == SetupEditType.AddType)
                    {
                        result = ASDBRemoteObjectWrapper.AddAlarmLinkageSetting(glm, ref id);
                    }
                    else
                    {
                        result = ASDBRemoteObjectWrapper.UpdateAlarmLinkageSetting(glm, ref id);
                    }

                    if (result == 2)
                    {
                        // 重複設定あり。
                        // 更新確認ダイアログ
                        if (this.ShowDuplication() == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                        // The id written by the call above becomes the target of the follow-up
                        // update, which overwrites that record once the user confirms.
                        glm.AlarmLinkageID = id;
                        ASDBRemoteObjectWrapper.UpdateAlarmLinkageSetting(glm, ref id);
                    }

                    // The old external device record is removed only after the duplicate prompt
                    // is passed, so Cancel keeps it.
                    if (_exdLinkageInfo != null && _exdLinkageInfo.ExDeviceLinkageID > 0)
                    {
                        // 外部デバイス時元の情報を削除する
                        ASDBRemoteObjectWrapper.DeleteExDeviceLinkage(new Collection<int> { _exdLinkageInfo.ExDeviceLinkageID });
                    }
                }
                else
                {
                    // パラメータ作成
                    ExDeviceLinkageModel exDevice;
                    // Builds the external-device model from the panel of the selected action.
                    if (this.GetSelectData(out exDevice))
                    {
                        // The dialog was opened on a camera alarm linkage but is now saved as a
                        // different action, so a new external-device record is inserted.
                        if (_groupLinkageInfo != null && _groupLinkageInfo.AlarmLinkageID > 0)// アラーム連動登録から変更した場合とりあえず新規登録にしておく
                        {
                            _editType = SetupEditType.AddType;
                        }

                        // Only an edit of an existing external-device record is sent as an update.
                        bool update = false;
                        if (_editType == SetupEditType.UpdateType)
                        {
                            update = true;
                        }

                        int id = 0;
                        // A return value of 2 takes the duplicate path. After confirmation the
                        // same model is sent again with update forced to true.
                        if (ASDBRemoteObjectWrapper.SetExDeviceLinkage(exDevice, update, ref id) == 2)
                        {
                            // 重複設定あり。
                            // 更新確認ダイアログ
                            if (this.ShowDuplication() == MessageBoxResult.Cancel)
                            {
                                return;
                            }

                            ASDBRemoteObjectWrapper.SetExDeviceLinkage(exDevice, true, ref id);
                        }

                        // Removes the original alarm-linkage record only after the duplicate
                        // prompt has passed, so Cancel leaves it in place.
                        if (_groupLinkageInfo != null && _groupLinkageInfo.AlarmLinkageID > 0)// アラーム連動登録から変更した場合とりあえず元の情報を削除する
                        {
                            // アラーム連動時の場合元の情報を削除する
                            ASDBRemoteObjectWrapper.DeleteAlarmLinkageSetting(new Collection<int> { _groupLinkageInfo.AlarmLinkageID });
                        }
                    }
                }
                
                // Marks the database as changed so that the main window can act on it.
                MasterWindow._dbUnsyncFlg = true;

                // Stops any buzzer test sound before closing.
                NativeMethods.PlaySound(null, IntPtr.Zero, PlaySoundFlags.SND_PURGE);

                // Setting DialogResult to true makes ShowDialog report success to the caller.
                this.DialogResult = true;
                this.Close();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }

        }

        /// <summary>
        /// Lets the user pick a .wav file for the buzzer action. The full path goes into the Tag
        /// and only the file name into the label.
        /// </summary>
        private void btnSoundFileSelect_Click(object sender, EventArgs e)
        {
            this._ofdSoundFileSelect.Filter = "wav files (*.wav)|*.wav";
            if (_ofdSoundFileSelect.ShowDialog() == true)
            {
                // Splits on backslashes. For example, sounds\bell.wav gives the label bell.wav,
                // and the next dialog starts in sounds, because "\bell.wav" is removed from the
                // full path.
                string[] str = _ofdSoundFileSelect.FileName.Split('\\');
                this.innerBuzzerRumbling.lblActionTargetIP.Text = str[str.Length - 1];

                // 次回ファイル選択ダイアログを開くのは、選択ファイルのフォルダから始める
                _ofdSoundFileSelect.InitialDirectory = _ofdSoundFileSelect.FileName.Replace("\\" + str[str.Length - 1], "");

                this.innerBuzzerRumbling.lblActionTargetIP.Tag = this._ofdSoundFileSelect.FileName;
                // The test button becomes usable once a file is known.
                this.innerBuzzerRumbling.btnBuzzerTest.IsEnabled = true;
                this.btnSet.IsEnabled = CheckCurrentSetting();
            }
        }

        private void btnBuzzerTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The Tag holds the full path, set either by the file dialog or by DispActionType
                // from the stored record. Asynchronous playback keeps the UI responsive, and the
                // SND_PURGE calls elsewhere stop it.
                NativeMethods.PlaySound((string)this.innerBuzzerRumbling.lblActionTargetIP.Tag, IntPtr.Zero, PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_FILENAME);
            }
            catch (FileNotFoundException ex)
            {
                // A missing file shows the not-found message.
                APLog.Print("AlarmLinkRegisterWindow", APLog.LogLevel.Error, "btnBuzzerTest_Click() ERROR Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_FILE_NOT_FOUND, SettingMessageResource.COM_MSG_CAPTION_MUSIC_ERROR, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                // Any other exception is shown as an invalid-format message.
                APLog.Print("AlarmLinkRegisterWindow", APLog.LogLevel.Error, "btnBuzzerTest_Click() ERROR Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_INVALID_FORMAT, SettingMessageResource.COM_MSG_CAPTION_MUSIC_ERROR, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// コントロールの初期化と各プロパティのセットを行います。
        /// </summary>
        public void InitializeSetting()
        {
            //異常種別
            _alartTypeItems = this.GetAlarmType();

            // GetList returns a view whose rows are DataRowView objects. DisplayMemberPath and
            // SelectedValuePath pick the Text and Value columns from them.
            this.cboAlarmType.ItemsSource = ((IListSource)_alartTypeItems).GetList();
            this.cboAlarmType.DisplayMemberPath = DISPLAY_NAME;
            this.cboAlarmType.SelectedValuePath = VALUE_NAME;

            //動作
            _actionTypeItems = this.GetActionType();

            // At this point no alarm type is selected, so CheckTypeFaceMatching is false and the
            // list has no Mail row. It is rebuilt once an alarm is chosen.
            this.cboActionType.ItemsSource = ((IListSource)_actionTypeItems).GetList();
            this.cboActionType.DisplayMemberPath = DISPLAY_NAME;
            this.cboActionType.SelectedValuePath = VALUE_NAME;

            //サウンドファイル
            this._ofdSoundFileSelect.InitialDirectory = ConstantManager.GetAssemblyPath() + "\\wav";

            // An empty file name makes the dialog open with a blank name field.
            this._ofdSoundFileSelect.FileName = "";

            // Only sets the initial flat layout. No tree is built here; that happens when an alarm
            // type is selected.
            CameraRbtn.IsChecked = true;
        }

        private void SetEvent()
        {
            // Each constructor calls this exactly once. A second call would attach every handler
            // twice.
            this.cboAlarmType.SelectionChanged += new SelectionChangedEventHandler(this.cboAlarmType_SelectionChanged);
            this.cboActionType.SelectionChanged += new SelectionChangedEventHandler(this.cboActionType_SelectionChanged);
            this.innerBuzzerRumbling.btnSoundFileSelect.Click += new RoutedEventHandler(this.btnSoundFileSelect_Click);
            this.innerBuzzerRumbling.btnBuzzerTest.Click += new RoutedEventHandler(this.btnBuzzerTest_Click);
            this.innerMail.MailListHeaderChkBox.Checked += new RoutedEventHandler(this.MailList_Header_CheckBox_Checked);
            this.innerMail.MailListHeaderChkBox.Unchecked += new RoutedEventHandler(this.MailList_Header_CheckBox_Unchecked);
        }

        /// <summary>
        /// 異常種別TABLEデータの取得
        /// </summary>
        /// <returns></returns>
        private DataTable GetAlarmType()
        {
            // Builds the alarm-type list: built-in alarms from AlarmLinkageManager first, then the
            // user-defined iVmd entries from the database.
            DataTable alarm = new DataTable(TABLE_NAME_ALARM_TYPE);

            // 列の追加
            alarm.Columns.Add(DISPLAY_NAME, typeof(string));
            alarm.Columns.Add(VALUE_NAME, typeof(AlarmInfo));

            // The rows appear in the order the manager's collection enumerates them, which is also
            // the order SelectedIndex = 0 draws from in add mode.
            foreach (KeyValuePair<int, AlarmInfo> item in AlarmLinkageManager.Instance.AlrarmLinkageInfoList)
            {
                // S4G向けかつ検知アラームは除外
                if ((ConstantManager.Destination == ConstantManager.DestinationType.S4G &&
                    item.Value.Option == AlarmInfo.OptionType.Discovery) == false)
                {
                    // Rows are skipped for the S4G destination when the alarm is a Discovery
                    // option. The ALL alarm is also dropped when the ExDevice setting is 0.
                    if (item.Value.AlarmName == "ALL" && ConstantManager.Instance.GetAsInt("ExDevice") == 0)
                    {
                        // ExDeviceのON/OFFがOFFの場合はAllを追加しない
                        continue;
                    }
                    // The AlarmInfo object itself is stored as the value, so the Disp methods can
                    // select a row by assigning the object they found in this table.
                    alarm.Rows.Add(item.Value.AlarmName, item.Value);
                }
            }

            // iVmd User Defined
            List<IvmdUserDefinedModel> listIvmd = new List<IvmdUserDefinedModel>();
            // The configured count is passed to the database call that fills listIvmd.
            int ivmdNum = ConstantManager.Instance.GetAsInt("iVmdUserDefined");
            ASDBRemoteObjectWrapper.GetIvmdUserDefined(ref listIvmd, ivmdNum);
            foreach (IvmdUserDefinedModel item in listIvmd)
            {
                // Entries with a blank Id are not offered.
                if (!string.IsNullOrWhiteSpace(item.Id))
                {
                    AlarmInfo alarmInfo = new AlarmInfo();
                    alarmInfo.AlarmName = item.ItemName;
                    // AlarmID -1 marks a user-defined entry. When a stored record has AlarmType
                    // -1, the Disp methods match it by IvmdUserDefinedId instead.
                    alarmInfo.AlarmID = -1; // iVmd user definedなので-1
                    alarmInfo.IvmdUserDefinedId = item.IvmdUserDefinedId;
                    // SetTreeView reads this list for non-Group actions: non-equipment nodes are
                    // shown with their children, cameras without.
                    AlarmEquipmentInfo nonEquipmentType = new AlarmEquipmentInfo() { EquipmentType = (int)DBEquipmentType.NonEquipment, DispChild = true, Catalog = "" };
                    AlarmEquipmentInfo camera = new AlarmEquipmentInfo { EquipmentType = (int)DBEquipmentType.Camera, DispChild = false, Catalog = "" };
                    alarmInfo.EquipmentTypeList = new List<AlarmEquipmentInfo> { nonEquipmentType, camera };
                    alarm.Rows.Add(alarmInfo.AlarmName, alarmInfo);
                }
            }

            return alarm;
        }

        /// <summary>
        /// 動作TABLEデータの取得
        /// </summary>
        private DataTable GetActionType()
        {
            DataTable table = new DataTable(TABLE_NAME_ACTION_TYPE);

            // 列の追加
            table.Columns.Add(DISPLAY_NAME, typeof(string));
            table.Columns.Add(VALUE_NAME, typeof(int));

            // Group is always the first row, so SelectedIndex = 0 in add mode selects it.
            table.Rows.Add(SettingMessageResource.UI_EX_DEVICE_LINKAGE_ALARM_TYPE_GROUP, ExDeviceLinkageModel.ActionType.Group);

            // A value of exactly 1 turns on the ExDevice, PTZ, Buzzer and, for face alarms, Mail
            // rows. Any other value offers only Group, PTZ and Buzzer.
            if (ConstantManager.Instance.GetAsInt("ExDevice") == 1)
            {
                // ExDeviceのON/OFFがONの場合はExDeviceを追加する
                table.Rows.Add(SettingMessageResource.UI_EX_DEVICE_LINKAGE_ALARM_TYPE_EX_DEVICE, ExDeviceLinkageModel.ActionType.ExDevice);
                table.Rows.Add(SettingMessageResource.UI_EX_DEVICE_LINKAGE_ALARM_TYPE_PTZ_PRESET, ExDeviceLinkageModel.ActionType.PTZPreset);
                table.Rows.Add(SettingMessageResource.UI_EX_DEVICE_LINKAGE_ALARM_TYPE_BUZZER, ExDeviceLinkageModel.ActionType.Buzzer);
                // 顔照合の場合にメール項目を表示
                if (CheckTypeFaceMatching())
                {
                    // CheckTypeFaceMatching reads the current alarm selection, so this row depends
                    // on when the table is built.
                    table.Rows.Add(SettingMessageResource.UI_EX_DEVICE_LINKAGE_ALARM_TYPE_MAIL, ExDeviceLinkageModel.ActionType.Mail);
                }
            }
            else
            {
                table.Rows.Add(SettingMessageResource.UI_EX_DEVICE_LINKAGE_ALARM_TYPE_PTZ_PRESET, ExDeviceLinkageModel.ActionType.PTZPreset);
                table.Rows.Add(SettingMessageResource.UI_EX_DEVICE_LINKAGE_ALARM_TYPE_BUZZER, ExDeviceLinkageModel.ActionType.Buzzer);
            }
            return table;
        }

        /// <summary>
        /// 内容の初期設定を行います。(アラーム連動）
        /// </summary>
        /// <param name="group"></param>
        private AlarmInfo DispCameraAlarmLinkage(AlarmLinkageModel group)
        {
            // Loads a stored camera alarm linkage into the controls and returns the matching
            // AlarmInfo, or null if no row matches.
            AlarmInfo rtn = null;

            // テーブル情報による画面表示
            _groupLinkageInfo = group;
            // Seeds for SetDeviceTreeView. They are consumed when DispAlarmType runs SetTreeView.
            _eqID = group.EquipmentID;
            _camID = group.CameraID;

            // グループ番号の選択
            this.innerGroupDisplay.SetGroupComboBox(_groupLinkageInfo.GroupSeq);

            // 対象データを選択する
            foreach (DataRow row in _alartTypeItems.Rows)
            {
                // Each row's Value column holds an AlarmInfo.
                var item = (AlarmInfo)row[VALUE_NAME];
                
                // Built-in alarms are matched by AlarmID. AlarmType -1 means a user-defined iVmd
                // alarm, matched by IvmdUserDefinedId.
                if (_groupLinkageInfo.AlarmType != -1)
                {
                    if (item.AlarmID == _groupLinkageInfo.AlarmType)
                    {
                        // No handlers are attached yet in this constructor path, so this selection
                        // does not rebuild anything.
                        this.cboAlarmType.SelectedValue = item;
                        rtn = item;
                        break;
                    }
                }
                else
                {
                    if (item.IvmdUserDefinedId == _groupLinkageInfo.IvmdUserDefinedId)
                    {
                        this.cboAlarmType.SelectedValue = item;
                        rtn = item;
                        break;
                    }
                }
            }

            // 動作のリスト再設定
            _actionTypeItems = this.GetActionType();
            this.cboActionType.ItemsSource = ((IListSource)_actionTypeItems).GetList();
            // The action list is rebuilt now that an alarm is selected, so a face alarm gets its
            // Mail row. Group is then selected by its int value.
            this.cboActionType.SelectedValue = 4;             // Gruop選択
            // A null result makes DispAlarmType return without building the tree.
            return rtn;
        }

        /// <summary>
        /// 内容の初期設定を行います。
        /// </summary>
        /// <param name="exD"></param>
        private AlarmInfo DispExDeviceLinkage(ExDeviceLinkageModel exD)
        {
            // With a record, copies it into the seed fields and panel controls. With null, applies
            // add-mode defaults. Returns the matched AlarmInfo or null.
            AlarmInfo rtn = null;

            if (exD != null)
            {
                // テーブル情報による画面表示
                _exdLinkageInfo = exD;

                // Kept so that an update keeps the record's ID.
                _exdLinkageID = exD.ExDeviceLinkageID;
                _eqID = exD.EquipmentID;
                _camID = exD.CameraID;
                // Both _ctgID and _areaID are seeded from exD.Category. SetCategoryTreeView and
                // SetAreaTreeView each read only their own field.
                _ctgID = exD.Category;
                _areaID = exD.Category;
                // The edit constructor passes _actType to DispActionType to open this record's
                // panel.
                _actType = exD.Action;
                _actTgtID = exD.ActionTargetID;
                // Consumed by the Buzzer branch of DispActionType.
                _filePath = exD.BuzzerFilePath;
                // Consumed by SetDeviceCheckTreeView to recheck the stored mail cameras.
                _camIDList = exD.CamIDList;

                // Same AlarmID / IvmdUserDefinedId matching as in DispCameraAlarmLinkage.
                foreach (DataRow row in _alartTypeItems.Rows)
                {
                    var item = (AlarmInfo)row[VALUE_NAME];
                    
                    if (exD.AlarmType != -1)
                    {
                        if (item.AlarmID == exD.AlarmType)
                        {
                            this.cboAlarmType.SelectedValue = item;
                            rtn = item;
                            break;
                        }
                    }
                    else
                    {
                        if (item.IvmdUserDefinedId == exD.IvmdUserDefinedId)
                        {
                            this.cboAlarmType.SelectedValue = item;
                            rtn = item;
                            break;
                        }
                    }
                }

                // 動作のリスト再設定
                _actionTypeItems = this.GetActionType();
                // Rebuilt after the alarm selection so that a face alarm's Mail row exists before
                // the stored action is selected by value.
                this.cboActionType.ItemsSource = ((IListSource)_actionTypeItems).GetList();

                // 動作
                this.cboActionType.SelectedValue = (int)exD.Action;

                // 外部デバイス動作
                this.innerExDeviceDisplay.cboLightingTime.SelectedValue = exD.LightingTime;
                // The lighting and buzzer pattern combos are set by the caller, not here.
                this.innerExDeviceDisplay.cboBuzzerTime.SelectedValue = exD.BuzzerTime;

                // プリセット情報情報更新処理
                SetcPTZPresetNo(exD.ActionTargetID, exD.PTZPreset);

                // The four thresholds and buzzer types are copied whatever the action is, and are
                // shown only by the external-device panel.
                this.innerExDeviceDisplay.Threshold1 = exD.Threshold1;
                this.innerExDeviceDisplay.Threshold2 = exD.Threshold2;
                this.innerExDeviceDisplay.Threshold3 = exD.Threshold3;
                this.innerExDeviceDisplay.Threshold4 = exD.Threshold4;
                this.innerExDeviceDisplay.B_Time1 = exD.BuzzerType1;
                this.innerExDeviceDisplay.B_Time2 = exD.BuzzerType2;
                this.innerExDeviceDisplay.B_Time3 = exD.BuzzerType3;
                this.innerExDeviceDisplay.B_Time4 = exD.BuzzerType4;

                // Threshold inputs are shown only for an ExDevice action on a face-matching alarm.
                if (this._actType == ExDeviceLinkageModel.ActionType.ExDevice
                    && this.CheckTypeFaceMatching())
                {
                    this.innerExDeviceDisplay.ChangeThresholdDisp(true);
                }
                else
                {
                    this.innerExDeviceDisplay.ChangeThresholdDisp(false);
                }

                // メールアドレス情報
                this.innerMail.MailIDList = exD.MailSettingList;

                // メール件名
                this.innerMail.txtMailTitle.Text = exD.Title;

                // メール本文
                this.innerMail.txtMailMessage.Text = exD.Message;

                // Must follow the MailIDList assignment so that the stored addresses appear
                // checked.
                this.innerMail.DispMailSettings();

                // サウンドファイル
                string[] array = exD.BuzzerFilePath.Split('\\');
                // Splits the stored path into folder and file name for the next file dialog. For
                // example, sounds\bell.wav gives the folder sounds and the name bell.wav. An empty
                // path yields an empty folder and name.
                this._ofdSoundFileSelect.InitialDirectory = exD.BuzzerFilePath.Replace("\\" + array[array.Length - 1], "");
                this._ofdSoundFileSelect.FileName = array[array.Length - 1];
            }
            else
            {
                // 異常種別
                cboAlarmType.SelectedIndex = 0;

                // 動作
                cboActionType.SelectedIndex = 0;

                // 外部デバイス項目
                this.innerExDeviceDisplay.cboLighting.SelectedValue = 0;
                // Add-mode defaults: lighting and buzzer patterns 0 and both durations 10. Because
                // the add constructor attaches handlers first, the SelectedIndex changes above
                // have already rebuilt the panel and tree.
                this.innerExDeviceDisplay.cboLightingTime.SelectedValue = 10;
                this.innerExDeviceDisplay.cboBuzzer.SelectedValue = 0;
                this.innerExDeviceDisplay.cboBuzzerTime.SelectedValue = 10;

                // PTZPreset
                this.innerPTZPreset.cboPTZPresetNo.SelectedIndex = 0;
            }
            return rtn;
        }

        /// <summary>
        /// 内容を取得します。
        /// </summary>
        private bool GetAlarmLinkageInfo(out AlarmLinkageModel glm)
        {
            // Returns false with a null model when the alarm source, alarm type or group is
            // missing, which makes btnSet_Click show the input error.
            if (this.lblAlarmSrc.Tag == null)
            {
                glm = null;
                return false;
            }
            if (this.cboAlarmType.SelectedIndex == -1)
            {
                glm = null;
                return false;
            }


            if (this.innerGroupDisplay.cboGroup.SelectedIndex == -1)
            {
                glm = null;
                return false;
            }

            var eqID = 0;
            // A device node leaves its model in the Tag. A folder node leaves an int, which gives
            // EquipmentID and CameraID 0 here.
            if (this.lblAlarmSrc.Tag.GetType() == typeof(AsmTreeViewModel))
            {
                eqID = ((AsmTreeViewModel)this.lblAlarmSrc.Tag).EquipmentID;
            }

            var camID = 0;
            if (this.lblAlarmSrc.Tag.GetType() == typeof(AsmTreeViewModel))
            {
                camID = ((AsmTreeViewModel)this.lblAlarmSrc.Tag).CameraID;
            }

            var alarm = (AlarmInfo)this.cboAlarmType.SelectedValue;

            // The group combo's SelectedValue is a GroupSettingModel, from which only
            // CameraGroupSeq is saved.
            var groupSeq = ((GroupSettingModel)this.innerGroupDisplay.cboGroup.SelectedValue).CameraGroupSeq;

            glm = new AlarmLinkageModel();
            glm.EquipmentID = eqID;
            glm.CameraID = camID;
            glm.AlarmType = alarm.AlarmID;
            glm.GroupSeq = groupSeq;
            glm.IvmdUserDefinedId = alarm.IvmdUserDefinedId;

            // Only an edit carries the stored AlarmLinkageID. In add mode it keeps the model's
            // default.
            if (_editType == SetupEditType.UpdateType)
            {
                glm.AlarmLinkageID = _groupLinkageInfo.AlarmLinkageID;
            }

            return true;
        }

        /// <summary>
        /// 内容を取得します。
        /// </summary>
        private bool GetSelectData(out ExDeviceLinkageModel exDevMod)
        {
            // Builds a fresh model from the controls. It returns false only when a non-Mail action
            // has no alarm source.
            exDevMod = new ExDeviceLinkageModel();
            // 0 in add mode, the stored ID in edit mode.
            exDevMod.ExDeviceLinkageID = _exdLinkageID;

            var alarm = (AlarmInfo)this.cboAlarmType.SelectedValue;
            exDevMod.AlarmType = alarm.AlarmID;
            exDevMod.IvmdUserDefinedId = alarm.IvmdUserDefinedId;
            // The combo's int value is unboxed straight into ActionType.
            exDevMod.Action = (ExDeviceLinkageModel.ActionType)this.cboActionType.SelectedValue;
            // For Mail, EquipmentID, CameraID and Category are left at the model's defaults,
            // because the cameras come from the check tree instead.
            if (exDevMod.Action != ExDeviceLinkageModel.ActionType.Mail)
            {   // メール以外（動作時のアラーム発生元がメールは除外する）
                if (this.lblAlarmSrc.Tag == null)
                {
                    return false;
                }
                if (this.lblAlarmSrc.Tag.GetType() == typeof(AsmTreeViewModel))
                {
                    exDevMod.EquipmentID = ((AsmTreeViewModel)this.lblAlarmSrc.Tag).EquipmentID;

                    exDevMod.CameraID = ((AsmTreeViewModel)this.lblAlarmSrc.Tag).CameraID;

                    // Device nodes store Category 0. Folder nodes store 0 IDs and the folder's int
                    // from the Tag as Category.
                    exDevMod.Category = 0;
                }
                else
                {
                    exDevMod.EquipmentID = 0;

                    exDevMod.CameraID = 0;

                    exDevMod.Category = (int)this.lblAlarmSrc.Tag;
                }
            }

            switch (exDevMod.Action)
            {
                case ExDeviceLinkageModel.ActionType.ExDevice:    // 外部デバイス

                    // DispActionType puts the int ExDeviceID into this Tag when the ExDevice panel
                    // opens.
                    exDevMod.ActionTargetID = (int)this.innerExDeviceDisplay.lblActionTargetIP.Tag;
                    // Each null combo leaves the model's default for that field.
                    if (this.innerExDeviceDisplay.cboLighting.SelectedValue != null)
                    {
                        exDevMod.LightingType = (ExDeviceLinkageModel.LightingPattern)this.innerExDeviceDisplay.cboLighting.SelectedValue;
                    }
                    if (this.innerExDeviceDisplay.cboLightingTime.SelectedValue != null)
                    {
                        exDevMod.LightingTime = (int)this.innerExDeviceDisplay.cboLightingTime.SelectedValue;
                    }
                    if (this.innerExDeviceDisplay.cboBuzzer.SelectedValue != null)
                    {
                        exDevMod.BuzzerType = (ExDeviceLinkageModel.BuzzerPattern)this.innerExDeviceDisplay.cboBuzzer.SelectedValue;
                    }
                    if (this.innerExDeviceDisplay.cboBuzzerTime.SelectedValue != null)
                    {
                        exDevMod.BuzzerTime = (int)this.innerExDeviceDisplay.cboBuzzerTime.SelectedValue;
                    }
                    exDevMod.BuzzerType1 = this.innerExDeviceDisplay.B_Time1;
                    exDevMod.BuzzerType2 = this.innerExDeviceDisplay.B_Time2;
                    exDevMod.BuzzerType3 = this.innerExDeviceDisplay.B_Time3;
                    exDevMod.BuzzerType4 = this.innerExDeviceDisplay.B_Time4;
                    exDevMod.Threshold1 = this.innerExDeviceDisplay.Threshold1;
                    exDevMod.Threshold2 = this.innerExDeviceDisplay.Threshold2;
                    exDevMod.Threshold3 = this.innerExDeviceDisplay.Threshold3;
                    exDevMod.Threshold4 = this.innerExDeviceDisplay.Threshold4;

                    // 外部デバイス連動時は設定しないがゼロは不可のため1セットしておく
                    exDevMod.PTZPreset = 1;

                    // 外部デバイス連動時は設定しない。
                    exDevMod.BuzzerFilePath = "";



                    // 外部デバイス連動時は設定しない。
                    exDevMod.Title = "";
                    exDevMod.Message = "";
                    break;

                case ExDeviceLinkageModel.ActionType.PTZPreset:   // PTZプリセット

                    // The Tag holds the CameraID chosen in the PTZ tree. CheckCurrentSetting only
                    // enables Set once it is non-null.
                    exDevMod.ActionTargetID = (int)this.innerPTZPreset.lblActionTargetIP.Tag;
                    exDevMod.PTZPreset = (int)this.innerPTZPreset.cboPTZPresetNo.SelectedValue;

                    // プリセット連動時は設定しない。 
                    exDevMod.LightingType = ExDeviceLinkageModel.LightingPattern.None;
                    // The unused fields get the same fixed values as in the Buzzer and Mail cases:
                    // patterns None/Nothing, durations 10, thresholds 0.5 to 2.0 in steps of 0.5,
                    // preset 1 and empty strings.
                    exDevMod.LightingTime = 10;
                    exDevMod.BuzzerType = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerTime = 10;
                    exDevMod.BuzzerType1 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType2 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType3 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType4 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.Threshold1 = 0.5;
                    exDevMod.Threshold2 = 1.0;
                    exDevMod.Threshold3 = 1.5;
                    exDevMod.Threshold4 = 2.0;
                    exDevMod.BuzzerFilePath = "";
                    exDevMod.Title = "";
                    exDevMod.Message = "";
                    break;

                case ExDeviceLinkageModel.ActionType.Buzzer:    // Buzzer

                    exDevMod.ActionTargetID = 0;
                    // The Tag holds the full path, set by the file dialog or restored from the
                    // stored record. CheckCurrentSetting requires it to be non-null.
                    exDevMod.BuzzerFilePath = this.innerBuzzerRumbling.lblActionTargetIP.Tag.ToString();

                    // Buzzer連動時は設定しない。
                    exDevMod.LightingType = ExDeviceLinkageModel.LightingPattern.None;
                    exDevMod.LightingTime = 10;
                    exDevMod.BuzzerType = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerTime = 10;
                    exDevMod.BuzzerType1 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType2 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType3 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType4 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.Threshold1 = 0.5;
                    exDevMod.Threshold2 = 1.0;
                    exDevMod.Threshold3 = 1.5;
                    exDevMod.Threshold4 = 2.0;
                    exDevMod.PTZPreset = 1;
                    exDevMod.Title = "";
                    exDevMod.Message = "";
                    break;

                case ExDeviceLinkageModel.ActionType.Mail:   // メール送信

                    // 連動メール設定したカメラリスト情報
                    foreach (CheckTreeViewModel equipmentItem in this.tvwAlarmSrc.ItemsSource)
                    {
                        // 連動メールで選択したactionTargetIDの取得
                        if (equipmentItem.CameraID == 0)
                        {
                            // Only top-level nodes with CameraID 0 are treated as equipment, and
                            // only their checked children with a nonzero CameraID are collected.
                            // For example, equipment 5 with cameras 11 and 12 checked gives
                            // CamIDList[5] = [(11, guid), (12, guid)].
                            foreach (CheckTreeViewModel camerItem in equipmentItem.Items)
                            {
                                if (camerItem.IsChecked && camerItem.CameraID != 0)
                                {
                                    if (exDevMod.CamIDList.ContainsKey(equipmentItem.EquipmentID) == false)
                                    {
                                        // Creates each equipment's collection on its first checked
                                        // camera, so equipment with nothing checked gets no entry.
                                        exDevMod.CamIDList.Add(equipmentItem.EquipmentID, new Collection<LinkageCamData>());
                                    }
                                    exDevMod.CamIDList[equipmentItem.EquipmentID].Add(new LinkageCamData(camerItem.CameraID, camerItem.GUID));
                                }
                            }
                        }
                    }

                    // メール件名
                    exDevMod.Title = this.innerMail.txtMailTitle.Text;
                    // メール本文
                    exDevMod.Message = this.innerMail.txtMailMessage.Text;
                    // メールアドレス情報
                    exDevMod.MailSettingList = this.innerMail.GetCheckedSettings();

                    // メール連動時は設定しない
                    exDevMod.ActionTargetID = 0;

                    exDevMod.LightingType = ExDeviceLinkageModel.LightingPattern.None;
                    exDevMod.LightingTime = 10;
                    exDevMod.BuzzerType = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerTime = 10;
                    exDevMod.BuzzerType1 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType2 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType3 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.BuzzerType4 = ExDeviceLinkageModel.BuzzerPattern.Nothing;
                    exDevMod.Threshold1 = 0.5;
                    exDevMod.Threshold2 = 1.0;
                    exDevMod.Threshold3 = 1.5;
                    exDevMod.Threshold4 = 2.0;
                    exDevMod.PTZPreset = 1;
                    exDevMod.BuzzerFilePath = "";
                    break;
            }

            // Reached for every action, including any value the switch does not list.
            return true;
        }

        /// <summary>
        /// 設定ボタンを使用可能にするか判断する処理。
        /// 異常種別、動作、アラーム発生元の入力で設定ボタンを使用可能にします。
        /// </summary>
        /// <returns></returns>
        private bool CheckCurrentSetting()
        {
            // Returns true only for an admin user with both combos selected and the inputs that
            // the chosen action needs.
            bool enabled = false;

            // 操作ユーザがAdministratorか判定
            UserDataModel logonUser = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref logonUser);
            // For a non-admin the button is also disabled directly, and the method returns false.
            if (logonUser.AdminFlag == (int)UserSettingsAssistant.ADMIN_FLAG.NOT_ADMIN)
            {
                this.btnSet.IsEnabled = false;
            }
            else
            {
                // With either combo unselected the result stays false.
                if (cboActionType.SelectedValue != null && cboAlarmType.SelectedValue != null)
                {
                    switch ((ExDeviceLinkageModel.ActionType)cboActionType.SelectedValue)
                    {
                        // Camera Link
                        case ExDeviceLinkageModel.ActionType.Group:
                            // Group needs only an alarm source. The group combo is checked later
                            // by GetAlarmLinkageInfo.
                            if (this.lblAlarmSrc.Tag != null)
                            {
                                enabled = true;
                            }
                            break;
                        // External Device
                        case ExDeviceLinkageModel.ActionType.ExDevice:
                            // The external-device target is fixed by DispActionType, so only the
                            // source is needed.
                            if (this.lblAlarmSrc.Tag != null)
                            {
                                enabled = true;
                            }
                            break;
                        case ExDeviceLinkageModel.ActionType.PTZPreset:
                            // PTZ needs a source and a target camera.
                            if (this.lblAlarmSrc.Tag != null && this.innerPTZPreset.lblActionTargetIP.Tag != null)
                            {
                                enabled = true;
                            }
                            break;
                        case ExDeviceLinkageModel.ActionType.Buzzer:
                            // Buzzer needs a source and a chosen sound file.
                            if (this.lblAlarmSrc.Tag != null && this.innerBuzzerRumbling.lblActionTargetIP.Tag != null)
                            {
                                enabled = true;
                            }
                            break;
                        case ExDeviceLinkageModel.ActionType.Mail:
                            // For face alarms, Mail needs at least one checked child under an
                            // equipment node (CameraID 0). Otherwise an alarm source is required.
                            if (CheckTypeFace())
                            {
                                if (cboActionType.SelectedValue != null && (ExDeviceLinkageModel.ActionType)cboActionType.SelectedValue == ExDeviceLinkageModel.ActionType.Mail)
                                {
                                    foreach (CheckTreeViewModel item in this.tvwAlarmSrc.ItemsSource)
                                    {
                                        if (item.CameraID == 0 && item.Items.Count > 0)
                                        {
                                            foreach (CheckTreeViewModel item2 in item.Items)
                                            {
                                                if (item2.IsChecked)
                                                {
                                                    enabled = true;
                                                    // Leaves only the inner loop. The outer loop keeps
                                                    // going, but enabled stays true.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (this.lblAlarmSrc.Tag != null)
                                {
                                    enabled = true;
                                }

                            }
                            break;
                    }
                }
            }
            // The callers assign this value to btnSet.IsEnabled.
            return enabled;
        }

        /// <summary>
        /// 異常種別の変更で各コントロールを表示するかを設定します。
        /// </summary>
        /// <param name="alarm"></param>
        private void DispAlarmType(AlarmInfo alarm)
        {
            // A null alarm, for example when no stored record matched, leaves the tree and panels
            // unchanged.
            if (alarm == null)
            {
                return;
            }

            // The tree is rebuilt in flat mode for the new alarm, which also clears the alarm
            // source.
            this.SetTreeView(false);

            // Threshold inputs are shown only for face-matching alarms, whichever action is
            // selected.
            if (this.CheckTypeFaceMatching())
            {
                // faceMatching,UnRegistFace,FaceAuthenticateSuccess,FaceAuthenticateFail,man,woman,otherFace,ageAlert用処理
                this.innerExDeviceDisplay.ChangeThresholdDisp(true);
            }
            else
            {
                // 外部デバイス時、faceMatching,UnRegistFace・man・woman・otherFace・ageAlert　以外の場合（カメラチェックした場合、初期に戻す）
                this.innerExDeviceDisplay.ChangeThresholdDisp(false);
            }
        }

        /// <summary>
        /// 動作の変更で各コントロールを表示するかを設定します。
        /// </summary>
        /// <param name="actionType"></param>
        private void DispActionType(ExDeviceLinkageModel.ActionType actionType)
        {
            // 全パネルを非表示にする
            this.innerGroupDisplay.Visibility = Visibility.Collapsed;
            // Every panel is collapsed first, so exactly one panel is visible after the switch. No
            // panel is visible for an action the switch does not list.
            this.innerExDeviceDisplay.Visibility = Visibility.Collapsed;
            this.innerPTZPreset.Visibility = Visibility.Collapsed;
            this.innerBuzzerRumbling.Visibility = Visibility.Collapsed;
            this.innerMail.Visibility = Visibility.Collapsed;

            switch (actionType)
            {
                case ExDeviceLinkageModel.ActionType.Group:
                    {
                        // Group shows only the group selector.
                        this.innerGroupDisplay.Visibility = Visibility.Visible;
                        break;
                    }
                case ExDeviceLinkageModel.ActionType.ExDevice:
                    {
                        this.innerExDeviceDisplay.Visibility = Visibility.Visible;
                        ExDeviceSetting exDevice;
                        exDevice = new ExDeviceSetting();
                        // The external-device setting is read from the database each time this
                        // panel is shown.
                        ASDBRemoteObjectWrapper.GetExDeviceSetting(ref exDevice);

                        ExDeviceInfoManager.ExDeviceLevel exDeviceLevel;
                        // The device's level decides how many lighting patterns are offered, from
                        // 1 to 5. LEVEL_NONE leaves the pattern list as it is.
                        exDeviceLevel = ExDeviceInfoManager.Instance.GetAsExDeviceInfo(exDevice.ExDeviceType).Level;
                        switch (exDeviceLevel)
                        {
                            // 表示できる連動動作の設定
                            case ExDeviceInfoManager.ExDeviceLevel.LEVEL_1:
                                this.innerExDeviceDisplay.SetLightingPattern(1);
                                break;
                            case ExDeviceInfoManager.ExDeviceLevel.LEVEL_2:
                                this.innerExDeviceDisplay.SetLightingPattern(2);
                                break;
                            case ExDeviceInfoManager.ExDeviceLevel.LEVEL_3:
                                this.innerExDeviceDisplay.SetLightingPattern(3);
                                break;
                            case ExDeviceInfoManager.ExDeviceLevel.LEVEL_4:
                                this.innerExDeviceDisplay.SetLightingPattern(4);
                                break;
                            case ExDeviceInfoManager.ExDeviceLevel.LEVEL_5:
                                this.innerExDeviceDisplay.SetLightingPattern(5);
                                break;
                            case ExDeviceInfoManager.ExDeviceLevel.LEVEL_NONE:
                                break;
                        }

                        // The IP address is shown and the device ID is kept in the Tag, which
                        // GetSelectData reads as ActionTargetID.
                        this.innerExDeviceDisplay.lblActionTargetIP.Text = exDevice.IPAddress;
                        // 動作（外部デバイス）のターゲットを外部デバイスに固定にする
                        this.innerExDeviceDisplay.lblActionTargetIP.Tag = exDevice.ExDeviceID;
                        // 形式上、すべてのType(ExDeviceType)に対応する値をセットですが、動作（外部デバイス）のため使われません。
                        this.lblAlarmSrc.Visibility = Visibility.Visible;

                        // faceMatching,UnRegistFace,FaceAuthenticateSuccess,FaceAuthenticateFail,man,woman,otherFace,ageAlert用処理
                        if (CheckTypeFaceMatching()) // Face Matching,UnRegisted Face,FaceAuthenticateSuccess,FaceAuthenticateFail,man,woman,otherFace,ageAlert
                        {
                            this.innerExDeviceDisplay.ChangeThresholdDisp(true);
                        }
                        else
                        {
                            // 外部デバイス時、faceMatching,UnRegistFace・man・woman・otherFace・ageAlert　以外の場合（カメラチェックした場合、初期に戻す）
                            this.innerExDeviceDisplay.ChangeThresholdDisp(false);
                        }
                        break;
                    }
                case ExDeviceLinkageModel.ActionType.PTZPreset:
                    {
                        this.innerPTZPreset.Visibility = Visibility.Visible;
                        // The previous target is cleared, so the user must pick a camera unless
                        // SetActionCamTree preselects one.
                        this.innerPTZPreset.lblActionTargetIP.Text = "";
                        this.innerPTZPreset.lblActionTargetIP.Tag = null;
                        // The stored target is passed once for preselection and then cleared, so
                        // later switches to PTZ start empty.
                        this.innerPTZPreset.SetActionCamTree(
                            tvwActionCamTree_MouseLeftButtonDown,
                            null,
                            _actTgtID);
                        _actTgtID = 0;

                        // PTZ, ExDevice and Buzzer all use an alarm source, so its label is shown
                        // again after Mail has hidden it.
                        this.lblAlarmSrc.Visibility = Visibility.Visible;
                        break;
                    }
                case ExDeviceLinkageModel.ActionType.Buzzer:
                    {
                        this.innerBuzzerRumbling.Visibility = Visibility.Visible;
                        // The previous file is cleared first.
                        this.innerBuzzerRumbling.lblActionTargetIP.Text = "";
                        this.innerBuzzerRumbling.lblActionTargetIP.Tag = null;
                        this.lblAlarmSrc.Visibility = Visibility.Visible;
                        // A stored path is restored only the first time; _filePath is then set to
                        // null, so later visits start with no file.
                        if (_filePath != null)
                        {
                            string[] array = _filePath.Split('\\');
                            this.innerBuzzerRumbling.lblActionTargetIP.Text = array[array.Length - 1];
                            this.innerBuzzerRumbling.lblActionTargetIP.Tag = _filePath;
                            this.innerBuzzerRumbling.btnBuzzerTest.IsEnabled = true;
                            _filePath = null;
                        }
                        else
                        {
                            // With no file chosen, the test button stays off until the file dialog
                            // sets a path.
                            this.innerBuzzerRumbling.btnBuzzerTest.IsEnabled = false;
                        }
                        break;
                    }
                case ExDeviceLinkageModel.ActionType.Mail:
                    {
                        // Mail takes its cameras from the check tree, so the alarm-source label is
                        // hidden.
                        this.innerMail.Visibility = Visibility.Visible;

                        // メール時はアラーム発生元を非表示にする
                        this.lblAlarmSrc.Visibility = Visibility.Collapsed;

                        break;
                    }
            }
        }

        /// <summary>
        /// 重複設定時の更新確認ダイアログを表示する
        /// </summary>
        /// <returns></returns>
        private MessageBoxResult ShowDuplication()
        {
            // OK is the default button. Only Cancel stops the save in btnSet_Click.
            MessageBoxResult result = MessageBox.Show(SettingMessageResource.COM_MSG_GROUP_LINKAGE_UPD_DIALOG, Properties.Resources.COMMON_0005, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK, MessageBoxOptions.None);
            return result;

        }

        //--------------メソッド--------------
        private bool CheckTypeFace()
        {
            // True for either of the two face-related alarm kinds.
            return CheckTypeFaceMatching() || CheckTypeUnregistFace();
        }
        private bool CheckTypeFaceMatching()
        {
            bool result = false;
            // Substring match of the selected alarm's name against the face-search message from
            // FMServerDataManager. It is false when no alarm is selected.
            if (cboAlarmType.SelectedValue != null && ((AlarmInfo)cboAlarmType.SelectedValue).AlarmName.Contains(FMServerDataManager.Instance.FaceSeachAlarmMsg))
            {
                result = true;
            }
            return result;
        }

        private bool CheckTypeUnregistFace()
        {
            bool result = false;
            // Same substring test against the second face-search message.
            if (cboAlarmType.SelectedValue != null && ((AlarmInfo)cboAlarmType.SelectedValue).AlarmName.Contains(FMServerDataManager.Instance.FaceSeachAlarmMsg2))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// TreeViewの設定をします。
        /// </summary>
        private void SetTreeView(bool isHierarchy)
        {
            // Without an alarm type there is nothing to build.
            if (cboAlarmType.SelectedValue == null)
            {
                return;
            }

            var alarm = (AlarmInfo)cboAlarmType.SelectedValue;
            // Uses the combo's action when there is one, otherwise the last known action.
            var act = this._actType;

            if (cboActionType.SelectedValue != null)
            {
                act = (ExDeviceLinkageModel.ActionType)cboActionType.SelectedValue;
            }

            // 装置の設定をする
            var targetList = new List<DBEquipmentType>();
            // The child and catalog maps are filled only for non-Group actions. Group passes empty
            // maps with four fixed device types.
            var childList = new Dictionary<DBEquipmentType, bool>();
            var catalogList = new Dictionary<DBEquipmentType, string>();

            // 装置表示タイプの設定
            if (act == ExDeviceLinkageModel.ActionType.Group)
            {
                // 設定画面のグループ連動カメラ選択
                targetList.Add(DBEquipmentType.NonEquipment);
                // Group linkage offers cameras, recorders, encoders and non-equipment nodes
                // whatever the alarm's own list says.
                targetList.Add(DBEquipmentType.Camera);
                targetList.Add(DBEquipmentType.Recorder);
                targetList.Add(DBEquipmentType.Encoder);
            }
            // アラーム、外部、buzzer,PTZPreset,Mailの場合
            else
            {
                foreach (var item in alarm.EquipmentTypeList)
                {
                    // Dictionary.Add throws on a repeated key, so each EquipmentType may appear
                    // only once in alarm.EquipmentTypeList.
                    targetList.Add((DBEquipmentType)item.EquipmentType);
                    childList.Add((DBEquipmentType)item.EquipmentType, item.DispChild);
                    catalogList.Add((DBEquipmentType)item.EquipmentType, item.Catalog);
                }
            }

            // Treeの設定をす
            var fsS = ResourceAssistant.GetSmallFontSize();
            // Child nodes use the small font; top-level nodes get the middle font at the end of
            // this method.
            var fsM = ResourceAssistant.GetMiddleFontSize();

            var treeView = this.tvwAlarmSrc;
            // Every rebuild clears the chosen source and the filter text, so the user must choose
            // again unless a seed preselects a node.
            treeView.ItemsSource = null;
            lblAlarmSrc.Text = null;
            lblAlarmSrc.Tag = null;
            TreeFilter.Text = null;

            // Non-face alarms, Group and PTZ use the clickable device tree. Face alarms with Mail
            // use the check tree. Other face-alarm actions use the area tree (unregistered face)
            // or the category tree.
            if (CheckTypeFace() == false || act == ExDeviceLinkageModel.ActionType.Group || act == ExDeviceLinkageModel.ActionType.PTZPreset)
            {
                treeView.ItemContainerStyle = ResourceAssistant.GetResources("AsmTreeViewItemStyle") as Style;

                this.SetDeviceTreeView(treeView, isHierarchy, fsS,
                    TreeViewItem_MouseLeftButtonDown, null,
                    targetList, childList, catalogList);

                // Lets the filter button use the AsmTreeViewModel search.
                _filteringTree = FILTERING_TREE_EQUIPMENT;
            }
            else if (act == ExDeviceLinkageModel.ActionType.Mail)
            {
                // The check tree needs its own item style to show checkboxes.
                treeView.ItemContainerStyle = ResourceAssistant.GetResources("ASMCheckTreeViewItemStyle") as Style;

                this.SetDeviceCheckTreeView(treeView, isHierarchy, fsS, TreeViewItem_CheckChanged, targetList);

                _filteringTree = FILTERING_TREE_CHK_EQUIPMENT;
            }
            else
            {
                treeView.ItemContainerStyle = ResourceAssistant.GetResources("AsmTreeViewItemStyle") as Style;

                // faceMatching,UnRegistFace専用処理（フォルダで左端が追加されるためその対応）
                if (CheckTypeUnregistFace())
                {
                    // Unregistered-face alarms choose a source by area.
                    this.SetAreaTreeView(treeView, fsS, TreeViewItem_MouseLeftButtonDown);
                    _filteringTree = FILTERING_TREE_AREA;
                }
                else
                {
                    // Other face-matching alarms choose a source by category.
                    this.SetCategoryTreeView(treeView, fsS, TreeViewItem_MouseLeftButtonDown);
                    _filteringTree = FILTERING_TREE_CATEGORY;
                }
            }

            // 取得した装置表示名を中フォントの太字にする
            foreach (var item in treeView.Items)
            {
                // The top-level items are either AsmTreeViewModel or CheckTreeViewModel, depending
                // on which builder ran.
                if (item.GetType() == typeof(AsmTreeViewModel))
                {
                    ((AsmTreeViewModel)item).FontSize = fsM;
                    ((AsmTreeViewModel)item).FontWeight = FontWeights.Bold;
                }
                else
                {
                    ((CheckTreeViewModel)item).FontSize = fsM;
                    ((CheckTreeViewModel)item).FontWeight = FontWeights.Bold;
                }
            }

            // faceMatching,UnRegistFace専用処理（フォルダで左端が追加されるためその対応）
            if (alarm.AlarmName.Contains("ALL") // ALLの場合
                || CheckTypeFace() // Face Matching,UnRegisted Face,FaceAuthenticateSuccess,FaceAuthenticateFail,FaceAuthenticateSuccess,man,woman,otherFace,ageAlert
                || ((alarm.AlarmName.Contains("EMERGENCY REC") && act != ExDeviceLinkageModel.ActionType.Group)))// 非常時録画かつグループ連動以外の場合
            {
                // The flat/folder choice is hidden for ALL, for face alarms, and for EMERGENCY REC
                // with a non-Group action. The filter stays visible in every case.
                this.CameraRbtn.Visibility = Visibility.Collapsed;
                this.FolderRbtn.Visibility = Visibility.Collapsed;
                this.TreeFilter.Visibility = Visibility.Visible;
            }
            else
            {
                this.CameraRbtn.Visibility = Visibility.Visible;
                this.FolderRbtn.Visibility = Visibility.Visible;
                this.TreeFilter.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 装置Treeの設定をします。
        /// </summary>
        private void SetDeviceTreeView(TreeView treeView, bool isHierarchy, double fontSize_S, MouseButtonEventHandler mouseDown, MouseButtonEventHandler mouseUp, List<DBEquipmentType> targetList, Dictionary<DBEquipmentType, bool> childList, Dictionary<DBEquipmentType, string> catalogList)
        {
            // Builds the device tree, then preselects the stored source if a seed is set.
            treeView.ItemsSource = TreeViewItemAssistant.GetDeviceTreeViewItems(
                targetList, isHierarchy, fontSize_S,
                mouseDown, mouseUp, childList, catalogList);
            // No seed means nothing is preselected.
            if (_camID == 0 && _eqID == 0)
            {
                return;
            }

            // 初期化用 カメラIDでTreeViewの項目を探して選択状態にBindする
            AsmTreeViewModel selTvItem = null;

            // A camera child match selects it and expands its parent equipment. A match on the
            // equipment node itself selects that node and ends the search.
            foreach (AsmTreeViewModel eqItem in treeView.ItemsSource)
            {
                foreach (AsmTreeViewModel cameraItem in eqItem.Items)
                {
                    if (_camID == cameraItem.CameraID && _eqID == cameraItem.EquipmentID)
                    {
                        cameraItem.IsSelected = true;
                        selTvItem = cameraItem;

                        // 選択からサーチしてあるEquipmentを開く
                        eqItem.IsExpanded = true;
                        break;
                    }
                }
                if (_camID == eqItem.CameraID && _eqID == eqItem.EquipmentID)
                {
                    eqItem.IsSelected = true;
                    selTvItem = eqItem;
                    break;
                }
            }
            // Restores the label and Tag exactly as a user click would.
            if (selTvItem != null)
            {
                this.lblAlarmSrc.Text = selTvItem.Title;
                this.lblAlarmSrc.Tag = selTvItem;
            }

            // 初期化情報のクリア
            _eqID = 0;
            // The seeds are cleared so that later rebuilds, such as a layout switch, start with
            // nothing selected.
            _camID = 0;
        }

        /// <summary>
        /// 装置Treeの設定をします。
        /// </summary>
        private void SetDeviceCheckTreeView(TreeView treeView, bool isHierarchy, double fontSize_S, RoutedEventHandler checkChanged, List<DBEquipmentType> targetList)
        {

            // Builds the mail check tree and rechecks the cameras stored in the record.
            treeView.ItemsSource = CheckTreeViewItemAssistant.GetDeviceTreeViewItems(
                targetList, isHierarchy, fontSize_S, checkChanged);

            foreach (CheckTreeViewModel eqItem in treeView.ItemsSource)
            {
                if (_camIDList != null)
                {
                    foreach (KeyValuePair<int, Collection<LinkageCamData>> eqList in _camIDList)
                    {
                        foreach (var camList in eqList.Value)
                        {
                            // Each stored camera is searched for from every top-level node,
                            // matching on EquipmentID, CameraID and GUID together.
                            this.SetTreeNodeCheckState(eqItem, eqList.Key, camList.CameraID, camList.GUID);
                        }

                    }
                }
            }
            // Consumed once, so later rebuilds start with nothing checked.
            _camIDList = null;
        }

        /// <summary>
        /// A matching node is checked and its children are not visited. A non-matching node passes
        /// the search down to its children.
        /// </summary>
        private void SetTreeNodeCheckState(CheckTreeViewModel item, int eqID, int checkCameraID, string guid)
        {
            if (item != null)
            {
                if (item.EquipmentID == eqID && item.CameraID == checkCameraID && item.GUID == guid)
                {
                    item.IsChecked = true;
                }
                else
                {
                    foreach (CheckTreeViewModel cameraItem in item.Items)
                    {
                        this.SetTreeNodeCheckState(cameraItem, eqID, checkCameraID, guid);
                    }
                }
            }
        }

        /// <summary>
        /// カテゴリTreeの設定をします。
        /// </summary>
        private void SetCategoryTreeView(TreeView treeView, double fontSize_S, MouseButtonEventHandler mouseDown)
        {
            // Clears the tree, source and filter before loading the categories.
            treeView.ItemsSource = null;
            lblAlarmSrc.Text = null;
            lblAlarmSrc.Tag = null;
            TreeFilter.Text = null;

            treeView.ItemsSource = TreeViewItemAssistant.GetCategoryTreeViewItem(fontSize_S, mouseDown);

            // 初期化用 カテゴリIDでTreeViewの項目を探して選択状態にBindする	
            AsmTreeViewModel selTvItem = null;

            foreach (AsmTreeViewModel ctgItem in treeView.Items)
            {
                // _ctgID 0 means no stored category, so nothing is selected.
                if (_ctgID != 0 && _ctgID == ctgItem.CategoryID)
                {
                    ctgItem.IsSelected = true;
                    selTvItem = ctgItem;
                    break;
                }
            }
            if (selTvItem != null)
            {
                this.lblAlarmSrc.Text = selTvItem.Title;
                // Category folders keep their int ID in the Tag, matching what a click on a
                // category stores.
                this.lblAlarmSrc.Tag = selTvItem.CategoryID;
            }

            // 初期化情報のクリア

            _ctgID = 0;
        }

        /// <summary>
        /// エリアTreeの設定をします。
        /// </summary>
        private void SetAreaTreeView(TreeView treeView, double fontSize_S, MouseButtonEventHandler mouseDown)
        {
            // Same reset as in SetCategoryTreeView.
            treeView.ItemsSource = null;
            lblAlarmSrc.Text = null;
            lblAlarmSrc.Tag = null;
            TreeFilter.Text = null;

            treeView.ItemsSource = TreeViewItemAssistant.GetAreaTreeViewItem(fontSize_S, mouseDown);

            // 初期化用 エリアIDでTreeViewの項目を探して選択状態にBindする	
            AsmTreeViewModel selTvItem = null;

            foreach (AsmTreeViewModel areaItem in treeView.Items)
            {
                // _areaID 0 means no stored area.
                if (_areaID != 0 && _areaID == areaItem.AreaID)
                {
                    areaItem.IsSelected = true;
                    selTvItem = areaItem;
                    break;
                }
            }
            if (selTvItem != null)
            {
                this.lblAlarmSrc.Text = selTvItem.Title;
                // Area folders keep their int AreaID in the Tag.
                this.lblAlarmSrc.Tag = selTvItem.AreaID;
            }

            // 初期化情報のクリア
            _areaID = 0;
        }

        /// <summary>
        /// P/Invoke binding for the Win32 PlaySound function. CharSet.Unicode passes the sound path
        /// as a wide string.
        /// </summary>
        internal static class NativeMethods
        {
            [DllImport("winmm.dll", CharSet = CharSet.Unicode)]
            internal static extern bool PlaySound(string pszSound, IntPtr hmod, PlaySoundFlags fdwSound);
        }

        /// <summary>
        /// Disposeの対象になります
        /// </summary>
        /// <param name="disposing">disposingフラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the two DataTables are released. Setting the fields to null makes a repeated
            // Dispose skip them.
            if (disposing)
            {
                // DataTableのDispose
                if (_alartTypeItems != null)
                {
                    _alartTypeItems.Dispose();
                    _alartTypeItems = null;
                }
                if (_actionTypeItems != null)
                {
                    _actionTypeItems.Dispose();
                    _actionTypeItems = null;
                }

            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector it need not run a finalizer for this object.
            GC.SuppressFinalize(this);
        }

    }
}
