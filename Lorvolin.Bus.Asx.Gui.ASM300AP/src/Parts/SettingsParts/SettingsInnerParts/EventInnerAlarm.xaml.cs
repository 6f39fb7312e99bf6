/*
 * Shows and saves the event alarm settings of a WPF settings panel: alarm display, sound type,
 * automatic live switching, screen count, alarm-linked masking period, return time, map switching
 * and alarm state clearing. The constructor does three things in order. It builds four DataTables
 * of text/value pairs and binds them to combo boxes. It then reads the stored AlarmSettingModel
 * into _alarmInfo through ASDBRemoteObjectWrapper. Finally it copies that model to the controls,
 * replacing screen counts and return times that the lists cannot show. The Set button holds a
 * semaphore shared through NotifySettingsAssistant while it builds a fresh model from the
 * controls, writes it back, raises an Event settings notification and sets
 * MasterWindow._dbUnsyncFlg. Edition and licence options decide which controls are visible, and a
 * user without the admin flag cannot save.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Timers;
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// Interaction logic for EventInnerAlarm.xaml
    /// </summary>
    public partial class EventInnerAlarm : Grid, IDisposable

    {
        #region  constant 
        /// <summary>
        /// Column names shared by every list DataTable below; the same strings serve as
        /// DisplayMemberPath and SelectedValuePath, so a combo's SelectedValue is the boxed Int32
        /// from the Value column.
        /// </summary>
        private const string DISPLAY_NAME = "Text";
        private const string VALUE_NAME = "Value";
        /// <summary>
        /// DataTable Name for AlarmLinkMaskingPeriod
        /// </summary>
        private const string TABLE_NAME_AUTO_CHANGE_MASKING_PERIOD = "AlarmLinkMaskingPeriodTable";
        /// <summary>
        /// Valie for AlarmLinkMaskingPeriod
        /// </summary>
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_OFF = 0;
        /// <summary>
        /// Masking period choices offered in cboAlarmLinkMaskingPeriod; the 5 and 10 constants are
        /// also used for their plain values as screen counts in GetAutoLiveScreenCount and
        /// DispEventAlarmInfo.
        /// </summary>
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_2 = 2;
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_3 = 3;
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_5 = 5;
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_10 = 10;
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_15 = 15;
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_20 = 20;
        private const int ITEM_AUTO_CHANGE_MASKING_PERIOD_30 = 30;

        /// <summary>
        /// DataTable Name for AutoLiveScreenCount
        /// </summary>
        private const string TABLE_NAME_AUTO_LIVE_SCREEN = "AutoLiveScreenScreenTable";

        /// <summary>
        /// Valie for AutoLiveScreenCountSetting
        /// </summary>		
        private const int ASM200_ITEM_AUTO_LIVE_SCREEN_3A = 103;
        /// <summary>
        /// Stored screen-count values that have no row in the list; DispEventAlarmInfo rewrites 103
        /// to 301 and 203 to 302 before selecting, so a later save stores the new value.
        /// </summary>
        private const int ASM200_ITEM_AUTO_LIVE_SCREEN_3B = 203;

        /// <summary>
        /// DataTable Name for AutoReturnTime
        /// </summary>
        private const string TABLE_NAME_AUTO_RETURN_TIME = "AutoReturnTimeTable";
        /// <summary>
        /// Value for AutoReturnTime
        /// </summary>
        private const int ITEM_AUTO_RETURN_TIME_0 = 0;
        /// <summary>
        /// Return time choices for cboRebootInterval; DispEventAlarmInfo treats everything from
        /// ITEM_AUTO_RETURN_TIME_0 up to ITEM_AUTO_RETURN_TIME_5 inclusive as the accepted range.
        /// </summary>
        private const int ITEM_AUTO_RETURN_TIME_1 = 10000;
        private const int ITEM_AUTO_RETURN_TIME_2 = 20000;
        private const int ITEM_AUTO_RETURN_TIME_3 = 30000;
        private const int ITEM_AUTO_RETURN_TIME_4 = 60000;
        private const int ITEM_AUTO_RETURN_TIME_5 = 300000;

        /// <summary>
        /// DataTable Name for AudioType
        /// </summary>
        private const string TABLE_NAME_AUDIO_TYPE = "AudioTypeTable";
        /// <summary>
        /// Value for AudioType
        /// </summary>
        private const int ITEM_AUDIO_TYPE_0 = 0;
        /// <summary>
        /// Sound output choices bound to cmbAudio and stored as AlarmSoundOutStatus.
        /// </summary>
        private const int ITEM_AUDIO_TYPE_1 = 1;
        private const int ITEM_AUDIO_TYPE_2 = 2;
        /// <summary>
        /// AutoLiveChange
        /// </summary>
        private const int ITEM_AUTO_LIVE_CHANGE_OFF = 0;
        /// <summary>
        /// Values written to AutoLiveSwitchType and AutoLivePlaySwitchType; when loading, only ON
        /// is tested, so any stored value other than 1 shows as unchecked.
        /// </summary>
        private const int ITEM_AUTO_LIVE_CHANGE_ON = 1;
        /// <summary>
        /// Value for AutoLiveScreenCount
        /// </summary>
        private const int ITEM_AUTO_LIVE_CHANGE_1 = 11;
        private const int ITEM_AUTO_LIVE_CHANGE_2 = 12;
        private const int ITEM_AUTO_LIVE_CHANGE_3 = 13;
        private const int ITEM_AUTO_LIVE_CHANGE_4 = 14;

        #endregion


        #region Fields

        /// <summary>
        /// Event VisualModeSetting Management
        /// </summary>
        private AlarmSettingModel _alarmInfo = new AlarmSettingModel();
        /// <summary>
        /// DataTable of AlarmLinkMaskingPeriod
        /// </summary>
        private DataTable _alarmLinkMaskingPeriodItems = new DataTable();
        /// <summary>
        /// DataTable of AutoLiveScreenCount
        /// </summary>
        private DataTable _autoLiveScreenCountItems = new DataTable();
        /// <summary>
        /// DataTable of AutoReturnTime
        /// </summary>
        private DataTable _autoReturnTimeItems = new DataTable();
        /// <summary>
        /// DataTable of AudioTime
        /// </summary>
        private DataTable _audioTimeItems = new DataTable();
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: InitializeComponent creates the named controls that InitializeSetting
        /// fills, and InitializeSetting already reads the database, so stored values are on screen
        /// before the admin check runs.
        /// </summary>
        public EventInnerAlarm()
        {
            this.InitializeComponent();
            this.InitializeSetting();

            UserDataModel userinfo = null;
            // GetUserInfo fills userinfo by ref from the logged-on user's sequence number, and the
            // next line reads AdminFlag from it directly.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userinfo);
            if (userinfo.AdminFlag == 0)
            {
                // Non-admin users still see every setting but cannot press Set; btnSet_Click
                // repeats the same AdminFlag check before writing.
                this.btnSet.IsEnabled = false;
            }
        }
        #endregion

        #region Event Handler



        /// <summary>
        /// AutoChange Radio Button Event Handler.
        /// </summary>
        /// <param name="sender">Control Object</param>
        /// <param name="e">Routed event information.</param>
        private void rdoAutoChange_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // The screen count applies only to auto change, so the combo's enabled state follows
            // this radio whenever the handler runs, checked or not.
            this.cboSysncDispUnit.IsEnabled = (this.rdoAutoChange.IsChecked == true ? true : false);
            if (this.rdoAutoChange.IsChecked == true)
            {
                // The two radios are kept exclusive by hand: checking one clears the other, but
                // unchecking one leaves the other as it was, so both may end up off.
                this.rdoAutoPlayChange.IsChecked = false;
            }
        }

        /// <summary>
        /// AutoPlayChange Radio Button Event Handler.
        /// </summary>
        /// <param name="sender">Control Object</param>
        /// <param name="e">Routed event information.</param>
        private void rdoAutoPlayChange_CheckedChanged(object sender, RoutedEventArgs e)
        {
            if (this.rdoAutoPlayChange.IsChecked == true)
            {
                // Mirror of rdoAutoChange_CheckedChanged for the play-change radio.
                this.rdoAutoChange.IsChecked = false;
            }
        }

        /// <summary>
        /// Set Button Event Handler.
        /// </summary>
        /// <param name="sender">Control Object</param>
        /// <param name="e">Routed Event Information</param>
        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // Waits asynchronously on the database semaphore shared through
            // NotifySettingsAssistant, so the UI thread is not blocked while another holder
            // finishes.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            // The finally block releases the semaphore on every path, including the non-admin
            // message and any exception from the remote calls; a missed release would leave later
            // waiters stuck.
            try
            {
                // Admin rights check.
                UserDataModel userinfo = null;
                // Admin rights are read again at click time instead of relying on the
                // constructor's check, so a change to the user's rights since the panel opened is
                // respected.
                ASDBRemoteObjectWrapper.GetUserInfo(
                    PermissionController.Instance.LogOnUserInfo.UserSeq,
                    ref userinfo);
                if (userinfo.AdminFlag == 0)
                {
                    MessageBox.Show(
                    Properties.Resources.COMMON_0008,
                    Properties.Resources.COMMON_0006,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk,
                    MessageBoxResult.OK);
                }
                else
                {
                    // SetEventAlarmInfo builds the model from the current controls; if it throws
                    // because a combo has no selection, nothing is written and the finally still
                    // releases the semaphore.
                    ASDBRemoteObjectWrapper.UpdateAlarmInfo(SetEventAlarmInfo());
                    // Raised only after UpdateAlarmInfo returns, so the notification follows a
                    // completed write.
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Event);
                    MasterWindow._dbUnsyncFlg = true;
                    // The dialog is owned by this panel's window and shown modally, so execution
                    // stays here, still holding the semaphore, until the user closes it.
                    ASMMessageBox messagebox = new ASMMessageBox(
                        SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,
                        SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                        MessageBoxButton.OK,
                        MessageBoxImage.Asterisk,
                        MessageBoxResult.OK,
                        Window.GetWindow(this),
                        false);

                    messagebox.ShowDialog();

                    MasterWindow._dbUnsyncFlg = true;
                }
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Setting initialize
        /// </summary>
        private void InitializeSetting()
        {
            #region ASM100
            // The ASM100 edition hides whole groups, and the HighQuality check below hides
            // controls one by one; both checks can apply at the same time.
            if (ConstantManager.Edition == ConstantManager.EditionType.ASM100)    // ASM100
            {
                // 「自動切替条件」グループを非表示
                this.gridAutoChange.Visibility = System.Windows.Visibility.Collapsed;
                // 「切替条件」グループを非表示
                this.gridAutoPlayChange.Visibility = System.Windows.Visibility.Collapsed;
                // 「切替画面数」グループを非表示
                this.gridSysncDispUnit.Visibility = System.Windows.Visibility.Collapsed;
                // 「再起動間隔」グループを非表示
                this.gridRebootInterval.Visibility = System.Windows.Visibility.Collapsed;
                // 「自動切替地図」グループを非表示
                this.gridAutoMapChange.Visibility = System.Windows.Visibility.Collapsed;
                // 「アラーム連動表示抑制間隔」グループを非表示
                this.gridAlarmLinkMaskingPeriod.Visibility = System.Windows.Visibility.Collapsed;
                // 「アラーム状態クリア」グループを非表示
                this.gridAlarmStateClear.Visibility = System.Windows.Visibility.Collapsed;
                // 「※微妙な動画は250ms以下」グループを非表示
                this.lblComent.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Without the HighQuality licence option, the auto change, masking, screen count,
            // return time, map change and alarm clear controls are hidden, but their values are
            // still loaded into them and saved from them.
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.HighQuality))
            {
                this.lblComent.Visibility = System.Windows.Visibility.Collapsed;
                this.lblAutoChange.Visibility = System.Windows.Visibility.Collapsed;
                this.rdoAutoChange.Visibility = System.Windows.Visibility.Collapsed;
                this.lblAutoPlayChange.Visibility = System.Windows.Visibility.Collapsed;
                this.rdoAutoPlayChange.Visibility = System.Windows.Visibility.Collapsed;
                this.lblAlarmLinkMaskingPeriod.Visibility = System.Windows.Visibility.Collapsed;
                this.cboAlarmLinkMaskingPeriod.Visibility = System.Windows.Visibility.Collapsed;
                this.lblSysncDispUnit.Visibility = System.Windows.Visibility.Collapsed;
                this.cboSysncDispUnit.Visibility = System.Windows.Visibility.Collapsed;
                this.lblRebootInterval.Visibility = System.Windows.Visibility.Collapsed;
                this.cboRebootInterval.Visibility = System.Windows.Visibility.Collapsed;
                this.lblAutoMapChange.Visibility = System.Windows.Visibility.Collapsed;
                this.rdoAutoMapChange.Visibility = System.Windows.Visibility.Collapsed;
                this.lblAlarmStateClear.Visibility = System.Windows.Visibility.Collapsed;
                this.rdoAlarmStateClear.Visibility = System.Windows.Visibility.Collapsed;
            }
            #endregion
            #region EventDataMasking Period
            // Setting selection of AlarmLinkMaskingPeriod
            this._alarmLinkMaskingPeriodItems = this.GetAutoChangeMakingPeriod();
            // IListSource.GetList on a DataTable returns its default DataView, so each row binds
            // as a DataRowView whose Text column is shown and whose Value column becomes
            // SelectedValue.
            this.cboAlarmLinkMaskingPeriod.ItemsSource = ((IListSource)_alarmLinkMaskingPeriodItems).GetList();
            this.cboAlarmLinkMaskingPeriod.DisplayMemberPath = DISPLAY_NAME;
            this.cboAlarmLinkMaskingPeriod.SelectedValuePath = VALUE_NAME;

            
            #endregion

            #region AutoLiveScreen number
            // Setting selection of AutoLiveScreenCount
            this._autoLiveScreenCountItems = this.GetAutoLiveScreenCount();
            // All binding must happen before DispEventAlarmInfo, because setting SelectedValue on
            // a combo that has no items selects nothing.
            this.cboSysncDispUnit.ItemsSource = ((IListSource)_autoLiveScreenCountItems).GetList();
            this.cboSysncDispUnit.DisplayMemberPath = DISPLAY_NAME;
            this.cboSysncDispUnit.SelectedValuePath = VALUE_NAME;
            #endregion

            #region RebootInterval
            // Setting selection of AutoReturnTime
            this._autoReturnTimeItems = this.GetAutoReturnTime();
            this.cboRebootInterval.ItemsSource = ((IListSource)_autoReturnTimeItems).GetList();
            this.cboRebootInterval.DisplayMemberPath = DISPLAY_NAME;
            this.cboRebootInterval.SelectedValuePath = VALUE_NAME;
            #endregion

            #region AudioType
            // Setting Selection of AudioType
            this._audioTimeItems = this.GetAudioTime();
            this.cmbAudio.ItemsSource = ((IListSource)_audioTimeItems).GetList();
            this.cmbAudio.DisplayMemberPath = DISPLAY_NAME;
            this.cmbAudio.SelectedValuePath = VALUE_NAME;
            #endregion

            // Read DB Information
            ASDBRemoteObjectWrapper.GetAlarmInfoSetting(ref _alarmInfo);

            // display information
            this.DispEventAlarmInfo();
        }
        /// <summary>
        /// Create DataTable of AlarmLinkMaskingPeriod
        /// </summary>
        /// <returns>DataTable of AlarmLinkMaskingPeriod</returns>
        private DataTable GetAutoChangeMakingPeriod()
        {
            // Builds the masking-period list of eight rows, each pairing a resource text with the
            // stored period value, in display order from OFF (0) to 30.
            DataTable dt = new DataTable(TABLE_NAME_AUTO_CHANGE_MASKING_PERIOD);


            // create a column
            dt.Columns.Add(DISPLAY_NAME, typeof(System.String));
            dt.Columns.Add(VALUE_NAME, typeof(System.Int32));

            // setting parameter.
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_OFF,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_OFF);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_2,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_2);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_3,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_3);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_5,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_5);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_10,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_10);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_15,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_15);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_20,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_20);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_ALARM_LINK_MASKING_PERIOD_30,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_30);

            return dt;
        }


        /// <summary>
        /// Create DataTable of AutoLiveScreencount
        /// </summary>
        /// <returns>DataTable of AutoLiveScreencount</returns>
        private DataTable GetAutoLiveScreenCount()
        {
            // Builds the screen-count list in the order it is shown. These values must stay in
            // step with the accepted cases in DispEventAlarmInfo's switch, because a stored value
            // missing from that switch is logged and replaced by 4.
            DataTable dt = new DataTable(TABLE_NAME_AUTO_LIVE_SCREEN);

            // create a column
            dt.Columns.Add(DISPLAY_NAME, typeof(System.String));
            dt.Columns.Add(VALUE_NAME, typeof(System.Int32));

            // setting parameter.
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_1,
                1);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_2A,
                201);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_2B,
                202);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3A,
                301);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3B,
                302);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3C,
                303);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4,
                4);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4E,
                405);
            // ITEM_AUTO_CHANGE_MASKING_PERIOD_5 is used here only for its value 5; the row for 10
            // below does the same with ITEM_AUTO_CHANGE_MASKING_PERIOD_10.
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_5,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_5);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_6,
                6);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_6A,
                603);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_7,
                7);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_7A,
                701);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_9,
                9);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_10,
                ITEM_AUTO_CHANGE_MASKING_PERIOD_10);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_13,
                13);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_16,
                16);
            //ASM300サポート25台以上
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.BilliionPixel))
            {
                // Rows for 25, 36, 49 and 64 exist only with the BilliionPixel option. When the
                // option is absent, DispEventAlarmInfo maps these stored values to 16, because no
                // matching row would exist.
                dt.Rows.Add(
    SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_25,
    25);
                dt.Rows.Add(
    SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_36,
    36);
                dt.Rows.Add(
    SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_49,
    49);
                dt.Rows.Add(
    SettingMessageResource.EVT_CTL_AUTO_LIVE_SCREEN_COUNT_64,
    64);

            }
            return dt;
        }

        /// <summary>
        /// Create DataTable of AutoReturnTime
        /// </summary>
        /// <returns>DataTable of AutoReturnTime</returns>
        private DataTable GetAutoReturnTime()
        {
            // Six return time rows; the first and last values also bound the range check in
            // DispEventAlarmInfo.
            DataTable dt = new DataTable(TABLE_NAME_AUTO_RETURN_TIME);

            // create a column
            dt.Columns.Add(DISPLAY_NAME, typeof(System.String));
            dt.Columns.Add(VALUE_NAME, typeof(System.Int32));

            // setting parameter.
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_RETURN_TIME_0,
                ITEM_AUTO_RETURN_TIME_0);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_RETURN_TIME_10000,
                ITEM_AUTO_RETURN_TIME_1);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_RETURN_TIME_20000,
                ITEM_AUTO_RETURN_TIME_2);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_RETURN_TIME_30000,
                ITEM_AUTO_RETURN_TIME_3);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_RETURN_TIME_60000,
                ITEM_AUTO_RETURN_TIME_4);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUTO_RETURN_TIME_300000,
                ITEM_AUTO_RETURN_TIME_5);

            return dt;
        }

        /// <summary>
        /// Create DataTable of AudioTime
        /// </summary>
        /// <returns>DataTable of AudioTime</returns>
        private DataTable GetAudioTime()
        {
            // Three audio type rows, values 0 to 2, whose selected value is stored as
            // AlarmSoundOutStatus.
            DataTable dt = new DataTable(TABLE_NAME_AUDIO_TYPE);

            // create a column
            dt.Columns.Add(DISPLAY_NAME, typeof(System.String));
            dt.Columns.Add(VALUE_NAME, typeof(System.Int32));

            // setting parameter.
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUDIO_TYPE_0,
                ITEM_AUDIO_TYPE_0);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUDIO_TYPE_1,
                ITEM_AUDIO_TYPE_1);
            dt.Rows.Add(
                SettingMessageResource.EVT_CTL_AUDIO_TYPE_2,
                ITEM_AUDIO_TYPE_2);

            return dt;
        }

        /// <summary>
        /// Show event information.
        /// </summary>
        private void DispEventAlarmInfo()
        {
            // Display EventAlarm Display Flag Information
            this.rdoAlarm.IsChecked = (this._alarmInfo.AlarmDispFlag == false ? false : true);

            // Display Event Alarm Sound Ouput Flag Information
            this.cmbAudio.SelectedValue = this._alarmInfo.AlarmSoundOutStatus;


            // Display AutoLIveChange Information
            if (this._alarmInfo.AutoLiveSwitchType == ITEM_AUTO_LIVE_CHANGE_ON)
            {
                // Only ITEM_AUTO_LIVE_CHANGE_ON (1) checks the radio; 0 or any other stored value
                // leaves it unchecked.
                this.rdoAutoChange.IsChecked = true;
            }
            else
            {
                this.rdoAutoChange.IsChecked = false;
            }

            if (this._alarmInfo.AutoLivePlaySwitchType == ITEM_AUTO_LIVE_CHANGE_ON)
            {
                this.rdoAutoPlayChange.IsChecked = true;
            }
            else
            {
                this.rdoAutoPlayChange.IsChecked = false;
            }
            //アラーム連動表示抑制間隔
            this.cboAlarmLinkMaskingPeriod.SelectedValue = this._alarmInfo.AlarmLinkMaskingPeriod;

            // Display AutoLiveScreenCount Information
            if (this._alarmInfo.AutoLiveScreenCount == ASM200_ITEM_AUTO_LIVE_SCREEN_3A)
            {
                // The old values 103 and 203 are rewritten in _alarmInfo itself before the switch,
                // so they pass it and get selected. For example, a stored 203 becomes 302 and is
                // saved as 302 on the next Set.
                this._alarmInfo.AutoLiveScreenCount = 301;
            }
            else if (this._alarmInfo.AutoLiveScreenCount == ASM200_ITEM_AUTO_LIVE_SCREEN_3B)
            {
                this._alarmInfo.AutoLiveScreenCount = 302;
            }
            // The switch chooses which list value to select. Known values pass through unchanged,
            // the large counts depend on the licence, and anything else falls back to 4.
            int nAutoLiveScreenCount = 0;
            switch (this._alarmInfo.AutoLiveScreenCount)
            {
                case 1:
                case 4:
                case ITEM_AUTO_CHANGE_MASKING_PERIOD_5:
                case 6:
                case 7:
                case 9:
                case ITEM_AUTO_CHANGE_MASKING_PERIOD_10:
                case 13:
                case 16:
                case 201:
                case 202:
                case 301:
                case 302:
                case 303:
                case 405:
                case 603:
                case 701:
                    nAutoLiveScreenCount = (int)this._alarmInfo.AutoLiveScreenCount;
                    break;
                case 25:
                case 36:
                case 49:
                case 64:
                    // Without BilliionPixel the list has no rows for 25 to 64, so a stored 49
                    // selects 16, the largest row that is always present.
                    if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.BilliionPixel))
                    {
                        nAutoLiveScreenCount = (int)this._alarmInfo.AutoLiveScreenCount;
                    }
                    else
                    {
                        nAutoLiveScreenCount = 16;
                    }
                    break;
                default:
                    // An unknown stored value, such as 8, is logged at Fatal level and shown as 4;
                    // pressing Set then writes 4 unless the user picks another value.
                    APLog.Print("TRACE", APLog.LogLevel.Fatal, "EventInnerAlarm.DispEventAlarmInfo()");
                    nAutoLiveScreenCount = 4;
                    break;
            }
            // Because of the switch and the licence check, nAutoLiveScreenCount here is always a
            // value that has a row in cboSysncDispUnit.
            this.cboSysncDispUnit.SelectedValue = nAutoLiveScreenCount;

            // Screen count selection is enabled only while auto change is on
            this.cboSysncDispUnit.IsEnabled = (this.rdoAutoChange.IsChecked == true ? true : false);

            // Display AutoReturnTime Information
            if ((this._alarmInfo.AutoRetTime >= ITEM_AUTO_RETURN_TIME_0)
                && (this._alarmInfo.AutoRetTime <= ITEM_AUTO_RETURN_TIME_5))
            {
                // Any value from 0 to 300000 inclusive is passed straight to the combo.
                this.cboRebootInterval.SelectedValue = this._alarmInfo.AutoRetTime;
            }
            else
            {
                // Values outside the range, such as -1 or 600000, are logged at Fatal level and
                // replaced by 20000 (ITEM_AUTO_RETURN_TIME_2).
                APLog.Print("TRACE", APLog.LogLevel.Fatal, "EventInnerAlarm.DispEventAlarmInfo()");
                this.cboRebootInterval.SelectedValue = ITEM_AUTO_RETURN_TIME_2;
            }
            // A stored true checks the radio and false leaves it unchecked; the same mapping is
            // used for the alarm state clear flag below.
            this.rdoAutoMapChange.IsChecked = (this._alarmInfo.AutoMapSwitchFlag == false ? false : true);
            this.rdoAlarmStateClear.IsChecked = (this._alarmInfo.AlarmStateClear == false ? false : true);
        }

        /// <summary>
        /// Setting information creation of event alarm
        /// </summary>
        /// <returns>Event Alarm Information</returns>
        private AlarmSettingModel SetEventAlarmInfo()
        {
            // Builds a new model instead of editing _alarmInfo, copying only ManagementSeq from
            // the loaded record and taking every other saved value from the controls. Each combo
            // must hold a selection, because (int) unboxes SelectedValue and fails on null. Radios
            // are read as "== false ? false : true", so a null IsChecked counts as true.
            AlarmSettingModel eventInfo = new AlarmSettingModel();

            // Management Sequence Number
            eventInfo.ManagementSeq = this._alarmInfo.ManagementSeq;
            // EventAlarm Display Flag
            eventInfo.AlarmDispFlag = (this.rdoAlarm.IsChecked == false ? false : true);

            // Event Alarm Sound Ouput Flag
            eventInfo.AlarmSoundOutStatus = (int)(this.cmbAudio.SelectedValue);
            // AutoLIveChange Information
            if (this.rdoAutoChange.IsChecked == true)
            {
                // Only an explicit true turns the switch on; false or null stores
                // ITEM_AUTO_LIVE_CHANGE_OFF.
                eventInfo.AutoLiveSwitchType = ITEM_AUTO_LIVE_CHANGE_ON;
            }
            else
            {
                eventInfo.AutoLiveSwitchType = ITEM_AUTO_LIVE_CHANGE_OFF;
            }

            if (this.rdoAutoPlayChange.IsChecked == true)
            {
                eventInfo.AutoLivePlaySwitchType = ITEM_AUTO_LIVE_CHANGE_ON;
            }
            else
            {
                eventInfo.AutoLivePlaySwitchType = ITEM_AUTO_LIVE_CHANGE_OFF;
            }

            // アラーム連動表示抑制間隔
            eventInfo.AlarmLinkMaskingPeriod = (int)(this.cboAlarmLinkMaskingPeriod.SelectedValue);

            // AutoLiveScreenCount Information
            eventInfo.AutoLiveScreenCount = (int)(this.cboSysncDispUnit.SelectedValue);

            // AutoReturnTime Information
            eventInfo.AutoRetTime = (int)(this.cboRebootInterval.SelectedValue);

            //AutoMapChange
            eventInfo.AutoMapSwitchFlag = (this.rdoAutoMapChange.IsChecked == false ? false : true);
            //AlarmStateClear
            eventInfo.AlarmStateClear = (this.rdoAlarmStateClear.IsChecked == false ? false : true);
            return eventInfo;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// When called through Dispose(), this disposes and clears the auto live screen, auto
        /// return time and audio tables; with disposing false it does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting each field to null after disposing it means a second Dispose call skips
                // that table.
                if (_autoLiveScreenCountItems != null)
                {
                    _autoLiveScreenCountItems.Dispose();
                    _autoLiveScreenCountItems = null;
                }
                if (_autoReturnTimeItems != null)
                {
                    _autoReturnTimeItems.Dispose();
                    _autoReturnTimeItems = null;
                }
                if (_audioTimeItems != null)
                {
                    _audioTimeItems.Dispose();
                    _audioTimeItems = null;
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // After the managed tables are released, the runtime is told that finalization is not
            // needed for this instance.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
