/*
 * Code-behind for a WPF Grid that edits the directory-service (LDAP) connection setting. It loads
 * the setting through ASDBRemoteObjectWrapper.GetADSetting into the controls. On Save it validates
 * the inputs and writes them back through SetADSetting. It also keeps a snapshot of the last
 * loaded or saved values: labels of fields that differ from it turn UltraBold, and the result is
 * exposed through SettingUpdateCheck and announced as SettingsType.SystemUpdateCheck. Saving is
 * serialized with the shared NotifySettingsAssistant semaphore, and users whose AdminFlag is 0
 * cannot save.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// SystemInnerDirectory.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemInnerDirectory : Grid
    {
        /// <summary>
        /// ADID Holder
        /// </summary>
        int _adID;

        /// <summary>
        /// 初期値を保持用(新規で追加するたび、末尾に追加) 
        /// </summary>
        bool DirectoryServiceTglIsChecked;
        string LDAPAddressTxtText;
        string LDAPPorttextText;
        int LDAPSchemaCmbSelectedIndex;
        string LDAPBaseTxtText;
        string LDAPBindingTxtText;
        /// <summary>
        /// The password snapshot holds the plain PasswordBox text so later edits can be compared as
        /// strings.
        /// </summary>
        string LDAPPasswordTxtText;

        /// <summary>
        /// True when at least one field differs from the snapshot. CheckInitValue sets it, while
        /// KeepInitValue and SettingUpdateCheckClear clear it; SettingUpdateCheck returns it.
        /// </summary>
        bool bInitValue;

        /// <summary>
        /// Initializes a new instance of the SystemInnerDirectory class.
        /// </summary>
        public SystemInnerDirectory()
        {
            // InitializeSetting writes to named controls, so the XAML tree must be built first.
            InitializeComponent();
            InitializeSetting();

            UserDataModel UserInfo = null;
            // The logged-on user's record is looked up by UserSeq; an AdminFlag of 0 leaves the
            // Save button disabled from the start.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref UserInfo);
            if (UserInfo.AdminFlag == 0)
            {
                SaveBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// Saveボタン押下処理
        /// </summary>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            //同時にアクセスできるスレッドは１つまで
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            // The finally block releases the semaphore on every exit, including the early returns
            // for non-admins and failed validation.
            try
            {
                UserDataModel dataUserData = null;
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref dataUserData);
                // The admin flag is read again at click time rather than relying on the disabled
                // button; a non-admin gets an information message and nothing is written.
                if (dataUserData.AdminFlag == 0)
                {
                    MessageBox.Show(
                        Properties.Resources.COMMON_0008,
                        Properties.Resources.COMMON_0006,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information,MessageBoxResult.OK, MessageBoxOptions.None);
                    return;

                }

                ADConnectModel ADSettingdata = new ADConnectModel();

                // With the toggle on, any failed check blocks the save with a warning; with it
                // off, the fields are stored as typed.
                if (DirectoryServiceTgl.IsChecked == true)
                {
                    if (CheckInfoADSetting() == true)
                    {
                        AdSetting(ADSettingdata);
                        ASDBRemoteObjectWrapper.SetADSetting(ADSettingdata);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.TAB_SET_0002_0005_001, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                        return;
                    }
                }
                else
                {
                    // With the toggle off, no field can fail, but the call still rewrites the
                    // address through eliminateZero and clears old NG backgrounds; its return
                    // value is not used.
                    CheckInfoADSetting();
                    AdSetting(ADSettingdata);
                    ASDBRemoteObjectWrapper.SetADSetting(ADSettingdata);
                }

                // メッセージボックスの表示
                var window = Window.GetWindow(this);
                var message = new ASMMessageBox(
                    SettingResource.USER_SETTING_PART_0006,
                    SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, window, false);
                // The confirmation dialog is modal, so the notification and re-baselining below
                // run only after the user closes it.
                message.ShowDialog();

                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);
                MasterWindow._dbUnsyncFlg = true;

                // Clearing and then re-snapshotting makes the saved values the new baseline, so
                // every label returns to Normal.
                SettingUpdateCheckClear();
                KeepInitValue();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }


        /// <summary>
        /// 設定値を読み込んで、画面に表示する
        /// </summary>
        private void InitializeSetting()
        {
            // The combo box gets its items before SelectedValue is assigned below, so that
            // assignment has an item to match.
            SettingComboBoxResource();

            // 初期表示設定
            ADConnectModel setting = new ADConnectModel();
            ASDBRemoteObjectWrapper.GetADSetting(ref setting);

            // The ID is kept so that AdSetting writes back the same ActiveDirectoryID that was
            // loaded.
            _adID = setting.ActiveDirectoryID;

            if (setting.DirectroryServiceFlag == true)
            {
                DirectoryServiceTgl.IsChecked = true;
            }
            else
            {
                DirectoryServiceTgl.IsChecked = false;
            }
            LDAPAddressTxt.Text = setting.IPAddress;
            LDAPPorttext.Text = setting.Port.ToString();
            LDAPSchemaCmb.SelectedValue = setting.Schema;
            LDAPBaseTxt.Text = setting.BaseDN;
            LDAPBindingTxt.Text = setting.LogonUser;
            LDAPPasswordTxt.Password = setting.LogonPassword;

            // Snapshots the freshly loaded values as the baseline for change highlighting.
            KeepInitValue();
        }

        /// <summary>
        /// 設定値のComboBoxをリソースから読み込んで、画面に表示する
        /// </summary>
        private void SettingComboBoxResource()
        {
            System.Data.DataTable schemaTable;
            // One row, Text "ActiveDirectory" with Value 0. Because SelectedValuePath is "Value",
            // SelectedValue is an int, which AdSetting casts directly.
            schemaTable = new System.Data.DataTable("IntervalTimeTable");
            schemaTable.Columns.Add("Text", typeof(string));
            schemaTable.Columns.Add("Value", typeof(int));
            schemaTable.Rows.Add("ActiveDirectory", 0);

            LDAPSchemaCmb.ItemsSource = schemaTable.DefaultView;
            LDAPSchemaCmb.DisplayMemberPath = "Text";
            LDAPSchemaCmb.SelectedValuePath = "Value";
        }

        /// <summary>
        /// AD設定の画面入力値をチェックする
        /// </summary>
        private bool CheckInfoADSetting()
        {

            // The NG brush marks an invalid field, and the normal brush restores it. Both come
            // from application resources, and the Equals checks below compare against the same NG
            // lookup.
            Brush controlBrush;
            Brush controlNGBrush;
            controlBrush =
                ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
            controlNGBrush =
                ResourceAssistant.GetResources(
                    "ASMStatusNGControlBackgroundBrush") as Brush;

            bool bret = true;
            //IPAddressのチェック
            var CheckAddressData = new CheckAddress(LDAPAddressTxt.Text, 1, 255);
            string saveData = null;
            // When eliminateZero reports true, the text it returns in saveData replaces the box
            // content; this runs whether or not the toggle is on.
            if (CheckAddressData.eliminateZero(ref saveData) == true)
            {
                LDAPAddressTxt.Text = saveData;
            }

            // Each field follows the same pattern: it is flagged only when the toggle is on and
            // its check fails; otherwise a previously flagged field is reset. Every check runs
            // without short-circuiting, so all invalid fields are highlighted at once.
            if (DirectoryServiceTgl.IsChecked == true && CheckAddressData.CheckInputData() == false)
            {
                bret = false;
                LDAPAddressTxt.Background = controlNGBrush;
            }
            else if (LDAPAddressTxt.Background.Equals(controlNGBrush))
            {
                LDAPAddressTxt.Background = controlBrush;
            }

            //LDAPportのチェック 
            var LDAPportData = new CheckEquipmentHttpPortNo(LDAPPorttext.Text, 1, 5);
            if (DirectoryServiceTgl.IsChecked == true && LDAPportData.CheckInputData() == false)
            {
                bret = false;
                LDAPPorttext.Background = controlNGBrush;
            }
            else if (LDAPPorttext.Background.Equals(controlNGBrush))
            {
                LDAPPorttext.Background = controlBrush;
            }

            //Passwordのチェック
            var passwordData = new CheckLDAP(LDAPPasswordTxt.Password, 1, 255);
            if (DirectoryServiceTgl.IsChecked == true && passwordData.CheckInputData() == false)
            {
                bret = false;
                LDAPPasswordTxt.Background = controlNGBrush;
            }
            else if (LDAPPasswordTxt.Background.Equals(controlNGBrush))
            {
                LDAPPasswordTxt.Background = controlBrush;
            }

            //Baseのチェック
            var baseData = new CheckInputStringLength(LDAPBaseTxt.Text, 1, 255);
            if (DirectoryServiceTgl.IsChecked == true && baseData.CheckInputData() == false)
            {
                bret = false;
                LDAPBaseTxt.Background = controlNGBrush;
            }
            else if (LDAPBaseTxt.Background.Equals(controlNGBrush))
            {
                LDAPBaseTxt.Background = controlBrush;
            }

            //Bindingのチェック
            var bindingData = new CheckInputStringLength(LDAPBindingTxt.Text, 1, 255);
            if (DirectoryServiceTgl.IsChecked == true && bindingData.CheckInputData() == false)
            {
                bret = false;
                LDAPBindingTxt.Background = controlNGBrush;
            }
            else if (LDAPBindingTxt.Background.Equals(controlNGBrush))
            {
                LDAPBindingTxt.Background = controlBrush;
            }
            // True when no check failed, and therefore always true while the toggle is off.
            return bret;
        }

        /// <summary>
        /// AD設定
        /// </summary>
        private ADConnectModel AdSetting(ADConnectModel adSetting)
        {
            // Fills the caller's model in place and also returns it; SaveBtn_Click uses the
            // mutated object and ignores the return value.
            adSetting.ActiveDirectoryID = _adID;
            // IsChecked is a nullable bool; null is stored as false.
            adSetting.DirectroryServiceFlag = DirectoryServiceTgl.IsChecked == true ? true : false;
            adSetting.IPAddress = LDAPAddressTxt.Text;
            // Convert.ToInt32 parses the port text and throws a FormatException for text that is
            // not an integer.
            adSetting.Port = System.Convert.ToInt32(LDAPPorttext.Text);
            // The cast relies on SelectedValue being the int from the table's Value column.
            adSetting.Schema = (int)LDAPSchemaCmb.SelectedValue;
            adSetting.BaseDN = LDAPBaseTxt.Text;
            adSetting.LogonUser = LDAPBindingTxt.Text;
            adSetting.LogonPassword = LDAPPasswordTxt.Password;
            return adSetting;
        }

        /// <summary>
        /// 設定値が更新されているかどうかを取得する
        /// </summary>
        /// <returns>更新されていた場合はtrue/更新されていない場合はfalse</returns>
        public bool SettingUpdateCheck()
        {
            return bInitValue;
        }

        /// <summary>
        /// 設定値の更新されているかどうかの状態をクリアする
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            // Resets the flag and all label weights without touching the snapshot, so the next
            // CheckInitValue compares against the old baseline again.
            bInitValue = false;

            textbDirectoryServiceTgl.FontWeight = FontWeights.Normal;
            textbLDAPAddressTxt.FontWeight = FontWeights.Normal;
            textbLDAPPorttext.FontWeight = FontWeights.Normal;
            textbLDAPSchemaCmb.FontWeight = FontWeights.Normal;
            textbLDAPBaseTxt.FontWeight = FontWeights.Normal;
            textbLDAPBindingTxt.FontWeight = FontWeights.Normal;
            textbLDAPPasswordTxt.FontWeight = FontWeights.Normal;
        }

        /// <summary>
        /// 初期値の保持
        /// </summary>
        private void KeepInitValue()
        {
            // DirectoryServiceTgl.IsChecked is a nullable bool but the field is a plain bool; null
            // counts as unchecked.
            DirectoryServiceTglIsChecked = DirectoryServiceTgl.IsChecked == true;
            LDAPAddressTxtText = LDAPAddressTxt.Text;
            LDAPPorttextText = LDAPPorttext.Text;
            LDAPSchemaCmbSelectedIndex = LDAPSchemaCmb.SelectedIndex;
            LDAPBaseTxtText = LDAPBaseTxt.Text;
            LDAPBindingTxtText = LDAPBindingTxt.Text;
            LDAPPasswordTxtText = LDAPPasswordTxt.Password;

            //初期値保持のためのメソッドで強調ではないのでInitValueはFalse
            bInitValue = false;

            // Right after snapshotting, every field matches, so this sets all labels to Normal and
            // still raises the SystemUpdateCheck notification.
            CheckInitValue();
        }

        /// <summary>
        /// 初期値との比較
        /// </summary>
        private void CheckInitValue()
        {
            // XAML初期化中は抜ける
            if (textbDirectoryServiceTgl == null || textbLDAPAddressTxt == null || textbLDAPPorttext == null || textbLDAPSchemaCmb == null || textbLDAPBaseTxt == null || textbLDAPBindingTxt == null || textbLDAPPasswordTxt == null)
            {
                // While InitializeComponent is still running, change handlers can fire before the
                // labels exist; in that case bInitValue is left as it was and no notification is
                // sent.
                return;
            }

            // The stored bool is compared with a nullable IsChecked, so a null toggle state (saved
            // as false) counts as changed and turns the label bold.
            textbDirectoryServiceTgl.FontWeight = (DirectoryServiceTglIsChecked == DirectoryServiceTgl.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            textbLDAPAddressTxt.FontWeight = (LDAPAddressTxtText == LDAPAddressTxt.Text) ? FontWeights.Normal : FontWeights.UltraBold;
            textbLDAPPorttext.FontWeight = (LDAPPorttextText == LDAPPorttext.Text) ? FontWeights.Normal : FontWeights.UltraBold;
            // The schema is compared by SelectedIndex, not by SelectedValue.
            textbLDAPSchemaCmb.FontWeight = (LDAPSchemaCmbSelectedIndex == LDAPSchemaCmb.SelectedIndex) ? FontWeights.Normal : FontWeights.UltraBold;
            textbLDAPBaseTxt.FontWeight = (LDAPBaseTxtText == LDAPBaseTxt.Text) ? FontWeights.Normal : FontWeights.UltraBold;
            textbLDAPBindingTxt.FontWeight = (LDAPBindingTxtText == LDAPBindingTxt.Text) ? FontWeights.Normal : FontWeights.UltraBold;
            textbLDAPPasswordTxt.FontWeight = (LDAPPasswordTxtText == LDAPPasswordTxt.Password) ? FontWeights.Normal : FontWeights.UltraBold;

            // Example: if only the port text changes, only its label turns UltraBold and
            // bInitValue becomes true; typing the original text back restores Normal and false.
            if (textbDirectoryServiceTgl.FontWeight == FontWeights.UltraBold ||
                textbLDAPAddressTxt.FontWeight == FontWeights.UltraBold ||
                textbLDAPPorttext.FontWeight == FontWeights.UltraBold ||
                textbLDAPSchemaCmb.FontWeight == FontWeights.UltraBold ||
                textbLDAPBaseTxt.FontWeight == FontWeights.UltraBold ||
                textbLDAPBindingTxt.FontWeight == FontWeights.UltraBold ||
                textbLDAPPasswordTxt.FontWeight == FontWeights.UltraBold
                )
            {
                bInitValue = true;
            }
            else
            {
                bInitValue = false;
            }

            // The notification is raised on every comparison, whether or not anything changed.
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }


        /// <summary>
        /// 入力値の変更時に走る処理
        /// 初期値の保持のため変更があるたび比較
        /// </summary>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            // This overload has a routed-event signature so it can serve as an input-change
            // handler; it ignores sender and e and reruns the comparison.
            CheckInitValue();
        }

    }
}
