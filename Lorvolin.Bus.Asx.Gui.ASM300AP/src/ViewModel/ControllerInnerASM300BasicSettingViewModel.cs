/*
 * Backs the controller basic settings screen: connection mode, IP address and connection key,
 * loaded from the database when constructed and written back by the save command. Save validates
 * both text fields, sets each field's background to the normal or the error brush, and only then
 * stores the settings, raises a controller-settings-changed notification and shows a saved
 * message. Failed validation shows a warning instead. Save holds a shared semaphore while it runs.
 * The command is enabled only when the logged-on user's record, fetched on each CanExecute query,
 * has a non-zero AdminFlag.
 */
using System.Text.RegularExpressions;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.WPFUtilities.Commands;
using Lorvolin.Bus.Asx.FW.WPFUtilities.MVVM;
using Lorvolin.Bus.Asx.FW.WPFUtilities.Services;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// コントローラ基本設定ViewModel
    /// </summary>
    public class ControllerInnerASM300BasicSettingViewModel : BindableBase
    {
        /// <summary>
        /// Standard:新形式　Compatible:従来形式
        /// </summary>
        public enum ConnectionModeType
        {
            /// <summary>
            /// Save casts these values to the integer stored in ControllerBasicSettingModel. On
            /// load, only 0 maps back to Standard and any other number maps to Compatible.
            /// </summary>
            Standard = 0,
            Compatible = 1,
        }


        // ＩＰアドレス
        private string _ipAddress = "";
        // 接続モード
        private ConnectionModeType _connectionMode = ConnectionModeType.Standard;
        // 接続キー
        private string _connectionKey = "";

        /// <summary>
        /// These brushes are resolved once for the type. The `as Brush` cast gives null if the
        /// resource is missing or is not a Brush.
        /// </summary>
        private static Brush ASM_CONTROL_BACKGRAUND = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
        private static Brush ASM_CONTROL_BACKGRAUND_ERROR = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;

        /// <summary>
        /// Both fields start with the normal background.
        /// </summary>
        private Brush _ipAddressBackground = ASM_CONTROL_BACKGRAUND;
        private Brush _connectionKeyBackground = ASM_CONTROL_BACKGRAUND;

        /// <summary>
        /// IDialogService
        /// </summary>
        private IDialogService _dialogService;

        /// <summary>
        /// 接続モード
        /// </summary>
        public ConnectionModeType ConnectionMode
        {
            get => _connectionMode;
            set
            {
                // These setters notify only on an actual change, so loading values equal to the
                // current ones raises nothing.
                if (_connectionMode != value)
                {
                    _connectionMode = value;
                    this.RaisePropertyChanged("ConnectionMode");
                }
            }
        }

        /// <summary>
        /// ＩＰアドレス
        /// </summary>
        public string IPAddress
        {
            get => _ipAddress;
            set
            {
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    this.RaisePropertyChanged("IPAddress");
                }
            }
        }
        /// <summary>
        /// ＩＰアドレス
        /// </summary>
        public Brush IPAddressBackGround
        {
            get => _ipAddressBackground;
            set
            {
                if (_ipAddressBackground != value)
                {
                    _ipAddressBackground = value;
                    this.RaisePropertyChanged("IPAddressBackGround");
                }
            }
        }

        /// <summary>
        /// 接続キー
        /// </summary>
        public string ConnectionKey
        {
            get => _connectionKey;
            set
            {
                if (_connectionKey != value)
                {
                    _connectionKey = value;
                    this.RaisePropertyChanged("ConnectionKey");
                }
            }
        }
        /// <summary>
        /// 接続キー
        /// </summary>
        public Brush ConnectionKeyBackGround
        {
            get => _connectionKeyBackground;
            set
            {
                if (_connectionKeyBackground != value)
                {
                    _connectionKeyBackground = value;
                    this.RaisePropertyChanged("ConnectionKeyBackGround");
                }
            }
        }
        /// <summary>
        /// 保存ボタンのＤｅｌｅｇａｔｅＣｏｍｍａｎｄ
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dialogService">IDialogService</param>
        public ControllerInnerASM300BasicSettingViewModel(IDialogService dialogService)
        {
            // SaveCommand must exist before RaiseCanExecuteChanged is called on it, so
            // MakeCommands comes first. The database load runs last.
            this._dialogService = dialogService;

            // コマンドの作成
            MakeCommands();

            // ボタンの更新
            this.SaveCommand.RaiseCanExecuteChanged();
            //　データベースから値を取得する
            SetDataBaseControllerBasicSetting();
        }

        /// <summary>
        /// 保存ボタンのイベント
        /// </summary>
        public async void Save()
        {
            // Waiting on the shared semaphore keeps this save from overlapping other code that
            // uses the same semaphore. Because the method is async void, the command cannot await
            // it, and an exception escapes to the UI dispatcher instead of returning to the
            // caller.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            // The finally block releases the semaphore on every path, including failed validation
            // and exceptions from the database call or the dialog.
            try
            {

                // 保存データチェック     
                if (CheckSaveParameter() == true)
                    {
                    // 保存情報を作成
                    var controllerBasicSetting = new ControllerBasicSettingModel
                    {
                        ConnectionMode = (int)ConnectionMode,
                        IPAddress = IPAddress,
                        ConnectionKey = ConnectionKey
                    };
                    //コントローラー基本設定を保存する
                    ASDBRemoteObjectWrapper.SetControllerBasicSetting(controllerBasicSetting);
                    // The change notification is raised after storing, so listeners that reload
                    // read the new values.
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Controller);

                    var dialog = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART, SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, System.Windows.Application.Current.MainWindow);
                    dialog.ShowDialog();
                    // ShowDialog blocks, so this flag is set only after the user closes the
                    // message.
                    MasterWindow._dbUnsyncFlg = true;
                }
                else
                {
                    // If no dialog service was supplied, failed validation shows no message, only
                    // the error backgrounds.
                    _dialogService?.ShowMessage(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE_0001, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                }
            }

            finally
            {
                //リリース
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 保存ボタンの表示条件
        /// </summary>
        /// <returns></returns>
        public bool CanExecuteSave()
        {
            // This runs the user lookup on every CanExecute query. AdminFlag 0 disables saving,
            // and any other value enables it.
            bool ret = true;
            UserDataModel userData = null;
            // 管理者アカウントでログオンしている場合のみ
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);
            if (userData.AdminFlag == 0)
            {
                ret = false;
            }
            return ret;
        }

        private void MakeCommands()
        {
            // The command calls Save when executed and asks CanExecuteSave whether it is enabled.
            this.SaveCommand = new DelegateCommand(Save, CanExecuteSave);
        }



        /// <summary>
        /// データベースからコントローラ基本設定を取得する
        /// </summary>
        private void SetDataBaseControllerBasicSetting()
        {
            // A model is created before the call because it is passed by ref, and the wrapper
            // fills it or may replace it.
            ControllerBasicSettingModel controllerBasicSettingData = new ControllerBasicSettingModel();

            ASDBRemoteObjectWrapper.GetControllerBasicSetting(ref controllerBasicSettingData);
            SetContorllerBasicSetting(controllerBasicSettingData);
        }

        /// <summary>
        /// コントローラ基本設定のセット
        /// </summary>
        /// <param name="controllerBasicSettingData"></param>
        private void SetContorllerBasicSetting(ControllerBasicSettingModel controllerBasicSettingData)
        {
            // A null model leaves the defaults in place: Standard mode and empty strings.
            if (controllerBasicSettingData != null)
            {
                // Null or empty strings from the database are normalised to "", so the text fields
                // never hold null after a load.
                ConnectionMode = controllerBasicSettingData.ConnectionMode == 0 ? ConnectionModeType.Standard : ConnectionModeType.Compatible;
                IPAddress = string.IsNullOrEmpty(controllerBasicSettingData.IPAddress) ? "" : controllerBasicSettingData.IPAddress;
                ConnectionKey = string.IsNullOrEmpty(controllerBasicSettingData.ConnectionKey) ? "" : controllerBasicSettingData.ConnectionKey;
            }
        }
        /// <summary>
        /// 保存パラメータのチェックを行う
        /// </summary>
        /// <returns>チェック結果(true or false)</returns>
        private bool CheckSaveParameter()
        {
            // blRet starts true and either check can clear it. Both checks always run, so both
            // backgrounds are refreshed in a single pass.
            bool blRet = true;

            // IPアドレスの入力チェック
            if ((ConnectionMode == ConnectionModeType.Standard) || !string.IsNullOrEmpty(IPAddress))
            {
                // In Standard mode the IP address is always checked. In Compatible mode it is
                // checked only when non-empty, so an empty address passes with the normal
                // background.
                string strvalue = IPAddress;
                CheckProxyAddress checkAddress = new CheckProxyAddress(strvalue, 1, 15);
                if (checkAddress.CheckInputData())
                {
                    // eliminateZero may rewrite strvalue. When it succeeds, the resulting text is
                    // written back to IPAddress, which notifies the view.
                    if (checkAddress.eliminateZero(ref strvalue))
                    {
                        IPAddress = strvalue;
                        IPAddressBackGround = ASM_CONTROL_BACKGRAUND;
                    }
                    else
                    {
                        IPAddressBackGround = ASM_CONTROL_BACKGRAUND_ERROR;
                        blRet = false;
                    }
                }
                else
                {
                    IPAddressBackGround = ASM_CONTROL_BACKGRAUND_ERROR;
                    blRet = false;
                }
            }
            else
            {
                IPAddressBackGround = ASM_CONTROL_BACKGRAUND;
            }
            // 接続キーの入力チェック
            if ((ConnectionMode == ConnectionModeType.Standard) || !string.IsNullOrEmpty(ConnectionKey))
            {
                //数値以外が含まれる場合はエラー
                var regex = new Regex("[^0-9]");
                // The key is valid only when it is exactly 8 characters and all of them are digits
                // 0-9: "01234567" passes, while "1234567" (too short) and "1234-567" (non-digit)
                // fail.
                if (!(regex.IsMatch(ConnectionKey)) && (ConnectionKey.Length == 8))
                {
                    ConnectionKeyBackGround = ASM_CONTROL_BACKGRAUND;
                }
                else
                {
                    ConnectionKeyBackGround = ASM_CONTROL_BACKGRAUND_ERROR;
                    blRet = false;
                }
            }
            else
            {
                // In Compatible mode an empty key skips the check and passes.
                ConnectionKeyBackGround = ASM_CONTROL_BACKGRAUND;
            }
            return blRet;
        }
    }
}
