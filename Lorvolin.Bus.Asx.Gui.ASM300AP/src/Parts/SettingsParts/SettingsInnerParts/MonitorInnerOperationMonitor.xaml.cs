/*
 * Lets an operator choose, per user, which camera group or sequence is the start monitor, and save
 * that choice to the database. The constructor fills the user list (admin first, then regular
 * users), caches the group and sequence lists, and disables saving when the logged-on user's
 * AdminFlag is 0. Picking a user stores its model in _selectUserInfo, and the group/sequence radio
 * buttons decide which cached list fills the combobox. Switching modes writes the current combobox
 * pick back onto the model so it is kept. Saving holds a semaphore shared through
 * NotifySettingsAssistant, checks permissions, writes through ASDBRemoteObjectWrapper, reloads the
 * list and raises a settings-changed notification.
 */
using ASM300PluginSDK.CustomControl;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.VisualBasic;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using AsmResource = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources;
using SettingMessageResource = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// Monitor Settings
    /// </summary>
    public partial class MonitorInnerOperationMonitor : UserControl
    {
        /// <summary>
        /// Selected user
        /// </summary>
        private object _selectUserInfo;
        /// <summary>
        /// Previous Start monitor status
        /// </summary>
        private int preSelectStartMonitorStatus;
        /// <summary>
        /// Max user count
        /// </summary>
        private readonly Int32 _maxUserCount = Int32.Parse(ConstantManager.Instance.GetAsString("MaxUser"));
        /// <summary>
        /// Sequence Setting Model
        /// </summary>
        private Collection<SequenceListModel> _colSeqSettingModel = new Collection<SequenceListModel>();
        /// <summary>
        /// Group Setting Model
        /// </summary>
        private Collection<GroupSettingModel> _colGroupSettingModel = new Collection<GroupSettingModel>();
        /// <summary>
        /// Constant that stores the display name for combobox item
        /// </summary>
        private const string DISPLAY_NAME = "Text";
        /// <summary>
        /// Constant that stores the value name for combobox item
        /// </summary>
        private const string VALUE_NAME = "Value";
        /// <summary>
        /// Start monitor group
        /// </summary>
        private const int START_MONITOR_STATUS_GROUP = 0;
        /// <summary>
        /// Start monitor Sequence
        /// </summary>
        private const int START_MONITOR_STATUS_SEQUENCE = 1;
        /// <summary>
        /// ComboBox name for Start Monitor
        /// </summary>
        private const string START_MONITOR_COMBOBOX = "StartMonitorComboBox";

        /// <summary>
        /// Initialize monitor setting
        /// </summary>
        public MonitorInnerOperationMonitor()
        {
            // The order matters: the user list and the cached group and sequence collections must
            // exist before any selection can build the combobox from them.
            InitializeComponent();
            SetUserInfoList();
            SetSelectedItems();
            // The start monitor panel stays hidden until a user is selected in the list.
            pnlStartMonitorSetting.Visibility = Visibility.Hidden;
            UserDataModel userDataModel = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userDataModel);
            // This is the same AdminFlag test that btnSet_Click makes again at save time, so the
            // disabled button is not the only guard.
            if (userDataModel.AdminFlag == 0)
            {
                btnSet.IsEnabled = false;
            }
        }
        /// <summary>
        /// Filter user name.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e"> Event Argument</param>
        private async void UserFilter_FilterButtonClick(object sender, FilterButtonClickEventArgs e)
        {
            // A null input skips filtering. An empty string still runs it, and because every name
            // contains "", every item becomes visible again.
            if (e.InputString != null)
            {
                // The work is started off the UI thread, but SearchTreeViewItem queues the real
                // item updates back onto the Dispatcher. ConfigureAwait(true) resumes the handler
                // on the UI context.
                await Task.Run(()=> { SearchTreeViewItem(e.InputString, UserList); }).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Serach strUserName in UserList,if it matches show that item otherwise not
        /// </summary>
        /// <param name="searchStr">user name</param>
        /// <param name="bindingSouceList">User Name List</param>
        /// <returns>whether a matching user name item was found</returns>
        private bool SearchTreeViewItem(string searchStr, ListBox bindingSouceList)
        {
            // It is used to check whether the tree has search item or not. If search item exists,
            // the value set to true.
            bool isHit = false;

            // Search tree items through Dispatcher
            Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    // Each item's visibility is set on the Dispatcher because ListBoxItem objects
                    // belong to the UI thread. Matching is a case-insensitive substring test, so
                    // "ab" matches "xAByz".
                    foreach (ListBoxItem listItem in bindingSouceList.Items)
                    {
                        string listName;
                        string searchName;
                        try
                        {
                            // VbStrConv.Narrow turns wide characters into their narrow forms, so a
                            // wide-form query matches a narrow-form name. Both sides are
                            // upper-cased first.
                            listName = Strings.StrConv(listItem.Content.ToString().ToUpper(), VbStrConv.Narrow);
                            searchName = Strings.StrConv(searchStr.ToUpper(), VbStrConv.Narrow);
                        }
                        catch (ArgumentException)
                        {
                            // If the narrow conversion throws ArgumentException, the comparison
                            // falls back to upper-casing alone.
                            listName = listItem.Content.ToString().ToUpper();
                            searchName = searchStr.ToUpper();
                        }
                        if (listName.Contains(searchName))
                        {
                            // If search item exists, isHit value set to true.
                            isHit = true;
                            // If search item exists, set visibility to visible.
                            listItem.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            // if search item not exists set visibility to collapsed.
                            listItem.Visibility = Visibility.Collapsed;
                        }
                    }
                }));

            // The value returned here is whatever isHit holds when this line runs.
            return isHit;
        }
        /// <summary>
        /// User Id is Selected
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Selection Changed Event</param>        
        private void UserList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each item's Tag holds the model added by SetUserInfoList, either an
            // AdminUserSettingModel or a UserSettingDataModel. The exact type test chooses which
            // model the rest of the control reads and writes.
            ListBoxItem listBoxItem = UserList.SelectedItem as ListBoxItem;
            if (listBoxItem != null)
            {
                this.pnlStartMonitorSetting.Visibility = Visibility.Visible;
                // The admin and regular branches do the same work on different model types. The
                // saved status is reduced to two modes: 0 is group, and any other value, such as
                // 2, is treated as sequence.
                if (listBoxItem.Tag.GetType() == typeof(AdminUserSettingModel))
                {
                    AdminUserSettingModel adminUserInfo = listBoxItem.Tag as AdminUserSettingModel;
                    _selectUserInfo = adminUserInfo;
                    if (adminUserInfo != null)
                    {
                        int startMonitorStatus = GetStartMonitorStatus(adminUserInfo) == START_MONITOR_STATUS_GROUP ? START_MONITOR_STATUS_GROUP : START_MONITOR_STATUS_SEQUENCE;
                        // preSelectStartMonitorStatus records which list the combobox currently
                        // shows. rdoStartMonitor_Checked relies on it to tell a real mode switch
                        // from a repeated check.
                        preSelectStartMonitorStatus = startMonitorStatus;
                        // The combobox is rebuilt before SetSelectedUserInfo sets its value, so
                        // the stored group or sequence number can match a row.
                        InitializeControlStartMonitor(startMonitorStatus);
                        SetSelectedUserInfo(startMonitorStatus);
                    }
                }
                else if (listBoxItem.Tag.GetType() == typeof(UserSettingDataModel))
                {
                    UserSettingDataModel userInfo = listBoxItem.Tag as UserSettingDataModel;
                    _selectUserInfo = userInfo;
                    if (userInfo != null)
                    {
                        int startMonitorStatus = GetStartMonitorStatus(userInfo) == START_MONITOR_STATUS_GROUP ? START_MONITOR_STATUS_GROUP : START_MONITOR_STATUS_SEQUENCE;
                        preSelectStartMonitorStatus = startMonitorStatus;
                        InitializeControlStartMonitor(startMonitorStatus);
                        SetSelectedUserInfo(startMonitorStatus);
                    }
                }
            }
            else
            {
                // With no selected item, the panel is hidden so no stale user's settings are
                // shown.
                this.pnlStartMonitorSetting.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Start Monitor Radio Option changed.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Selection Changed Event</param>
        private void rdoStartMonitor_Checked(object sender, RoutedEventArgs e)
        {
            // This handler runs only on a real switch from sequence to group, or from group to
            // sequence. Before the combobox is rebuilt for the new mode, the value picked for the
            // old mode is written onto the selected model. Switching back then restores that pick
            // instead of the value loaded from the database.
            if (Convert.ToBoolean(rdoGroup.IsChecked) &&
                this.preSelectStartMonitorStatus == START_MONITOR_STATUS_SEQUENCE)
            {
                // The status is updated first, so the rebuild and reselect below use the new mode.
                preSelectStartMonitorStatus = START_MONITOR_STATUS_GROUP;
                if (_selectUserInfo.GetType() == typeof(AdminUserSettingModel))
                {
                    ((AdminUserSettingModel)_selectUserInfo).StartMonitorSequence = (int)cboStartMonitor.SelectedValue;
                }
                else if (_selectUserInfo.GetType() == typeof(UserSettingDataModel))
                {
                    ((UserSettingDataModel)_selectUserInfo).StartMonitorSequence = (int)cboStartMonitor.SelectedValue;
                }
            }
            else if (Convert.ToBoolean(rdoSequence.IsChecked) &&
                this.preSelectStartMonitorStatus == START_MONITOR_STATUS_GROUP)
            {
                preSelectStartMonitorStatus = START_MONITOR_STATUS_SEQUENCE;
                if (_selectUserInfo.GetType() == typeof(AdminUserSettingModel))
                {
                    ((AdminUserSettingModel)_selectUserInfo).StartMonitorGroup = (int)cboStartMonitor.SelectedValue;
                }
                else if (_selectUserInfo.GetType() == typeof(UserSettingDataModel))
                {
                    ((UserSettingDataModel)_selectUserInfo).StartMonitorGroup = (int)cboStartMonitor.SelectedValue;
                }
            }
            // This rebuild and reselect also runs when the handler fires for the mode already
            // shown, for example when SetSelectedUserInfo checks a radio button. In that case no
            // value is stashed.
            InitializeControlStartMonitor(preSelectStartMonitorStatus);
            SetSelectedUserInfo(preSelectStartMonitorStatus);
        }
        /// <summary>
        /// Save the Monitor settings.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Argument</param>
        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is saved until a user has been selected from the list.
            if (_selectUserInfo == null)
            {
                return;
            }
            // Database access is serialized with other settings parts through a shared semaphore.
            // The finally block releases it on every path, including the early returns after
            // message boxes and any exception.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync().ConfigureAwait(true);
            try
            { 
                UserDataModel loginUser = null;
                // The logged-on user is read again at save time, so the permission checks below
                // use current database values rather than the ones read in the constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginUser);
                if (this._selectUserInfo.GetType() == typeof(AdminUserSettingModel))
                {
                    AdminUserSettingModel adminUserInfo = (AdminUserSettingModel)this._selectUserInfo;
                    if (loginUser.AdminFlag == 0)
                    {
                        MessageBox.Show(AsmResource.COMMON_0008,
                                        AsmResource.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Asterisk,
                                        MessageBoxResult.OK);
                        return;
                    }
                    // CheckUserInfoForSetting also colours the combobox background to show the
                    // error.
                    if (!this.CheckUserInfoForSetting())
                    {
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        return;
                    }
                    // For the admin model, any nonzero result from the update is treated as
                    // failure.
                    if (UpdateAdminUserInfo(adminUserInfo) != 0)
                    {
                        MessageBox.Show(AsmResource.COMMON_0010, AsmResource.TAB_SET_0005_0001, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        return;
                    }
                }
                else if (this._selectUserInfo.GetType() == typeof(UserSettingDataModel))
                {

                    UserSettingDataModel userInfo = (UserSettingDataModel)this._selectUserInfo;
                    if (loginUser.AdminFlag == 0)
                    {
                        MessageBox.Show(AsmResource.COMMON_0008, 
                                        AsmResource.COMMON_0006, 
                                        MessageBoxButton.OK, 
                                        MessageBoxImage.Asterisk,
                                        MessageBoxResult.OK);
                        return;
                    }
                    // A logged-on user with AdminFlag 2 cannot save settings for a different user
                    // who also has AdminFlag 2. Saving their own record is still allowed.
                    if (loginUser.AdminFlag == 2 && userInfo.AdminFlag == 2 && userInfo.UserSeq != loginUser.UserSeq)
                    {
                        MessageBox.Show(AsmResource.COMMON_0008,
                                        AsmResource.COMMON_0006,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Asterisk,
                                        MessageBoxResult.OK);
                        return;
                    }

                    // Combobox validation runs only for users whose UserClassification is 0. Other
                    // classifications skip it.
                    if (userInfo.UserClassification == 0 && !CheckUserInfoForSetting())
                    {
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        return;
                    }
                    // In this branch only a result of exactly 2 stops the save with the error
                    // dialog. Any other value continues to the reload and success message.
                    if (UpdateUserInfo(userInfo) == 2)
                    {
                        MessageBox.Show(AsmResource.COMMON_0010, AsmResource.TAB_SET_0005_0001, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        return;
                    }
                }
                
                // After a successful save, the list is rebuilt from the database so each item's
                // Tag holds freshly loaded models. Other settings views are told that the start
                // monitor settings changed.
                SetUserInfoList();
                NotifySettingsAssistant.OnNotifySettingsChanged(Lorvolin.Bus.Asx.Gui.ASM300AP.SettingsType.StartMonitor);
                // The master window's unsynchronized flag is raised after every successful save
                // here.
                MasterWindow._dbUnsyncFlg = true;
                Window settingWindow = Window.GetWindow(this);
                // The confirmation dialog is owned by the window that hosts this control.
                ASMMessageBox msgBox = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006, SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Asterisk,
                    MessageBoxResult.OK, settingWindow);
                msgBox.ShowDialog();

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the user sees no error dialog. The
                // finally block still releases the semaphore.
                APLog.Print("ERROR", APLog.LogLevel.NonOutput, "MonitorInnerOperationMonitor.btnSet_Click : " + ex.ToString());
                return;
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }
        /// <summary>
        /// Sets the settings of the selected items.
        /// </summary>
        private void SetSelectedItems()
        {
            //Get the group settings
            ASDBRemoteObjectWrapper.GetGroupSetting(ref this._colGroupSettingModel);
            //Get the sequence list
            ASDBRemoteObjectWrapper.GetSequenceList(ref this._colSeqSettingModel);
        }
        /// <summary>
        /// Set User Information on the List.
        /// </summary>
        private void SetUserInfoList()
        {
            //Clear the user list
            this.UserList.Items.Clear();

            //Get user information and add it to the list
            AdminUserSettingModel adminUser = new AdminUserSettingModel();
            // The admin model is passed by ref, so the wrapper may replace it. The null check
            // guards the case where it comes back null.
            ASDBRemoteObjectWrapper.GetAdminUserInfo(ref adminUser);
            if (adminUser != null)
            {
                ListBoxItem adminListItem = new ListBoxItem()
                {
                    Content = adminUser.UserId,
                    Tag = adminUser,
                };
                // The admin user is always placed first, ahead of the regular users.
                UserList.Items.Add(adminListItem);
            }
            Collection<UserSettingDataModel> users = null;
            // Regular users are added only when the wrapper returns 0. MaxUser is passed as the
            // limit.
            if (ASDBRemoteObjectWrapper.GetUserList(ref users, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
            {
                foreach (UserSettingDataModel userInfo in users)
                {
                    ListBoxItem listItem = new ListBoxItem()
                    {
                        Content = userInfo.UserId,
                        Tag = userInfo,
                    };
                    // Set the current value to Password because this string is used as confirm password
                    userInfo.Password = userInfo.NewPassword;
                    UserList.Items.Add(listItem);
                }
            }
            // The count label shows all list entries against MaxUser plus one. For example,
            // MaxUser "20" with 12 entries shows "12/21".
            this.lblUserCount.Text = UserList.Items.Count.ToString() + "/" + (this._maxUserCount + 1).ToString();
        }

        /// <summary>
        /// Sets the display of Monitor Setting tab with user information
        /// </summary>
        /// <param name="status">Start Monitor Status</param>
        private void SetSelectedUserInfo(int status)
        {
            int startMonitorGroup;
            int startMonitorSequence;
            // The model keeps both a group and a sequence value. Only the one that matches the
            // chosen mode is put into the combobox.
            GetStartMonitorGroupSequence(this._selectUserInfo, out startMonitorGroup, out startMonitorSequence);
            if (status == START_MONITOR_STATUS_GROUP)
            {
                this.cboStartMonitor.SelectedValue = startMonitorGroup;
                // Checking a radio button that was unchecked raises Checked, which calls back into
                // this method through rdoStartMonitor_Checked. Because preSelectStartMonitorStatus
                // already matches, that call only rebuilds and reselects, and the repeated
                // IsChecked assignment raises nothing further.
                this.rdoGroup.IsChecked = true;
            }
            else
            {
                this.cboStartMonitor.SelectedValue = startMonitorSequence;
                this.rdoSequence.IsChecked = true;            
            }
            
            // If the stored number has no row (for example, a group left out by the 16-screen
            // filter), SelectedValue stays null. The selection then falls back to the value 0 row
            // that InitializeControlStartMonitor always adds first.
            if(this.cboStartMonitor.SelectedValue == null)
            {
                this.cboStartMonitor.SelectedValue = 0;
            }
            this.pnlStartMonitorSetting.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Initializes the controls for Monitor Settings 
        /// </summary>
        /// <param name="status">Start Monitor Status</param>
        private void InitializeControlStartMonitor(int status)
        {
            // Create a data table which contains all the start monitor according to the option flag.
            DataTable tableStartMonitor = new DataTable(START_MONITOR_COMBOBOX);
            tableStartMonitor.Columns.Add(DISPLAY_NAME, typeof(string));
            tableStartMonitor.Columns.Add(VALUE_NAME, typeof(int));
            // Row value 0 is always present, so a user with no valid start monitor still has
            // something to select.
            tableStartMonitor.Rows.Add(new object[] { SettingMessageResource.EQP_CTL_UNKNOWN, 0 });
            // The combobox is rebuilt from the cached collections on every call, so it reflects
            // the group and sequence data read in the constructor, not data read at save time.
            if (status == START_MONITOR_STATUS_GROUP)
            {
                foreach (GroupSettingModel startMonitor in _colGroupSettingModel)
                {
                    bool isVisible = false;
                    // Without the ThirtyTwoSplitScreen option, groups whose layout gives more than
                    // 16 screens are left out. A 32-screen group is hidden, and a 16-screen group
                    // is kept.
                    int screenCount = LayoutAssistant.GetScreenCount(startMonitor.ScreenCount);
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ThirtyTwoSplitScreen))
                    {
                        if ((screenCount <= 16))
                        {
                            isVisible = true;
                        }
                    }
                    else
                    {
                        isVisible = true;
                    }

                    if (isVisible)
                    {
                        tableStartMonitor.Rows.Add(new object[] { startMonitor.GroupName, startMonitor.CameraGroupSeq });
                    }
                }
            }
            else
            {
                foreach (SequenceListModel startMonitor in _colSeqSettingModel)
                {
                    bool isVisible = false;
                    if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ThirtyTwoSplitScreen))
                    {
                        // A sequence is kept if any of its camera groups has at most 16 screens.
                        // The scan runs from last to first and stops at the first match, so a
                        // sequence holding 32-screen and 16-screen groups stays listed.
                        for (int j = startMonitor.SeqCameraGroupData.Count - 1; j >= 0; j--)
                        {
                            if (LayoutAssistant.GetScreenCount(startMonitor.SeqCameraGroupData[j].ScreenCount) <= 16)
                            {
                                isVisible = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        isVisible = true;
                    }

                    if (isVisible)
                    {
                        tableStartMonitor.Rows.Add(new object[] { startMonitor.SequenceName, startMonitor.SequenceSeq });
                    }
                }
            }
            // The table is exposed through IListSource.GetList, and the combobox binds by column
            // name: Text is displayed and the integer Value becomes SelectedValue.
            this.cboStartMonitor.ItemsSource = ((IListSource)tableStartMonitor).GetList();
            this.cboStartMonitor.DisplayMemberPath = DISPLAY_NAME;
            this.cboStartMonitor.SelectedValuePath = VALUE_NAME;
        }

        /// <summary>
        /// Checks user information for setting
        /// </summary>
        /// <returns>Is Valid or not</returns>
        private bool CheckUserInfoForSetting()
        {
            // Validation only checks that some combobox row is selected. The background brush
            // switches between the normal and error resources so the field shows its state.
            bool isValid = true;

            Brush normalBackground = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
            Brush errorBackground = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            // A negative SelectedIndex means no row is selected. This can happen when the combobox
            // has been rebuilt and nothing was reselected.
            if (this.cboStartMonitor.SelectedIndex < 0)
            {
                isValid = false;
                this.cboStartMonitor.Background = errorBackground;
            }
            else
            {
                this.cboStartMonitor.Background = normalBackground;
            }
            return isValid;
        }
        /// <summary>
        /// Get Category user seq
        /// </summary>
        /// <param name="userInfo">cateogry user info</param>
        /// <returns>user seq</returns>
        private int GetUserSeq(object userInfo)
        {
            // Any type other than the two user models yields 0.
            int userSeq = 0;
            if (userInfo.GetType() == typeof(AdminUserSettingModel))
            {
                userSeq = ((AdminUserSettingModel)userInfo).UserSeq;
            }
            else if (userInfo.GetType() == typeof(UserSettingDataModel))
            {
                userSeq = ((UserSettingDataModel)userInfo).UserSeq;
            }
            return userSeq;
        }
        
        /// <summary>
        /// Get Start Monitor Status
        /// </summary>
        /// <param name="userInfo">Category user info</param>
        /// <returns>Start Monitor Status</returns>
        private int GetStartMonitorStatus(object userInfo)
        {
            // Any other type yields 0, which callers treat as group mode.
            int startMonitorStatus = 0;
            if (userInfo.GetType() == typeof(AdminUserSettingModel))
            {
                startMonitorStatus = ((AdminUserSettingModel)userInfo).StartMonitorStatus;
            }
            else if (userInfo.GetType() == typeof(UserSettingDataModel))
            {
                startMonitorStatus = ((UserSettingDataModel)userInfo).StartMonitorStatus;
            }
            return startMonitorStatus;
        }
        
        /// <summary>
        /// Get start monitor group or sequence
        /// </summary>
        /// <param name="userInfo">Category user info</param>
        /// <param name="group">start monitor group</param>
        /// <param name="sequence">start monitor sequence</param>
        private void GetStartMonitorGroupSequence(object userInfo, out int group, out int sequence)
        {
            // Both outputs start at 0, which matches the "unknown" combobox row, so any other type
            // selects that row.
            group = 0;
            sequence = 0;
            if (userInfo.GetType() == typeof(AdminUserSettingModel))
            {
                group = ((AdminUserSettingModel)userInfo).StartMonitorGroup;
                sequence = ((AdminUserSettingModel)userInfo).StartMonitorSequence;
            }
            else if (userInfo.GetType() == typeof(UserSettingDataModel))
            {
                group = ((UserSettingDataModel)userInfo).StartMonitorGroup;
                sequence = ((UserSettingDataModel)userInfo).StartMonitorSequence;
            }
            return ;
        }

        /// <summary>
        /// Update admin user info
        /// </summary>
        /// <param name="adminUserInfo"></param>
        /// <returns></returns>
        private int UpdateAdminUserInfo(AdminUserSettingModel adminUserInfo)
        {
            // The radio state decides both the saved status and which single field takes the
            // combobox value. The other field keeps what it held, including any value stashed by
            // rdoStartMonitor_Checked.
            bool selectedGroup = Convert.ToBoolean(this.rdoGroup.IsChecked);
            adminUserInfo.StartMonitorStatus = selectedGroup == true ? START_MONITOR_STATUS_GROUP : START_MONITOR_STATUS_SEQUENCE;
            if (selectedGroup == true)
            {
                adminUserInfo.StartMonitorGroup = (int)this.cboStartMonitor.SelectedValue;
            }
            else
            {
                adminUserInfo.StartMonitorSequence = (int)this.cboStartMonitor.SelectedValue;
            }
            // The wrapper's return code is passed back unchanged, and btnSet_Click treats any
            // nonzero value as failure.
            return ASDBRemoteObjectWrapper.UpdateAdminUserInfo(adminUserInfo);
        }

        /// <summary>
        /// Update User info
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        private int UpdateUserInfo(UserSettingDataModel userInfo)
        {
            // This mirrors UpdateAdminUserInfo for regular users: the radio state sets
            // StartMonitorStatus, and only the group or sequence field for that mode is
            // overwritten.
            bool selectedGroup = Convert.ToBoolean(this.rdoGroup.IsChecked);
            userInfo.StartMonitorStatus = selectedGroup == true ? START_MONITOR_STATUS_GROUP : START_MONITOR_STATUS_SEQUENCE;
            if (selectedGroup == true)
            {
                userInfo.StartMonitorGroup = (int)this.cboStartMonitor.SelectedValue;
            }
            else
            {
                userInfo.StartMonitorSequence = (int)this.cboStartMonitor.SelectedValue;
            }
            // The wrapper's result is returned as is. btnSet_Click treats only 2 as failure for
            // regular users.
            return ASDBRemoteObjectWrapper.UpdateUserInfo(userInfo);            
        }
    }
}
