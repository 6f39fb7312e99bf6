/*
 * A WPF view model for the external connection settings screen: it loads the stored settings into
 * bindable properties, checks the user's edits, and writes them back. The constructor fills the
 * properties through their own setters while _startingFlg is true, so the confirmation dialogs and
 * certificate checks in the setters stay silent during loading. Afterwards, turning on external
 * connection or SSL checks for the .pfx file and its registry value, and runs
 * CertificateGeneration instead of accepting the change if either is missing. Save holds a shared
 * database semaphore while it validates with CheckSaveParameter, stores an
 * ExternalConnInfoSettingModel, and runs HttpServerServiceControl.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.FW.WPFUtilities.MVVM;
using Lorvolin.Bus.Asx.FW.WPFUtilities.Services;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.WPFUtilities.Commands;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// Holds the screen state and the two commands bound to it; every property setter raises
    /// PropertyChanged only when the value actually changes.
    /// </summary>
    public class ExternalConnectionInnerExternalConnectionSettingViewModel : BindableBase
    {
        /// <summary>
        /// 背景色
        /// </summary>
        static Brush ASM_CONTROL_BACKGRAUND = Assistants.ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;

        /// <summary>
        /// 背景色（エラー時）
        /// </summary>
        static Brush ASM_CONTROL_BACKGRAUND_ERROR = Assistants.ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;

        /// <summary>
        /// 証明書ツールのパス
        /// </summary>
        static string CERTIFICATETOOL_EXE_PATH = Path.Combine(ConstantManager.GetAssemblyPath(), @"CertificateTool\CertificateTool.exe");

        /// <summary>
        /// The HKLM subkey that CheckExternalConnRelatedCertificate opens to look for the
        /// PFXPASS_NAME value.
        /// </summary>
        private string PFXPASS_STORAGE_REGISTRY_KEY = RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300\CertificateTool", @"SOFTWARE\garsaVik\ASM300\CertificateTool");

        /// <summary>
        /// The certificate file path under the common application data folder;
        /// CheckExternalConnRelatedCertificate only tests whether this file exists.
        /// </summary>
        static string PFX_FILE_PATH = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            RegistryMove.FileMoveInstallPass(@"Lorvolin\ASM300\cert\ase333.pfx", @"garsaVik\ASM300\cert\ase333.pfx"));
        
        private const string PFXPASS_NAME = "Pfxpass";

        /// <summary>
        /// The SSL setter copies one of these two defaults into PortNumber each time SSL changes.
        /// </summary>
        const int SSL_OFF_PORT_NUMBER_DEFAULT= 80;

        const int SSL_ON_PORT_NUMBER_DEFAULT = 443;

        private IDialogService _dialogService;

        private bool _externalConnection;
        /// <summary>
        /// A change made by the user to true, while SSL is on and the certificate check fails,
        /// shows a warning and runs CertificateGeneration, then returns without storing the value,
        /// so the user has to toggle again after the tool finishes. If _dialogService is null, the
        /// warning is skipped but the tool still runs.
        /// </summary>
        public bool ExternalConnection
        {
            get { return _externalConnection; }
            set
            {
                if (_externalConnection != value)
                {
                    if (_startingFlg == false)
                    {
                        if (value && _ssl && !CheckExternalConnRelatedCertificate())
                        {
                            _dialogService?.ShowMessage(
                                SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0001,
                                SettingResource.EXTERNAL_SETTING_PART_0002,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning,
                                MessageBoxResult.OK,
                                MessageBoxOptions.None);
                            CertificateGeneration();
                            return;
                        }
                    }

                    _externalConnection = value;

                    RaisePropertyChanged("ExternalConnection");
                    // CanExecuteCertificateGeneration depends on this property, so the command is
                    // told to re-query it.
                    CertificateGenerationCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private bool _ssl = true;
        /// <summary>
        /// A change to false made by the user needs a Yes to the confirmation. Because of the ?.
        /// call, a null _dialogService yields null rather than Yes, which also cancels the change.
        /// </summary>
        public bool SSL
        {
            get { return _ssl; }
            set
            {
                if (_ssl != value)
                {
                    if (_startingFlg == false)
                    {
                        if (value == false)
                        {
                            if (_dialogService?.ShowMessage(
                                SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0002,
                                SettingResource.EXTERNAL_SETTING_PART_0002,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Warning,
                                MessageBoxResult.Yes,
                                MessageBoxOptions.None) != MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }
                    }
                    // A change to true is blocked in the same way as in ExternalConnection when
                    // external connection is already on and no certificate is found.
                    if (_startingFlg == false)
                    {
                        if (value && _externalConnection && !CheckExternalConnRelatedCertificate())
                        {
                            _dialogService?.ShowMessage(
                                SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0001,
                                SettingResource.EXTERNAL_SETTING_PART_0002,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning,
                                MessageBoxResult.OK,
                                MessageBoxOptions.None);
                            CertificateGeneration();
                            return;
                        }
                    }

                    _ssl = value;
                    RaisePropertyChanged("SSL");
                    CertificateGenerationCommand.RaiseCanExecuteChanged();

                    // Resets the port to 443 or 80 on every change, and this overwrites any port
                    // the user typed. SetExternalConnInfo sets SSL before PortNumber so that the
                    // stored port wins. For example, with stored Ssl 0 and Port 8080, PortNumber
                    // first becomes "80" and then "8080".
                    if (_ssl)
                    {
                        PortNumber = SSL_ON_PORT_NUMBER_DEFAULT.ToString();
                    }
                    else
                    {
                        PortNumber = SSL_OFF_PORT_NUMBER_DEFAULT.ToString();
                    }

                }
            }
        }


        /// <summary>
        /// Starts as "443" to match the initial _ssl value of true.
        /// </summary>
        private string _portNumber = 443.ToString();
        public string PortNumber
        {
            get { return _portNumber; }
            set
            {
                if (_portNumber != value)
                {
                    _portNumber = value;
                    RaisePropertyChanged("PortNumber");
                }
            }
        }

        private Brush _portNumberBackGround = ASM_CONTROL_BACKGRAUND;
        public Brush PortNumberBackGround
        {
            get { return _portNumberBackGround; }
            set
            {
                if (_portNumberBackGround != value)
                {
                    _portNumberBackGround = value;
                    RaisePropertyChanged("PortNumberBackGround");
                }
            }
        }

        private bool _userAuthentication = true;
        /// <summary>
        /// Turning this off after loading needs a Yes answer. CheckSaveParameter reads this value
        /// to decide whether an empty user name or password is an error.
        /// </summary>
        public bool UserAuthentication
        {
            get { return _userAuthentication; }
            set
            {
                if (_userAuthentication != value)
                {
                    if (_startingFlg == false)
                    {
                        if (value == false)
                        {
                            if (_dialogService?.ShowMessage(
                                SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0003,
                                SettingResource.EXTERNAL_SETTING_PART_0002,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Warning,
                                MessageBoxResult.Yes,
                                MessageBoxOptions.None) != MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }
                    }
                    _userAuthentication = value;
                    RaisePropertyChanged("UserAuthentication");
                }
            }
        }

        private string _userName = "";
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName != value)
                {
                    _userName = value;
                    RaisePropertyChanged("UserName");
                }
            }
        }

        private Brush _userNameBackGround = ASM_CONTROL_BACKGRAUND;
        public Brush UserNameBackGround
        {
            get { return _userNameBackGround; }
            set
            {
                if (_userNameBackGround != value)
                {
                    _userNameBackGround = value;
                    RaisePropertyChanged("UserNameBackGround");
                }
            }
        }

        private string _password = "";
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        private Brush _passwordBackGround = ASM_CONTROL_BACKGRAUND;
        public Brush PasswordBackGround
        {
            get { return _passwordBackGround; }
            set
            {
                if (_passwordBackGround != value)
                {
                    _passwordBackGround = value;
                    RaisePropertyChanged("PasswordBackGround");
                }
            }
        }

        private string _checkPassword = "";
        public string CheckPassword
        {
            get { return _checkPassword; }
            set
            {
                if (_checkPassword != value)
                {
                    _checkPassword = value;
                    RaisePropertyChanged("CheckPassword");
                }
            }
        }

        private Brush _checkPasswordBackGround = ASM_CONTROL_BACKGRAUND;
        public Brush CheckPasswordBackGround
        {
            get { return _checkPasswordBackGround; }
            set
            {
                if (_checkPasswordBackGround != value)
                {
                    _checkPasswordBackGround = value;
                    RaisePropertyChanged("CheckPasswordBackGround");
                }
            }
        }

        /// <summary>
        /// Passed as-is to the model's Authentication field on save and read back the same way on
        /// load.
        /// </summary>
        private int _authenticationMethod = 1;
        public int AuthenticationMethod
        {
            get { return _authenticationMethod; }
            set
            {
                if (_authenticationMethod != value)
                {
                    _authenticationMethod = value;
                    RaisePropertyChanged("AuthenticationMethod");
                }
            }
        }

        /// <summary>
        /// クローズ許可フラグ
        /// </summary>
        private bool _closePermissionFlg = false;
        /// <summary>
        /// Unlike the other guarded properties, the confirmation is asked when this is turned on;
        /// turning it off is accepted without a prompt.
        /// </summary>
        public bool ClosePermissionFlg
        {
            get { return _closePermissionFlg; }
            set
            {
                if (_closePermissionFlg != value)
                {
                    if (_startingFlg == false)
                    {
                        if (value)
                        {
                            if (_dialogService?.ShowMessage(
                                SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0004,
                                SettingResource.EXTERNAL_SETTING_PART_0002,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Warning,
                                MessageBoxResult.Yes,
                                MessageBoxOptions.None) != MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }
                    }
                    _closePermissionFlg = value;
                    RaisePropertyChanged("ClosePermissionFlg");
                }
            }
        }

        public DelegateCommand CertificateGenerationCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }


        /// <summary>
        /// 初期化時のみ、UIに変更が走った際にダイアログを立たせないためのフラグ処理
        /// </summary>
        private bool _startingFlg = true;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ExternalConnectionInnerExternalConnectionSettingViewModel(IDialogService dialogService)
        {

            // The order matters: the commands must exist before SetDataBaseExternalConnInfo,
            // because the setters it triggers call
            // CertificateGenerationCommand.RaiseCanExecuteChanged. _startingFlg is cleared only
            // after loading, so the loaded values never open dialogs.
            this._dialogService = dialogService;
            MakeCommands();
            // This is the only place where Save's availability is re-queried, so CanExecuteSave is
            // evaluated against the logged-on user at construction.
            this.SaveCommand.RaiseCanExecuteChanged();
            SetDataBaseExternalConnInfo();
            _startingFlg = false;
        }
        #endregion

        #region Method

        /// <summary>
        /// 証明書生成処理
        /// </summary>
        public void CertificateGeneration()
        {
            // Failures while starting or waiting on the tool are logged and shown with the same
            // message used when the executable is missing.
            try
            {
                if (File.Exists(CERTIFICATETOOL_EXE_PATH))
                {
                    string culture = string.Empty;
                    // Passes only the listed culture codes through to the tool. Any other value,
                    // for example "zh", falls back to "en", giving the arguments "-t ASM300 -l
                    // en".
                    switch (Assistants.RegistryAssistant.Instance.Culture)
                    {
                        case "ja":
                        case "it":
                        case "fr":
                        case "de":
                        case "es":
                        case "ru":
                        case "en":
                        case "th":
                            culture = Assistants.RegistryAssistant.Instance.Culture;
                            break;
                        default:
                            culture = "en";
                            break;
                    }

                    string arg = string.Format("-t {0} -l {1}", "ASM300", culture);
                    using (Process proc = Process.Start(CERTIFICATETOOL_EXE_PATH, arg))
                    {
                        DeviceSettingAssistant.CertificateTool = proc; //外部から、Exitしたいので
                        // Blocks the caller until the tool exits. Only after that is the shared
                        // reference cleared and the operation log entry written, so no log entry
                        // is written if the tool fails to start.
                        proc.WaitForExit();
                        DeviceSettingAssistant.CertificateTool = null;
                        ASDBRemoteObjectWrapper.AddSystemErrorLog("OPE_LOG_CERTIFICARE_GENERATION", 0, 0, 0);
                    }
                }
                else
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "CertificateTool.exeが存在しない");
                    _dialogService?.ShowMessage(
                        SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0005,
                        SettingResource.EXTERNAL_SETTING_PART_0002,
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning,
                        MessageBoxResult.OK,
                        MessageBoxOptions.None);
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, ex.Message);
                _dialogService?.ShowMessage(
                        SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0005,
                        SettingResource.EXTERNAL_SETTING_PART_0002,
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning,
                        MessageBoxResult.OK,
                        MessageBoxOptions.None);
            }
        }

        /// <summary>
        /// 保存処理実行
        /// </summary>
        public async void Save()
        {
            // Waits on a semaphore shared through NotifySettingsAssistant, so this save does not
            // overlap other users of that semaphore. The finally block releases it on every path,
            // including exceptions.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            try
            {
                // Validation runs before anything is written; on failure the fields keep their
                // error backgrounds and only the warning is shown.
                if (CheckSaveParameter())
                {
                    //保存
                    ExternalConnInfoSettingModel externalConnInfoData = new ExternalConnInfoSettingModel
                    {
                        ExternalConnectionFlg = ExternalConnection ? 1 : 0,
                        Ssl = SSL ? 1 : 0,
                        Port = Int32.Parse(PortNumber),
                        UserId = UserName,
                        Password = Password,
                        Authentication = AuthenticationMethod,
                        UserAuthenticationFlg = UserAuthentication ? 1 : 0,
                        ClosePermissionFlg = ClosePermissionFlg ? 1 : 0
                    };

                    // The booleans are stored as 1 or 0, matching how SetExternalConnInfo reads
                    // them back, where any non-zero value means true.
                    ASDBRemoteObjectWrapper.SetExternalConnectionInfo(externalConnInfoData);

                    // After the settings are stored, HttpServerServiceControl is created with the
                    // main window and run, and the using block disposes it.
                    using (HttpServerServiceControl control = new HttpServerServiceControl(Application.Current.MainWindow))
                    {
                        control.Execution();
                    }
                    // The shared flag is set only on a successful save path.
                    MasterWindow._dbUnsyncFlg = true;
                }
                else
                {
                    _dialogService?.ShowMessage(
                        SettingMessageResource.EXTERNAL_SETTING_MESSAGE_0007,
                        "",
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning,
                        MessageBoxResult.OK,
                        MessageBoxOptions.None);
                }

            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 証明書生成実行出来るか
        /// </summary>
        /// <returns></returns>
        public bool CanExecuteCertificateGeneration()
        {
            // True only when SSL and external connection are both on, which is why both setters
            // raise CanExecuteChanged for this command.
            if (SSL && ExternalConnection)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 保存実行出来るか
        /// </summary>
        /// <returns></returns>
        public bool CanExecuteSave()
        {
            var resultReturn = true;
            UserDataModel loginUserInfo = null;
            // Looks up the logged-on user by UserSeq; saving is allowed unless that user's
            // AdminFlag is 0.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginUserInfo);
            if(loginUserInfo.AdminFlag == 0)
                resultReturn = false;
            return resultReturn;
        }

        /// <summary>
        /// コマンド作成
        /// </summary>
        void MakeCommands()
        {
            // Both commands are wired to methods on this instance, so their availability follows
            // the properties those methods read.
            CertificateGenerationCommand = new DelegateCommand(CertificateGeneration, CanExecuteCertificateGeneration);
            SaveCommand = new DelegateCommand(Save, CanExecuteSave);
        }

        void SetDataBaseExternalConnInfo()
        {
            ExternalConnInfoSettingModel externalConInfoData = new ExternalConnInfoSettingModel();

            // The model is filled through the ref parameter and may be replaced;
            // SetExternalConnInfo ignores a null result and keeps the defaults.
            ASDBRemoteObjectWrapper.GetExternalConnectionInfo(ref externalConInfoData);

            SetExternalConnInfo(externalConInfoData);
        }

        void SetExternalConnInfo(ExternalConnInfoSettingModel externalConInfoData)
        {
            if (externalConInfoData != null)
            {
                // Runs while _startingFlg is still true, so these setters change values without
                // prompting. The SSL setter may still overwrite PortNumber, which is set right
                // after it.
                ExternalConnection = (externalConInfoData.ExternalConnectionFlg == 0) ? false : true;
                SSL = (externalConInfoData.Ssl == 0) ? false : true;
                PortNumber = externalConInfoData.Port.ToString();
                UserName = string.IsNullOrEmpty(externalConInfoData.UserId) ? "" :externalConInfoData.UserId;
                Password = string.IsNullOrEmpty(externalConInfoData.Password) ? "" : externalConInfoData.Password;
                // The confirmation field is seeded with the stored password so that
                // CheckSaveParameter's match check passes when the user has not edited either
                // field.
                CheckPassword = string.IsNullOrEmpty(externalConInfoData.Password) ? "" : externalConInfoData.Password;
                AuthenticationMethod = externalConInfoData.Authentication;
                UserAuthentication = (externalConInfoData.UserAuthenticationFlg == 0) ? false : true;
                ClosePermissionFlg = (externalConInfoData.ClosePermissionFlg == 0) ? false : true;
            }
        }

        /// <summary>
        /// Returns true only when the .pfx file exists, the HKLM subkey opens, and the PFXPASS_NAME
        /// value is present under it. A missing key, a missing value, or any exception gives false.
        /// </summary>
        bool CheckExternalConnRelatedCertificate()
        {
            bool result = false;

            try
            {
                if (File.Exists(PFX_FILE_PATH))
                {
                    RegistryKey registryKey = Registry.LocalMachine;
                    registryKey = registryKey.OpenSubKey(PFXPASS_STORAGE_REGISTRY_KEY);

                    if (registryKey != null)
                    {
                        if (registryKey.GetValue(PFXPASS_NAME) != null)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so each invalid field gets
        /// the error background in one pass and each valid field is reset to normal.
        /// </summary>
        bool CheckSaveParameter()
        {
            var result = true;

            // ポートチェック
            if (!(new CheckOuterInterfaceHttpPortNo(this.PortNumber, 1, 5)).CheckInputData())
            {
                PortNumberBackGround = ASM_CONTROL_BACKGRAUND_ERROR;
                result = false;
            }
            else
            {
                PortNumberBackGround = ASM_CONTROL_BACKGRAUND;
            }

            //ユーザーチェック
            if (this.UserAuthentication || !string.IsNullOrEmpty(this.UserName))
            {
                if (!(new CheckUserId(this.UserName, 4, 32)).CheckInputData())
                {
                    UserNameBackGround = ASM_CONTROL_BACKGRAUND_ERROR;
                    result = false;
                }
                else
                {
                    UserNameBackGround = ASM_CONTROL_BACKGRAUND;
                }
            }
            else
            {
                UserNameBackGround = ASM_CONTROL_BACKGRAUND;
            }

            //パスワードチェック
            if (this._userAuthentication || !string.IsNullOrEmpty(this.Password))
            {

                if (!(new CheckASMUserPassword(this.Password, 8, 32, CheckASMUserPassword.PolicyType.None)).CheckInputData() ||
                this.Password == this.UserName)
                {
                    PasswordBackGround = ASM_CONTROL_BACKGRAUND_ERROR;
                    result = false;

                }
                else
                {
                    PasswordBackGround = ASM_CONTROL_BACKGRAUND;
                }
            }
            else
            {
                PasswordBackGround = ASM_CONTROL_BACKGRAUND;
            }

            //パスワード確認入力欄が一致するかを確認
            if (this.Password != this.CheckPassword)
            {
                CheckPasswordBackGround = ASM_CONTROL_BACKGRAUND_ERROR;
                result = false;
            }
            else
            {
                CheckPasswordBackGround = ASM_CONTROL_BACKGRAUND;
            }

            return result;
        }
        #endregion

    }
}
