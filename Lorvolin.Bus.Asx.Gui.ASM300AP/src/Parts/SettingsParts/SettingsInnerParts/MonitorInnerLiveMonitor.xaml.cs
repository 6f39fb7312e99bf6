/*
 * Provides the editor for the live-monitor start-up setting. It loads camera groups, sequences and
 * the stored LiveMonitorSettingModel through ASDBRemoteObjectWrapper, fills four start-target
 * combo boxes and an interval combo, and writes an edited model back when Set is clicked. The
 * radio buttons switch the four combos between a group list and a sequence list. Before each
 * switch the current selections are filed in _liveMonitorInfo under the mode being left, so both
 * modes' choices survive and are saved together. InitializeSetting must load the lists and the
 * stored setting before anything fills or selects the combos. Saving holds the database semaphore
 * shared through NotifySettingsAssistant, and only users with a non-zero AdminFlag can save.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// Interaction logic for MonitorInnerLiveMonitor.xaml
    /// </summary>
    public partial class MonitorInnerLiveMonitor : UserControl
    {
        #region Const for class

        /// <summary>
        /// Names for the four DataTables built in InitializeControlStartMonitor. Each start combo
        /// gets its own table and therefore its own DataView.
        /// </summary>
        private const string START_MONITOR_COMBOBOX = "StartMonitorComboBox";
        private const string START_MONITOR_COMBOBOX1 = "StartMonitorComboBox1";
        private const string START_MONITOR_COMBOBOX2 = "StartMonitorComboBox2";
        private const string START_MONITOR_COMBOBOX3 = "StartMonitorComboBox3";

        /// <summary>
        /// Values of StartMonitorStatus: 0 means the combos pick camera groups (CameraGroupSeq),
        /// and 1 means they pick sequences (SequenceSeq).
        /// </summary>
        private const int START_MONITOR_STATUS_GROUP = 0;
        private const int START_MONITOR_STATUS_SEQUENCE = 1;

        /// <summary>
        /// Column names shared by every DataTable here. The combos bind DisplayMemberPath to Text
        /// and SelectedValuePath to Value, so SelectedValue is the int in Value.
        /// </summary>
        private const string DISPLAY_NAME = "Text";
        private const string VALUE_NAME = "Value";
        private const string TABLE_NAME_SEQUENCE = "SequenceTable";

        /// <summary>
        /// The thirteen values offered by cboStartMonitorSequence and saved as SequenceInterval:
        /// 3000, then 5000 to 60000 in steps of 5000. A stored value outside this set leaves that
        /// combo with no selection.
        /// </summary>
        private const int ITEM_SEQUENCE_INTERVAL0 = 3000;
        private const int ITEM_SEQUENCE_INTERVAL1 = 5000;
        private const int ITEM_SEQUENCE_INTERVAL2 = 10000;
        private const int ITEM_SEQUENCE_INTERVAL3 = 15000;
        private const int ITEM_SEQUENCE_INTERVAL4 = 20000;
        private const int ITEM_SEQUENCE_INTERVAL5 = 25000;
        private const int ITEM_SEQUENCE_INTERVAL6 = 30000;
        private const int ITEM_SEQUENCE_INTERVAL7 = 35000;
        private const int ITEM_SEQUENCE_INTERVAL8 = 40000;
        private const int ITEM_SEQUENCE_INTERVAL9 = 45000;
        private const int ITEM_SEQUENCE_INTERVAL10 = 50000;
        private const int ITEM_SEQUENCE_INTERVAL11 = 55000;
        private const int ITEM_SEQUENCE_INTERVAL12 = 60000;
        #endregion

        #region Field for class

        /// <summary>
        /// Holds the stored setting and each mode's last selections. rdoStartMonitor_Checked writes
        /// the combos into it before a mode switch, and SetMonitorLiveInfo copies the inactive
        /// mode's seqs from it.
        /// </summary>
        private LiveMonitorSettingModel _liveMonitorInfo = new LiveMonitorSettingModel();
        /// <summary>
        /// Group and sequence lists loaded once by CreateSelectItems. InitializeControlStartMonitor
        /// rebuilds the combo rows from them on every mode change.
        /// </summary>
        private Collection<SequenceListModel> _colSeqSettingModel = new Collection<SequenceListModel>();
        private Collection<GroupSettingModel> _colGroupSettingModel = new Collection<GroupSettingModel>();
        /// <summary>
        /// Interval choices bound to cboStartMonitorSequence; CreateSelectItems replaces this empty
        /// initial table.
        /// </summary>
        private DataTable _sequenceIntervals = new DataTable();

        #endregion

        #region Constructor
        public MonitorInnerLiveMonitor()
        {
            InitializeComponent();

            // Loads all data and fills the controls, so it must run after InitializeComponent has
            // created the named XAML elements.
            InitializeSetting();

            // Reads the logged-on user's record. A user with AdminFlag 0 can view the settings but
            // finds the Set button disabled.
            UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if(userInfo.AdminFlag == 0)
            {
                btnSet.IsEnabled = false;
            }
        }
        #endregion

        #region Method for event

         /// <summary>
        /// Set button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // Waits asynchronously on the semaphore shared through NotifySettingsAssistant, so
            // this save never overlaps other code holding it. The finally block releases it on
            // every path, including the early returns and any exception from the database calls or
            // dialogs.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                UserDataModel userInfo = null;
                // The admin flag is read again at click time rather than relying on the button
                // state. A non-admin gets COMMON_0008 and nothing is written.
                ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                if(userInfo.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }

                //Check Monitor Live Setting Info
                if (!CheckMonitorLiveInfo())
                {
                    // CheckMonitorLiveInfo has already painted each empty combo with the error
                    // brush, so only the message is shown here and nothing is saved.
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }

                //Set monitor live setting
                ASDBRemoteObjectWrapper.UpdateLiveMonitorInfo(SetMonitorLiveInfo());

                // Raised only after UpdateLiveMonitorInfo has run, so StartMonitor listeners are
                // notified of values that have already been written.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.StartMonitor);

                //Update database sync flag
                MasterWindow._dbUnsyncFlg = true;

                //Show Complete message
                var owner = Window.GetWindow(this);

                // Completion dialog owned by the hosting window. It is shown modally while the
                // semaphore is still held, so the semaphore is released only after the user closes
                // it.
                var _msgBox = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006,
                                                    SettingResource.USER_SETTING_PART_0005,
                                                    MessageBoxButton.OK, MessageBoxImage.Asterisk,
                                                    MessageBoxResult.OK, owner, false);
                _msgBox.ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// Start monitor radio button Checked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoStartMonitor_Checked(object sender, RoutedEventArgs e)
        {
            // Runs when a start-mode radio button becomes checked. At that moment the combos still
            // hold the previous mode's list and selections, so they are filed under that previous
            // mode. Example: in sequence mode with combos 7,0,0,0, checking Group stores
            // StartSequenceSeq 7, rebuilds the group list and selects the saved StartGroupSeq
            // values.
            int status;

            // IsChecked is a nullable bool; Convert.ToBoolean maps null to false, which is treated
            // as sequence mode.
            if (Convert.ToBoolean(rdoStartMonitorGroup.IsChecked))
            {
                status = START_MONITOR_STATUS_GROUP;
                // Each cast expects a selected int. The display methods fall back to the 0 row
                // whenever a stored seq has no matching row.
                _liveMonitorInfo.StartSequenceSeq = (int)cboStartMonitor.SelectedValue;
                _liveMonitorInfo.StartSequenceSeq1 = (int)cboStartMonitor1.SelectedValue;
                _liveMonitorInfo.StartSequenceSeq2 = (int)cboStartMonitor2.SelectedValue;
                _liveMonitorInfo.StartSequenceSeq3 = (int)cboStartMonitor3.SelectedValue;
            }
            else
            {
                status = START_MONITOR_STATUS_SEQUENCE;
                _liveMonitorInfo.StartGroupSeq = (int)cboStartMonitor.SelectedValue;
                _liveMonitorInfo.StartGroupSeq1 = (int)cboStartMonitor1.SelectedValue;
                _liveMonitorInfo.StartGroupSeq2 = (int)cboStartMonitor2.SelectedValue;
                _liveMonitorInfo.StartGroupSeq3 = (int)cboStartMonitor3.SelectedValue;
            }

            // The list is rebuilt for the new mode before DispStartMonitor selects values, because
            // assigning a SelectedValue with no matching row leaves the combo unselected.
            InitializeControlStartMonitor(status);

            DispStartMonitor(status);
        }

        #endregion

        #region Private method for class

        /// <summary>
        /// Initialize setting
        /// </summary>
        private void InitializeSetting()
        {
            // ASM290 always hides the extra start targets, and ASM300 hides them unless OptionList
            // contains Aggregate8Screen. Other lineups show everything.
            switch (ConstantManager.Lineup)
            {
                case ConstantManager.LineupValue.ASM290:
                    HiddenInputItems();
                    break;
                case ConstantManager.LineupValue.ASM300:
                    if (!ConstantManager.OptionList.Contains(OptionFunction.Aggregate8Screen))
                        HiddenInputItems();
                    break;
                default:
                    break;
            }

            // Order matters here. Hiding runs before SetBackground, which stripes only visible
            // grids, and the lists and stored setting are loaded before the combos are filled and
            // selected.
            SetBackground();
            CreateSelectItems();
            GetMonitorLiveInfo();
            InitializeControlsItems();
            DispMonitorLiveInfo();
        }

        /// <summary>
        /// Hidden input items
        /// </summary>
        private void HiddenInputItems()
        {
            // Collapsed removes these three areas from layout, whereas Hidden on lblStartMonitor1
            // keeps its space. CheckMonitorLiveInfo and SetMonitorLiveInfo still read all four
            // combos regardless of visibility.
            StartMonitor2Area.Visibility = Visibility.Collapsed;
            StartMonitor3Area.Visibility = Visibility.Collapsed;
            StartMonitor4Area.Visibility = Visibility.Collapsed;
            lblStartMonitor1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Create select items
        /// </summary>
        private void CreateSelectItems()
        {
            //group list
            ASDBRemoteObjectWrapper.GetGroupSetting(ref _colGroupSettingModel);

            //sequence list
            ASDBRemoteObjectWrapper.GetSequenceList(ref _colSeqSettingModel);

            //Sequence master
            _sequenceIntervals = GetStartMonitorSequence();

            // IListSource.GetList on a DataTable returns its DataView. Each row view exposes the
            // Text and Value columns to the binding paths set next.
            cboStartMonitorSequence.ItemsSource = ((IListSource)_sequenceIntervals).GetList();
            cboStartMonitorSequence.DisplayMemberPath = DISPLAY_NAME;
            cboStartMonitorSequence.SelectedValuePath = VALUE_NAME;
        }


        /// <summary>
        /// Get start monitor sequence items
        /// </summary>
        /// <returns></returns>
        private DataTable GetStartMonitorSequence()
        {
            // Builds the interval list in ascending order. Each row pairs a resource caption with
            // the int saved as SequenceInterval.
            DataTable dt = new DataTable(TABLE_NAME_SEQUENCE);
            dt.Columns.Add(DISPLAY_NAME, typeof(string));
            dt.Columns.Add(VALUE_NAME, typeof(int));
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_3000, ITEM_SEQUENCE_INTERVAL0);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_5000, ITEM_SEQUENCE_INTERVAL1);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_10000, ITEM_SEQUENCE_INTERVAL2);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_15000, ITEM_SEQUENCE_INTERVAL3);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_20000, ITEM_SEQUENCE_INTERVAL4);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_25000, ITEM_SEQUENCE_INTERVAL5);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_30000, ITEM_SEQUENCE_INTERVAL6);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_35000, ITEM_SEQUENCE_INTERVAL7);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_40000, ITEM_SEQUENCE_INTERVAL8);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_45000, ITEM_SEQUENCE_INTERVAL9);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_50000, ITEM_SEQUENCE_INTERVAL10);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_55000, ITEM_SEQUENCE_INTERVAL11);
            dt.Rows.Add(SettingMessageResource.MON_CTL_SEQUENCE_INTERVAL_60000, ITEM_SEQUENCE_INTERVAL12);
            return dt;
        }

        /// <summary>
        /// Get monitor live setting info paramater
        /// </summary>
        private void GetMonitorLiveInfo()
        {
            // Replaces the default instance from the field initializer with the stored setting,
            // passed by ref.
            ASDBRemoteObjectWrapper.GetLiveMonitorInfo(ref _liveMonitorInfo);
        }

        /// <summary>
        /// Initialize controls item
        /// </summary>
        private void InitializeControlsItems()
        {
            // The status is inverted: stored group mode (0) builds the sequence list, and stored
            // sequence mode builds the group list. DispMonitorLiveInfo then selects that opposite
            // mode's seqs, which is the combo state rdoStartMonitor_Checked reads when a radio
            // button becomes checked.
            var status = _liveMonitorInfo.StartMonitorStatus == START_MONITOR_STATUS_GROUP ?
                                                                START_MONITOR_STATUS_SEQUENCE :
                                                                START_MONITOR_STATUS_GROUP;

            //Check start monitor
            InitializeControlStartMonitor(status);
        }

        /// <summary>
        /// Initialize control start monitor
        /// </summary>
        /// <param name="status"></param>
        private void InitializeControlStartMonitor(int status)
        {
            // Rebuilt from scratch on every call, so rows left over from the previous mode never
            // remain.
            var tableSetting = new DataTable(START_MONITOR_COMBOBOX);
            var tableSetting1 = new DataTable(START_MONITOR_COMBOBOX1);
            var tableSetting2 = new DataTable(START_MONITOR_COMBOBOX2);
            var tableSetting3 = new DataTable(START_MONITOR_COMBOBOX3);

            tableSetting.Locale = CultureInfo.InvariantCulture;
            tableSetting.Columns.Add(DISPLAY_NAME, typeof(string));
            tableSetting.Columns.Add(VALUE_NAME, typeof(int));

            tableSetting1.Locale = CultureInfo.InvariantCulture;
            tableSetting1.Columns.Add(DISPLAY_NAME, typeof(string));
            tableSetting1.Columns.Add(VALUE_NAME, typeof(int));

            tableSetting2.Locale = CultureInfo.InvariantCulture;
            tableSetting2.Columns.Add(DISPLAY_NAME, typeof(string));
            tableSetting2.Columns.Add(VALUE_NAME, typeof(int));

            tableSetting3.Locale = CultureInfo.InvariantCulture;
            tableSetting3.Columns.Add(DISPLAY_NAME, typeof(string));
            tableSetting3.Columns.Add(VALUE_NAME, typeof(int));

            // Value 0 heads every list. It is the fallback selection when a stored seq is below 1
            // or absent from the list, and it is saved as 0 if left selected.
            tableSetting.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            tableSetting1.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            tableSetting2.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            tableSetting3.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);

            // In group mode, each group's rows carry CameraGroupSeq; in sequence mode, each
            // sequence's rows carry SequenceSeq. All four tables receive identical rows.
            if (status == START_MONITOR_STATUS_GROUP)
            {
                foreach (var item in _colGroupSettingModel)
                {
                    bool visible = false;
                    // LayoutAssistant maps the group's ScreenCount setting to a number of screens.
                    // Without the Aggregate8Screen option, only groups mapping to at most 16 are
                    // offered; with it, every group is listed.
                    int screenCount = LayoutAssistant.GetScreenCount(item.ScreenCount);
                    if (!ConstantManager.OptionList.Contains(OptionFunction.Aggregate8Screen))
                    {
                        if(screenCount <= 16)
                        {
                            visible = true;
                        }
                    }
                    else
                    {
                        visible = true;
                    }
                    
                    if (visible)
                    {
                        tableSetting.Rows.Add(item.GroupName, item.CameraGroupSeq);
                        tableSetting1.Rows.Add(item.GroupName, item.CameraGroupSeq);
                        tableSetting2.Rows.Add(item.GroupName, item.CameraGroupSeq);
                        tableSetting3.Rows.Add(item.GroupName, item.CameraGroupSeq);
                    }
                }
            }
            else
            {
                foreach (var item in _colSeqSettingModel)
                {
                    bool visible = false;
                    if (!ConstantManager.OptionList.Contains(OptionFunction.Aggregate8Screen))
                    {
                        // Without the option, a sequence is offered if any of its camera groups
                        // maps to at most 16 screens, and the loop stops at the first match. A
                        // sequence with an empty SeqCameraGroupData is not listed.
                        for (int i = item.SeqCameraGroupData.Count - 1; i >= 0; i--)
                        {
                            if (LayoutAssistant.GetScreenCount(item.SeqCameraGroupData[i].ScreenCount) <= 16)
                            {
                                visible = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        visible = true;
                    }

                    if (visible)
                    {
                        tableSetting.Rows.Add(item.SequenceName, item.SequenceSeq);
                        tableSetting1.Rows.Add(item.SequenceName, item.SequenceSeq);
                        tableSetting2.Rows.Add(item.SequenceName, item.SequenceSeq);
                        tableSetting3.Rows.Add(item.SequenceName, item.SequenceSeq);
                    }
                }
            }

            // Each combo binds to its own table's view, with captions from Text and SelectedValue
            // taken from Value.
            cboStartMonitor.ItemsSource = ((IListSource)tableSetting).GetList();
            cboStartMonitor.DisplayMemberPath = DISPLAY_NAME;
            cboStartMonitor.SelectedValuePath = VALUE_NAME;

            cboStartMonitor1.ItemsSource = ((IListSource)tableSetting1).GetList();
            cboStartMonitor1.DisplayMemberPath = DISPLAY_NAME;
            cboStartMonitor1.SelectedValuePath = VALUE_NAME;

            cboStartMonitor2.ItemsSource = ((IListSource)tableSetting2).GetList();
            cboStartMonitor2.DisplayMemberPath = DISPLAY_NAME;
            cboStartMonitor2.SelectedValuePath = VALUE_NAME;

            cboStartMonitor3.ItemsSource = ((IListSource)tableSetting3).GetList();
            cboStartMonitor3.DisplayMemberPath = DISPLAY_NAME;
            cboStartMonitor3.SelectedValuePath = VALUE_NAME;
        }

        /// <summary>
        /// Display monitor live setting info
        /// </summary>
        private void DispMonitorLiveInfo()
        {
            // Selects the seqs of the mode opposite to the stored status, matching the lists
            // InitializeControlsItems built, then checks the stored mode's radio button.
            if (_liveMonitorInfo.StartMonitorStatus == START_MONITOR_STATUS_GROUP)
            {
                cboStartMonitor.SelectedValue = _liveMonitorInfo.StartSequenceSeq;
                // A WPF ComboBox leaves SelectedValue null when no row holds the assigned value,
                // for example a seq filtered out above. Assigning 0 then selects the first row.
                if (cboStartMonitor.SelectedValue == null)
                {
                    cboStartMonitor.SelectedValue = 0;
                }

                cboStartMonitor1.SelectedValue = _liveMonitorInfo.StartSequenceSeq1;
                if (cboStartMonitor1.SelectedValue == null)
                {
                    cboStartMonitor1.SelectedValue = 0;
                }

                cboStartMonitor2.SelectedValue = _liveMonitorInfo.StartSequenceSeq2;
                if (cboStartMonitor2.SelectedValue == null)
                {
                    cboStartMonitor2.SelectedValue = 0;
                }

                cboStartMonitor3.SelectedValue = _liveMonitorInfo.StartSequenceSeq3;
                if (cboStartMonitor3.SelectedValue == null)
                {
                    cboStartMonitor3.SelectedValue = 0;
                }

                // The radio buttons are set only after the combos hold the opposite mode's
                // selections, so rdoStartMonitor_Checked, if it runs for this change, files those
                // values under the right mode.
                rdoStartMonitorSequence.IsChecked = false;
                rdoStartMonitorGroup.IsChecked = true;
            }
            else
            {
                cboStartMonitor.SelectedValue = _liveMonitorInfo.StartGroupSeq;
                if (cboStartMonitor.SelectedValue == null)
                {
                    cboStartMonitor.SelectedValue = 0;
                }

                cboStartMonitor1.SelectedValue = _liveMonitorInfo.StartGroupSeq1;
                if (cboStartMonitor1.SelectedValue == null)
                {
                    cboStartMonitor1.SelectedValue = 0;
                }

                cboStartMonitor2.SelectedValue = _liveMonitorInfo.StartGroupSeq2;
                if (cboStartMonitor2.SelectedValue == null)
                {
                    cboStartMonitor2.SelectedValue = 0;
                }

                cboStartMonitor3.SelectedValue = _liveMonitorInfo.StartGroupSeq3;
                if (cboStartMonitor3.SelectedValue == null)
                {
                    cboStartMonitor3.SelectedValue = 0;
                }

                rdoStartMonitorSequence.IsChecked = true;
                rdoStartMonitorGroup.IsChecked = false;
            }

            // Selects the stored mode's own seqs, mapping values below 1 to 0.
            DispStartMonitor(_liveMonitorInfo.StartMonitorStatus);

            // A SequenceInterval that is not one of the thirteen table values leaves this combo
            // empty, and Set is refused until a value is chosen.
            cboStartMonitorSequence.SelectedValue = _liveMonitorInfo.SequenceInterval;
        }

        /// <summary>
        /// Display start monitor
        /// </summary>
        /// <param name="StartMonitorStatus"></param>
        private void DispStartMonitor(int StartMonitorStatus)
        {
            // The combos must already hold the list for this mode. Seqs below 1 map to the 0 row.
            // A seq missing from the filtered list, such as a group over 16 screens without the
            // option, also ends on 0 through the null check.
            if (StartMonitorStatus == START_MONITOR_STATUS_GROUP)
            {
               
                cboStartMonitor.SelectedValue = _liveMonitorInfo.StartGroupSeq < 1 ? 0 :_liveMonitorInfo.StartGroupSeq;
                if (cboStartMonitor.SelectedValue == null)
                {
                    cboStartMonitor.SelectedValue = 0;
                }
                
                cboStartMonitor1.SelectedValue = _liveMonitorInfo.StartGroupSeq1 < 1 ? 0 : _liveMonitorInfo.StartGroupSeq1;
                if (cboStartMonitor1.SelectedValue == null)
                {
                    cboStartMonitor1.SelectedValue = 0;
                }

                cboStartMonitor2.SelectedValue = _liveMonitorInfo.StartGroupSeq2 < 1 ? 0 : _liveMonitorInfo.StartGroupSeq2;
                if (cboStartMonitor2.SelectedValue == null)
                {
                    cboStartMonitor2.SelectedValue = 0;
                }

                cboStartMonitor3.SelectedValue = _liveMonitorInfo.StartGroupSeq3 < 1 ? 0 : _liveMonitorInfo.StartGroupSeq3;
                if (cboStartMonitor3.SelectedValue == null)
                {
                    cboStartMonitor3.SelectedValue = 0;
                }
            }
            else
            {
                cboStartMonitor.SelectedValue = _liveMonitorInfo.StartSequenceSeq < 1 ? 0 : _liveMonitorInfo.StartSequenceSeq;
                if (cboStartMonitor.SelectedValue == null)
                {
                    cboStartMonitor.SelectedValue = 0;
                }

                cboStartMonitor1.SelectedValue = _liveMonitorInfo.StartSequenceSeq1 < 1 ? 0 : _liveMonitorInfo.StartSequenceSeq1;
                if (cboStartMonitor1.SelectedValue == null)
                {
                    cboStartMonitor1.SelectedValue = 0;
                }

                cboStartMonitor2.SelectedValue = _liveMonitorInfo.StartSequenceSeq2 < 1 ? 0 : _liveMonitorInfo.StartSequenceSeq2;
                if (cboStartMonitor2.SelectedValue == null)
                {
                    cboStartMonitor2.SelectedValue = 0;
                }

                cboStartMonitor3.SelectedValue = _liveMonitorInfo.StartSequenceSeq3 < 1 ? 0 : _liveMonitorInfo.StartSequenceSeq3;
                if (cboStartMonitor3.SelectedValue == null)
                {
                    cboStartMonitor3.SelectedValue = 0;
                }
            }
        }

        /// <summary>
        /// Set monitor live info
        /// </summary>
        /// <returns></returns>
        private LiveMonitorSettingModel SetMonitorLiveInfo()
        {
            // Builds a new model instead of editing _liveMonitorInfo, so a save leaves the
            // in-memory copy unchanged. ManagementSeq is copied across, and MonitorUseFlag is
            // always sent as true.
            LiveMonitorSettingModel liveMonitorSettingmodel = new LiveMonitorSettingModel();

            liveMonitorSettingmodel.ManagementSeq = _liveMonitorInfo.ManagementSeq;

            //Set HomeMonitorUse
            liveMonitorSettingmodel.MonitorUseFlag = true;

            //Check group
            bool bGroup = Convert.ToBoolean(rdoStartMonitorGroup.IsChecked);

            // The active mode's seqs come from the combos and the inactive mode's from
            // _liveMonitorInfo, so both sets are written. Example: group mode with combos 3,0,0,0
            // and a stored StartSequenceSeq of 9 saves StartGroupSeq 3 and StartSequenceSeq 9.
            liveMonitorSettingmodel.StartMonitorStatus = bGroup ? START_MONITOR_STATUS_GROUP : START_MONITOR_STATUS_SEQUENCE;

            if (bGroup)
            {
                // These casts, and the interval cast below, rely on CheckMonitorLiveInfo having
                // returned true, so that every combo has a selection.
                liveMonitorSettingmodel.StartGroupSeq = (int)cboStartMonitor.SelectedValue;
                liveMonitorSettingmodel.StartGroupSeq1 = (int)cboStartMonitor1.SelectedValue;
                liveMonitorSettingmodel.StartGroupSeq2 = (int)cboStartMonitor2.SelectedValue;
                liveMonitorSettingmodel.StartGroupSeq3 = (int)cboStartMonitor3.SelectedValue;
                liveMonitorSettingmodel.StartSequenceSeq = _liveMonitorInfo.StartSequenceSeq;
                liveMonitorSettingmodel.StartSequenceSeq1 = _liveMonitorInfo.StartSequenceSeq1;
                liveMonitorSettingmodel.StartSequenceSeq2 = _liveMonitorInfo.StartSequenceSeq2;
                liveMonitorSettingmodel.StartSequenceSeq3 = _liveMonitorInfo.StartSequenceSeq3;
            }
            else
            {
                liveMonitorSettingmodel.StartGroupSeq = _liveMonitorInfo.StartGroupSeq;
                liveMonitorSettingmodel.StartGroupSeq1 = _liveMonitorInfo.StartGroupSeq1;
                liveMonitorSettingmodel.StartGroupSeq2 = _liveMonitorInfo.StartGroupSeq2;
                liveMonitorSettingmodel.StartGroupSeq3 = _liveMonitorInfo.StartGroupSeq3;
                liveMonitorSettingmodel.StartSequenceSeq = (int)cboStartMonitor.SelectedValue;
                liveMonitorSettingmodel.StartSequenceSeq1 = (int)cboStartMonitor1.SelectedValue;
                liveMonitorSettingmodel.StartSequenceSeq2 = (int)cboStartMonitor2.SelectedValue;
                liveMonitorSettingmodel.StartSequenceSeq3 = (int)cboStartMonitor3.SelectedValue;
            }

            liveMonitorSettingmodel.SequenceInterval = (int)cboStartMonitorSequence.SelectedValue;

            return liveMonitorSettingmodel;
        }

        /// <summary>
        /// Check monitor live info
        /// </summary>
        /// <returns></returns>
        private bool CheckMonitorLiveInfo()
        {
            // Checks all five combos without stopping at the first failure, so every empty combo
            // is painted with the error brush. Every filled combo is reset to the normal brush,
            // clearing marks from an earlier failed attempt.
            var result = true;
            // Brushes are looked up by resource key; the as cast yields null if the resource is
            // not a Brush.
            Brush bk_normal = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
            Brush bk_error = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;

            if (cboStartMonitor.SelectedValue == null)
            {
                result = false;
                cboStartMonitor.Background = bk_error;
            }
            else
            {
                cboStartMonitor.Background = bk_normal;
            }

            if (cboStartMonitor1.SelectedValue == null)
            {
                result = false;
                cboStartMonitor1.Background = bk_error;
            }
            else
            {
                cboStartMonitor1.Background = bk_normal;
            }

            if (cboStartMonitor2.SelectedValue == null)
            {
                result = false;
                cboStartMonitor2.Background = bk_error;
            }
            else
            {
                cboStartMonitor2.Background = bk_normal;
            }

            if (cboStartMonitor3.SelectedValue == null)
            {
                result = false;
                cboStartMonitor3.Background = bk_error;
            }
            else
            {
                cboStartMonitor3.Background = bk_normal;
            }

            if (cboStartMonitorSequence.SelectedValue == null)
            {
                result = false;
                cboStartMonitorSequence.Background = bk_error;
            }
            else
            {
                cboStartMonitorSequence.Background = bk_normal;
            }

            // True only when all five combos, including any hidden ones, have a selection.
            return result;
        }

        /// <summary>
        /// Set background
        /// </summary>
        private void SetBackground()
        {
            // Stripes the visible Grid children of BaseArea: the first, third and later odd
            // positions get Transparent, and the even positions get ASMAreaBackgroundBrush. cnt
            // advances only for visible grids, so hidden rows do not break the alternation.
            // Example: visible A, collapsed B, visible C gives A transparent and C coloured.
            int cnt = 0;

            foreach (var obj in BaseArea.Children)
            {
                // Children that are not Grid are skipped and do not count toward the alternation.
                var grid = obj as Grid;
                if (grid != null && grid.Visibility == Visibility.Visible)
                {
                    //Set transparent brush.
                    if (cnt % 2 == 0)
                    {
                        grid.Background = Brushes.Transparent;
                    }

                    //Set color
                    else
                    {
                        grid.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                    }
                    cnt++;
                }
            }
        }

        #endregion
    }
}
