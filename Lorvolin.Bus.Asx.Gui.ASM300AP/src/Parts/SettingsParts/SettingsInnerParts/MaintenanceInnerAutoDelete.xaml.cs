/*
 * Lets the user view and change the automatic deletion settings for the operation log: whether the
 * log is deleted automatically and how many days it is kept. On construction, a fixed four-row
 * table of retention choices is bound to the combo box. The current setting is then fetched
 * through ASDBRemoteObjectWrapper and shown, and the set button is disabled for non-admin users.
 * Clicking set checks admin rights again, builds a new model from the controls and sends it back.
 * That happens while holding the shared database semaphore, and the click then flags the main
 * window as unsynchronised.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// MaintenanceInnerAutoDelete.xaml
    /// </summary>
    public partial class MaintenanceInnerAutoDelete : UserControl, IDisposable
    {
        #region "定数宣言"
        /// <summary>
        /// Serve both as the column names of the retention table and as the combo box's display and
        /// value binding paths, so the two must stay equal.
        /// </summary>
        private const string DISPLAY_NAME = "Text";
        private const string VALUE_NAME = "Value";

        private const string TABLE_NAME_SAVE_DAYS = "SaveDaysTable";

        /// <summary>
        /// The LogSaveDays values the combo box can select; any other stored value is replaced on
        /// display.
        /// </summary>
        private const int ITEM_TYPE_SAVE_DAY_31    = 31;
        private const int ITEM_TYPE_SAVE_DAY_92    = 92;
        private const int ITEM_TYPE_SAVE_DAY_184   = 184;
        private const int ITEM_TYPE_SAVE_DAY_366   = 366;
        #endregion

        #region "プライベート変数"
        /// <summary>
        /// 自動削除設定情報
        /// </summary>
        private AutoDeleteSettingModel _autoDeleteInfo = new AutoDeleteSettingModel();

        /// <summary>
        /// 保存ログ
        /// </summary>
        private DataTable _saveDaysItems = new DataTable();
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MaintenanceInnerAutoDelete()
        {
            InitializeComponent();
            this.InitializeSetting();
            UserDataModel user = null;
            // Rights are read once here only to set the button state; the click handler reads them
            // again before saving.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
            if (user.AdminFlag == 0)
            {
                this.btnSet.IsEnabled = false;
            }
        }
        #endregion


        #region "クリックイベント"
        /// <summary>
        /// [設定]ボタンのクリックイベント
        /// </summary>
        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // Waits on the database semaphore that NotifySettingsAssistant shares, so this update
            // does not overlap other database access guarded by it.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                UserDataModel user = null;
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
                // Rights may have changed since construction, so a non-admin who reaches this
                // point gets a message and nothing is saved.
                if (user.AdminFlag == 0)
                {
                    _ = MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }
                // 自動削除情報更新
                ASDBRemoteObjectWrapper.UpdateAutoDeleteInfo(this.SetMaintenanceDeleteInfo());
                // Marks the main window's data as out of step with the database after the write.
                MasterWindow._dbUnsyncFlg = true;
                // メッセージボックス表示
                var owner = Window.GetWindow(this);
                var messageBox = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART, SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, owner, false);
                messageBox.ShowDialog();
            }
            finally
            {
                // Runs on the early non-admin return as well, so the semaphore is always released
                // once per wait.
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }
        #endregion

        #region "設定初期化処理"
        /// <summary>
        /// 設定初期化
        /// </summary>
        private void InitializeSetting()
        {
            // 保存ログリストアイテム取得
            this._saveDaysItems = this.GetSaveDays();
            // The binding and paths must be set before DispMaintenanceDeleteInfo runs, because
            // selecting by SelectedValue looks up the Value column of these rows.
            cboSavingTermOpeLog.ItemsSource = this._saveDaysItems.DefaultView;
            ////表示する値のプロパティ名
            cboSavingTermOpeLog.DisplayMemberPath = DISPLAY_NAME;
            ////SelectedValueプロパティに設定する値のプロパティ名
            cboSavingTermOpeLog.SelectedValuePath = VALUE_NAME;
            // 自動削除
            // 自動削除情報取得
            this.GetMaintenanceDeleteInfo();

            // 自動削除情報表示
            this.DispMaintenanceDeleteInfo();
        }

        /// <summary>
        /// [保存日数] の情報設定
        /// </summary>
        private DataTable GetSaveDays()
        {
            // Builds a Text string column and a Value int column with one row per retention
            // choice, in ascending order of days.
            var dataTable = new DataTable(TABLE_NAME_SAVE_DAYS);

            dataTable.Columns.Add(DISPLAY_NAME, typeof(string));
            dataTable.Columns.Add(VALUE_NAME, typeof(int));

            dataTable.Rows.Add(SettingMessageResource.MNT_CTL_LOG_SAVE_DAYS_31, ITEM_TYPE_SAVE_DAY_31);
            dataTable.Rows.Add(SettingMessageResource.MNT_CTL_LOG_SAVE_DAYS_92, ITEM_TYPE_SAVE_DAY_92);
            dataTable.Rows.Add(SettingMessageResource.MNT_CTL_LOG_SAVE_DAYS_184, ITEM_TYPE_SAVE_DAY_184);
            dataTable.Rows.Add(SettingMessageResource.MNT_CTL_LOG_SAVE_DAYS_366, ITEM_TYPE_SAVE_DAY_366);

            return dataTable;
        }

        /// <summary>
        /// 情報取得
        /// </summary>
        private void GetMaintenanceDeleteInfo()
        {
            // Fills _autoDeleteInfo by ref, replacing the default instance; its ManagementSeq is
            // reused when saving.
            ASDBRemoteObjectWrapper.GetAutoDeleteInfo(ref this._autoDeleteInfo);
        }
        #endregion

        #region "画面表示処理"
        /// <summary>
        /// 画面情報表示
        /// </summary>
        private void DispMaintenanceDeleteInfo()
        {
            this.rdoDeleteOpeLog.IsChecked = this._autoDeleteInfo.LogAutoDelFlag ? true : false;

            // Only the four offered values are selected as stored. For example, a stored 60
            // matches no case, so an error is logged and 92 is selected instead.
            switch (this._autoDeleteInfo.LogSaveDays)
            {
                case ITEM_TYPE_SAVE_DAY_31:
                case ITEM_TYPE_SAVE_DAY_92:
                case ITEM_TYPE_SAVE_DAY_184:
                case ITEM_TYPE_SAVE_DAY_366:
                    cboSavingTermOpeLog.SelectedValue = this._autoDeleteInfo.LogSaveDays;
                    break;
                default:
                    APLog.Print("TRACE", APLog.LogLevel.Error, "MaintenanceInnerAutoDelete.DispMaintenanceDeleteInfo()");
                    cboSavingTermOpeLog.SelectedValue = ITEM_TYPE_SAVE_DAY_92;
                    break;
            }
        }

        /// <summary>
        /// 自動削除情報作成
        /// </summary>
        /// <returns>自動削除情報</returns>
        private AutoDeleteSettingModel SetMaintenanceDeleteInfo()
        {
            // A fresh model is sent rather than the loaded one, carrying over only the loaded
            // ManagementSeq plus the two values read from the controls.
            var autoDeleteInfo = new AutoDeleteSettingModel();

            autoDeleteInfo.ManagementSeq = this._autoDeleteInfo.ManagementSeq;
            // IsChecked is a nullable bool, so comparing with true maps both null and false to
            // false.
            autoDeleteInfo.LogAutoDelFlag = this.rdoDeleteOpeLog.IsChecked == true ? true : false;
            // SelectedValue holds an int from the Value column, and the display step always sets
            // it to one of the four rows.
            autoDeleteInfo.LogSaveDays = (int)cboSavingTermOpeLog.SelectedValue;
            return autoDeleteInfo;
        }
        #endregion

        #region "IDisposable member"
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the field to null after disposal makes a second Dispose call skip the
                // table.
                if (this._saveDaysItems != null)
                {
                    this._saveDaysItems.Dispose();
                    this._saveDaysItems = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
