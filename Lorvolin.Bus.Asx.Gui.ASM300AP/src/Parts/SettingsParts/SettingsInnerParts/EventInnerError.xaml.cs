/*
 * Shows and saves the error event settings: whether the trouble display radio button is checked,
 * and which sound duration option is selected. The constructor binds a DataTable of sound duration
 * choices to the combo box. It then reads the stored error settings through
 * ASDBRemoteObjectWrapper and copies them into the controls, and disables the save button for
 * users whose AdminFlag equals OperationAuthority. Saving holds the shared database semaphore of
 * NotifySettingsAssistant and checks the permission again. It then writes a new ErrorSettingModel
 * built from the controls, raises an Event settings-changed notification, sets
 * MasterWindow._dbUnsyncFlg and shows a saved-and-restart message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary><br />
    /// 説　　明：イベント設定画面（エラー画像表示ON/OFF、音源設定）コード
    /// </summary>
    public partial class EventInnerError : Grid, IDisposable
    {
        #region Initial Settings

        #region Const values

        /// <summary>表示名</summary>
        private const string DISPLAY_NAME = "Text";
        /// <summary>値</summary>
        private const string VALUE_NAME = "Value";

        /// <summary>エラー音声時間テーブル名</summary>
        private const string TABLE_NAME_AUDIO_TYPE = "AudioTypeTable";

        /// <summary>エラー音声時間_なし（無音OFF）</summary>
        private const int ITEM_AUDIO_TYPE_0 = 0;
        /// <summary>エラー音声時間_短め（約２秒）</summary>
        private const int ITEM_AUDIO_TYPE_1 = 1;
        /// <summary>エラー音声時間_長め（約３秒）</summary>
        private const int ITEM_AUDIO_TYPE_2 = 2;
        #endregion // Const values

        #region Fields

        /// <summary>エラーデフォルト表示ON/OFF格納用</summary>
        private ErrorSettingModel _errorInfo = new ErrorSettingModel();
        /// <summary>エラー音声時間格納用</summary>
        private DataTable _audioTimeItems = new DataTable();
        #endregion // Fields

        #region Constructor

        /// <summary>コンストラクター</summary>
        public EventInnerError()
        {
            // InitializeComponent has to run first, because InitializeSetting reads and sets the
            // named controls cmbAudio and rdoError that it creates from the XAML.
            this.InitializeComponent();

            // 初期起動処理
            this.InitializeSetting();
            
            //権限の判別
            UserDataModel userInfo = null;
            // The logged-on user's record is looked up by its UserSeq and returned through the ref
            // argument into userInfo, which starts as null.
            ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if (userInfo.AdminFlag == (int)LoginAuthority.OperationAuthority)
            {
                // Only the button is disabled here; the click handler repeats the same permission
                // check before it writes anything.
                btnSet.IsEnabled = false;
            }
        }

        #endregion Constructor

        #endregion

        /// <summary>保存ボタンクリック時の処理</summary>
        /// <param name="sender">基となったイベントを生成したオブジェクト</param>
        /// <param name="e">イベント データ。</param>
        private async void btnSet_Click(object sender, RoutedEventArgs e)
        {
            // データベースアクセスセマフォを取得する
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            // The try starts only after WaitAsync has completed, so the finally block releases
            // only a slot this call really holds, including on the early return.
            try
            {
                //権限の判別
                UserDataModel userInfo = null;
                // The permission is read again at click time instead of relying on the state seen
                // when the panel was constructed.
                ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                if (userInfo.AdminFlag == (int)LoginAuthority.OperationAuthority)
                {
                    System.Windows.MessageBox.Show(Gui.ASM300AP.Properties.Resources.COMMON_0008,
                        Gui.ASM300AP.Properties.Resources.COMMON_0006,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information,
                        MessageBoxResult.OK,
                        MessageBoxOptions.None);

                    // Returning here skips the database update, the notification and the unsync
                    // flag, while the finally block still releases the semaphore.
                    return;
                }

                // データベースに直接エラー設定を反映
                ASDBRemoteObjectWrapper.UpdateErrorInfo(SetEventErrorInfo());

                // イベント設定の更新イベント通知
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Event);


                //実行を必要とする設定フラグを立てておく
                MasterWindow._dbUnsyncFlg = true;

                // 設定画面ウィンドウ取得
                Window parentWindow = Window.GetWindow(this);

                // 設定終了メッセージボックスを設定
                var messageBox = new ASMMessageBox(
                    SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,          // 設定終了メッセージ
                    SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,         // タイトル
                    MessageBoxButton.OK,                                            // ボタン
                    MessageBoxImage.Information,                                    // アイコン
                    MessageBoxResult.OK,                                         // 既定の結果
                    parentWindow,                                                // 親ウィンドウ
                    false                                                           // OKフラグ
                    );
                // メッセージ表示
                messageBox.ShowDialog();
            }
            finally
            {
                // データベースアクセスセマフォを解放する
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #region Methods

        #region 初期処理

        /// <summary>初期処理設定</summary>
        private void InitializeSetting()
        {
            // 音声ボタン時間取得
            _audioTimeItems = GetAudioTime();

            // 音声ボタン時間設定
            cmbAudio.ItemsSource = _audioTimeItems.DefaultView;
            // These paths name the columns that GetAudioTime creates, so the combo box shows the
            // Text column and SelectedValue reads and sets the Int32 Value column.
            cmbAudio.DisplayMemberPath = DISPLAY_NAME;          //表示名
            cmbAudio.SelectedValuePath = VALUE_NAME;              //値

            // エラーデフォルト設定取得
            ASDBRemoteObjectWrapper.GetErrorInfoSetting(ref _errorInfo);

            // エラーデフォルト表示ON/OFF設定
            DispEventErrorInfo();
        }

        /// <summary>
        /// 音声ボタン時間取得
        /// </summary>
        /// <returns>音声ボタン時間DataTable</returns>
        private DataTable GetAudioTime()
        {
            // A new table is built on each call, with rows in the order 0, 1 and, only on the
            // ASM300 lineup, 2.
            DataTable dt = new DataTable(TABLE_NAME_AUDIO_TYPE);
            dt.Columns.Add(DISPLAY_NAME, typeof(System.String));
            // The column is typed Int32 so that SetEventErrorInfo can unbox SelectedValue with an
            // (int) cast.
            dt.Columns.Add(VALUE_NAME, typeof(System.Int32));
            // なし（無音OFF）
            dt.Rows.Add(SettingMessageResource.EVT_CTL_AUDIO_TYPE_0, ITEM_AUDIO_TYPE_0);
            // 短め（約２秒）
            dt.Rows.Add(SettingMessageResource.EVT_CTL_AUDIO_TYPE_1, ITEM_AUDIO_TYPE_1);
            // 長め要素はASM300のみ
            if (ConstantManager.Lineup == ConstantManager.LineupType.ASM300)
            {
                // 長め（約３秒）
                dt.Rows.Add(SettingMessageResource.EVT_CTL_AUDIO_TYPE_2, ITEM_AUDIO_TYPE_2);
            }

            // Example: on any other lineup the table holds only values 0 and 1, so a stored
            // TroubleSoundOutStatus of 2 matches no row when DispEventErrorInfo sets
            // SelectedValue.
            return dt;
        }

        /// <summary>フェイスエラーデフォルトボタン、音声ボタン時間設定</summary>
        private void DispEventErrorInfo()
        {
            //フェイスエラーデフォルトボタン設定
            if (_errorInfo.TroubleDispFlag)
            {
                // The nullable IsChecked is always set to an explicit true or false, never left
                // indeterminate.
                rdoError.IsChecked = true;
            }
            else
            {
                rdoError.IsChecked = false;
            }

            // 音声ボタン時間設定
            cmbAudio.SelectedValue = _errorInfo.TroubleSoundOutStatus;
        }

        #endregion 初期処理

        #region Set

        /// <summary>エラーデフォルトボタン、音声ボタン時間取得</summary>
        /// <returns>エラーデフォルトモデル</returns>
        private ErrorSettingModel SetEventErrorInfo()
        {
            // A fresh model is filled instead of changing _errorInfo; it copies ManagementSeq and
            // the two edited values, and any other property keeps its constructor default.
            ErrorSettingModel errorSettingModel = new ErrorSettingModel();

            //管理連番
            errorSettingModel.ManagementSeq = _errorInfo.ManagementSeq;

            //フェイスエラーデフォルト
            if (rdoError.IsChecked == true)
            {
                // The comparison with true makes an unchecked or indeterminate (null) radio button
                // count as false.
                errorSettingModel.TroubleDispFlag = true;
            }
            else
            {
                errorSettingModel.TroubleDispFlag = false;
            }

            // 音声ボタン時間
            errorSettingModel.TroubleSoundOutStatus = cmbAudio.SelectedValue != null
                ? (int)cmbAudio.SelectedValue
                : _errorInfo.TroubleSoundOutStatus;

            // When no combo row is selected, SelectedValue is null and the value loaded at
            // start-up is written back unchanged, so the stored setting is kept.
            return errorSettingModel;
        }
        #endregion Set

        #region Dispose

        /// <summary>リソース解放処理</summary>
        /// <param name="disposing">マネージリソースを解放する場合はtrue</param>
        protected virtual void Dispose(bool disposing)
        {
            // A call with disposing false releases nothing, and setting the field to null makes
            // any later Dispose call skip this block.
            if (disposing && _audioTimeItems != null)
            {
                _audioTimeItems.Dispose();
                _audioTimeItems = null;
            }
        }

        /// <summary>リソース解放</summary>
        public void Dispose()
        {
            // The public Dispose passes true, so the DataTable bound to the combo box is disposed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Dispose
        #endregion Methods
    }
}
