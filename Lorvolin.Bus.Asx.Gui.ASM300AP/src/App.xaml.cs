/*
 * Runs the operation application's whole lifetime inside the WPF Application class. OnStartup
 * shows an external progress window, but only in the first instance, which it detects with a mutex
 * probe. Application_Startup then works through a fixed chain of gates: exception hooks, culture
 * and fonts, the single-instance mutex, a network adapter check, shared and per-user file
 * migration, a database update wait, service start retries, and licence and admin checks. Every
 * failing gate logs, calls Shutdown and returns. Because ShutdownMode is OnExplicitShutdown,
 * closing one of the many dialogs never ends the application by itself. After the gates, one
 * AsLogicMain is built, the splash login runs, and the master window is shown modally in a loop
 * that rebuilds it after a service manager reboot; _masterWindow, _shutDownMiddle and _client
 * carry state between these paths, and unhandled exceptions end in OnExceptionRised followed by
 * Environment.Exit(-1).
 */
using Dragablz;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.ServiceModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Markup;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.SystemManagementLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.ASDBService;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.AsServices;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using System.Web.Security;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        #region プロパティ

        /// <summary>
        /// 運用画面を取得する
        /// </summary>
        public static MasterWindow MasterWindow { get { return _masterWindow; } }
        #endregion //プロパティ

        #region フィールド

        /// <summary>マスターウィンドウ</summary>
        private static MasterWindow _masterWindow = null;

        /// <summary>sessionending処理の制御(運用アプリのみ)</summary>
        private static bool _shutDownMiddle = false;
        #endregion //フィールド

        #region プロパティ, イベント

        /// <summary>時刻フォーマット</summary>
        public static string msecFormat = "HH:mm:ss.FFF";
        #endregion //プロパティ, イベント

        /// <summary> ProgressbarApp</summary>
        public static ProgressbarMutex _clientMutex;
        /// <summary>
        /// OnStartup sets the progress window client and its mutex only in the first instance. In a
        /// second instance both stay null, so every use of them in this class goes through the
        /// null-conditional operator.
        /// </summary>
        public static ProgressbarClient _client;

        /// <summary>
        /// アプリケーションが起動される際のイベントハンドラ
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // The method name from reflection becomes the log tag, here "App.OnStartup".
            // Application_Startup and the helper methods below build their tags the same way, so
            // log lines can be searched by class and method name.
            MethodBase m = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "OnStartup");

            #region ProgressbarApp
            //Mutexチェック
            if (PreCheckDuplicationStarting() == true)
            {
                // 最初の起動の場合、立ち尽くすMutex消す
                _clientMutex = new ProgressbarMutex();
                // Only the first instance creates the progress bar client. A second instance
                // leaves _client null, so every later _client?.Operation call does nothing there.
                _clientMutex?.ReleaseMutex();
                _client = new ProgressbarClient();
            }
            // The progress window is shown before base.OnStartup so it is already visible while
            // the Startup handler below runs its long checks.
            _client?.Operation(ProgressbarClient.Operations.Show, ProgressbarClient.ShowType.Show, null, -1, 0, 0);
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, "MSG_INITIALIZING", -1, 0, 0);

            #endregion
            // base.OnStartup raises the Startup event. Anything attached to it therefore runs only
            // after the progress window has been told to show and has received its initializing
            // text.
            base.OnStartup(e);
        }

        /// <summary>
        /// アプリケーションが終了される際のイベントハンドラ
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnExit(ExitEventArgs e)
        {
            // ExitEventArgs does not override ToString, so this log line carries the type name and
            // not the exit code.
            APLog.Print("OnExit", APLog.LogLevel.DEBUG, "called OnExit ExitEventArgs=" + e.ToString());

            #region ProgressbarApp
            // Closes the progress bar client before its mutex so the client does not outlive the
            // handle that marks it as running.
            _client?.Close();

            _clientMutex?.CloseMutex();

            #endregion
            // base.OnExit raises the Exit event only after the progress client and its mutex are
            // already closed, so nothing attached to that event can still reach the progress
            // window.
            base.OnExit(e);
        }

        /// <summary>
        /// This handler is empty and takes no action on exit. The cleanup that matters lives in
        /// OnExit and at the end of Application_Startup.
        /// </summary>
        private void App_Exit(object sender, ExitEventArgs e)
        {
        }

        /// <summary>
        /// Writes the BIOS identity to the debug log only; nothing at startup depends on the values
        /// read here.
        /// </summary>
        private void LogBIOS()
        {
            StringBuilder sb = new StringBuilder();
            // Win32_BIOS is queried with no WHERE clause, so every BIOS instance that WMI reports
            // is read.
            SelectQuery query = new SelectQuery("Win32_BIOS");
            if (query != null)
            {
                using (ManagementObjectSearcher obj = new ManagementObjectSearcher(query))
                {
                    using (ManagementObjectCollection infoCollection = obj.Get())
                    {
                        // All instances go into one StringBuilder and are written as a single
                        // debug entry after the loop. A machine that reports more than one BIOS
                        // instance still produces one log record.
                        foreach (ManagementObject info in infoCollection)
                        {
                            // string.Format turns a null property value into an empty string. A
                            // field the firmware leaves unset shows up as an empty value after its
                            // label instead of making the format call fail.
                            sb.AppendLine(string.Format("Manufacturer: {0}", info["Manufacturer"]));
                            sb.AppendLine(string.Format("SMBIOSBIOSVersion: {0}", info["SMBIOSBIOSVersion"]));
                            sb.AppendLine(string.Format("SMBIOSMajorVersion: {0}", info["SMBIOSMajorVersion"]));
                            sb.AppendLine(string.Format("SMBIOSMinorVersion: {0}", info["SMBIOSMinorVersion"]));
                            sb.AppendLine(string.Format("ReleaseDate: {0}", info["ReleaseDate"]));
                            // Each WMI object is disposed inside the loop so its handle is
                            // released before the next one is read.
                            info.Dispose();
                        }
                        APLog.Print("LogBIOS", APLog.LogLevel.DEBUG, sb.ToString());
                        sb.Clear();
                    }
                }
            }

        }

        /// <summary>
        /// Writes the OS identity to the debug log only; the values do not steer any later startup
        /// step.
        /// </summary>
        private void LogOS()
        {
            var sb = new StringBuilder();
            // ManagementClass binds to the Win32_OperatingSystem class itself. GetInstances below
            // then returns the class's instances, and each one is read in the loop.
            using (var os = new ManagementClass("Win32_OperatingSystem"))
            {
                os.Get();
                // EnablePrivileges is set after os.Get() but before GetInstances, so it applies to
                // the enumeration that follows.
                os.Scope.Options.EnablePrivileges = true;
                using (var oc = os.GetInstances())
                {
                    foreach (ManagementObject mo in oc)
                    {
                        sb.AppendLine(string.Format("Name: {0}", mo["Name"]));
                        sb.AppendLine(string.Format("Caption: {0}", mo["Caption"]));         //sample “Microsoft Vista Home Premium"
                        sb.AppendLine(string.Format("Version: {0}", mo["Version"]));        //sample “6.0.6000" 
                        sb.AppendLine(string.Format("BuildNumber: {0}", mo["BuildNumber"]));    //sample “6001" 
                        sb.AppendLine(string.Format("OSType: {0}", mo["OSType"]));       //sample “18" 
                        sb.AppendLine(string.Format("ProductType: {0}", mo["ProductType"]));
                        sb.AppendLine(string.Format("OSLanguage: {0}", mo["OSLanguage"]));
                        // Each instance is disposed as soon as its fields are copied into the
                        // builder. The collection itself is disposed later by its using block.
                        mo.Dispose();
                    }
                    // One debug entry holds the fields of all instances, written after the loop in
                    // the same way as LogBIOS.
                    APLog.Print("LogOS", APLog.LogLevel.DEBUG, sb.ToString());
                    sb.Clear();
                }
            }
        }

        /// <summary>
        /// アプリケーションのスタート時の処理
        /// </summary>
        /// <param name="sender">発生元オブジェクト</param>
        /// <param name="e">発生イベント</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {

            #region Variables

            // Every log line in this method is tagged "App.Application_Startup" from this
            // reflection result. The worker lambdas further down also capture m, so their log
            // lines carry the same tag even though they run on pool threads.
            MethodBase m = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "Start");

            #endregion //Variables


            // Both handlers are hooked before anything that can throw. From then on, an unhandled
            // exception ends the process through UnhandledException with exit code -1.
            DispatcherUnhandledException += Application_DispatcherUnhandledException;
            // Thread.GetDomain returns the current AppDomain. Its UnhandledException event covers
            // exceptions on threads other than the dispatcher, while DispatcherUnhandledException
            // covers the UI thread, so both kinds of failure end up in UnhandledException below.
            Thread.GetDomain().UnhandledException += Application_UnhandledException;

            // Neither logging method catches its own WMI exceptions. A failure while reading OS or
            // BIOS data therefore escapes Application_Startup before any gate has run.
            LogOS();
            LogBIOS();

            // The thread name identifies the UI thread in log output.
            Thread.CurrentThread.Name = "ASM300MAIN";

            // The session-ending handler sets the flags that make OnExceptionRised skip its
            // restart and reinstall handling while Windows is logging off or shutting down.
            SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);

            //Sets the event mode for the entire application.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            // CheckWritableApLogLevel reports whether INFO-level output would be written under the
            // current log setting. The brush below therefore depends on log configuration, not on
            // licence or model.
            if (APLog.CheckWritableApLogLevel(APLog.LogLevel.INFO) == true)
            {
                // ASMLogoBackground設定
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "set ASMLogoBackground=Color.FromArgb(0xFF, 0x54, 0x82, 0x35)");
                // This brush is set only when INFO logging is writable. Otherwise the resource
                // keeps whatever value it has elsewhere.
                Application.Current.Resources["ASMLogoBackground"] = new SolidColorBrush(Color.FromArgb(0xFF, 0x54, 0x82, 0x35));
            }

            // 言語設定(レジストリ保持分)　この時点ではリソースの言語は変更されていない
            string language = RegistryMove.GetLanguageSetting();

            // 言語設定を取り込んだあと、リソースが読み込まれる前にプロパティを変えておく
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "call PreSetCulture(" + language + ")");
            // The culture must be set before any localized resource is first read. Resources
            // looked up earlier would stay in the previous language.
            PreSetCulture(language);

            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "call SetCalendarLanguage(" + language + ")");
            // The calendar language resource is set early so that calendar controls created later
            // pick it up.
            SetCalendarLanguage(language);

            #region ProgressbarApp
            // This null-text Message call is repeated between each startup gate below. Only this
            // and OnStartup, plus three calls further down, give the progress window a resource
            // string.
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // NotoSans is initialised with the same registry language before NotoSans.Instance is
            // read for the ApplicationFont resource. This keeps the font family matched to the
            // language chosen above, and font updates after a language change go through that
            // resource.
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "call NotoSans.SetInitial(" + language + ")");
            // ロゴなどに使うフォントの初期化
            NotoSans.SetInitial(language);

            // 言語変更時にフォント更新するためのリソース
            Application.Current.Resources["ApplicationFont"] = NotoSans.Instance.FontFamily;

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "call CheckDuplicationStarting");

            // When the check fails, CheckDuplicationStarting has already closed this mutex. The
            // failure branch below only reports and shuts down, and does not touch the mutex
            // again.
            Mutex mutexmain = null;
            string errMsg = string.Empty;
            // mutexmain stays held for the whole session and is closed only after the master
            // window loop ends. While it is held, a second instance fails this check and shows
            // errMsg.
            if (CheckDuplicationStarting(out mutexmain, out errMsg) == false)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "Cannot be started in duplicate.");
                MessageBox.Show(errMsg, MainAPResource.ERR_MSG_TITLE_BOOT, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                // Shutdown only asks the application to stop once control returns to the
                // dispatcher. Without this return the remaining gates would still run. Every
                // failure branch below ends with the same Shutdown-then-return pair, most of them
                // after closing APLog.
                return;
            }

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // Macアドレスの設定情報が存在するかチェック
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + ":call IsMPRIDInfoAvailable");
            // The startup stops unless at least one non-loopback, non-tunnel adapter has a 6-byte
            // physical address.
            if (!IsMPRIDInfoAvailable())
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "Not Found a Valid Network Adapter");
                System.Windows.MessageBox.Show(MainAPResource.NO_NETWORK_ADAPTERS,
                                               MainAPResource.COM_MSG_CAPTION_MPRID_GENERATE,
                                               MessageBoxButton.OK,
                                               MessageBoxImage.Warning,
                                               MessageBoxResult.OK);
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "Shutdown");
                Shutdown();
                return;
            }
            
            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // ＰＣ再起動後初めての運用アプリケーション起動
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + ":call CheckCommonFile");
            // errorMessage is reused as the out argument of MoveUserFile below, so each check
            // overwrites whatever text the previous one left.
            string errorMessage = string.Empty;
            // An empty errorMessage means the user cancelled the wait dialog. In that case nothing
            // is shown and the application just stops.
            if (CheckCommonFile(out errorMessage) == false)
            {
                // CheckCommonFile leaves the message empty on failure only for the cancel case.
                // Every failure state it recognises fills in a resource text, and so does its
                // exception path.
                if (errorMessage == string.Empty)
                {
                    //中止とかの理由
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "共通ファイル移動チェックキャンセルの為、停止");
                }
                else
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "共通ファイル移動チェックNGの為、停止");
                    // This message box has no caption and no icon, unlike the other startup
                    // errors, which pass a title and a warning image.
                    MessageBox.Show(errorMessage);
                }
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // ＰＣ再起動後初めての運用アプリケーション起動
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + "call MoveUserFile");
            // This runs after the machine-wide move check because it copies per-user data for the
            // current Windows user, which depends on that move having finished.
            if (MoveUserFile(out errorMessage) == false)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "MoveUserFile false");
                // MoveUserFile sets errorMessage only on a copy failure or an exception. Its
                // delete failures return true and never reach this branch.
                MessageBox.Show(errorMessage);
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "MoveUserFile true");

            #region ProgressbarApp
            // This is one of the three calls in this method that pass real text to the progress
            // window. The other two are the login and live-view messages before the master window
            // is built.
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, MainAPResource.PROGRESSBAR_APP_MSG_SERVICE_START, -1, 0, 0);
            #endregion

            // インストールされているパッケージとファイルバージョン更新状態を確認、
            // ファイルバージョンが更新もしくはパッケージバージョンと不一致の場合は自動更新する。バージョン更新状態を監視する。
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + "call CheckVersionUp ");
            // This waits until the database update state reaches 2, or until the user cancels. A
            // cancel returns false and ends the startup.
            if (CheckVersionUp() == false)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "CheckVersionUp false");
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }

            // ライセンス情報表示
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, string.Format("Lineup: {0}, Type: {1}, Destination: {2}", ConstantManager.Lineup.ToString(), ConstantManager.Edition, ConstantManager.Destination));
            // OptionList is only logged here. It is filled later by SetLicenceInfo, so this shows
            // the value it had before that call.
            foreach (LicenceKeyManage.OptionFunction optionName in ConstantManager.OptionList)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "Option: " + optionName.ToString());
            }

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // ASMコンフィグサービスの実行
            try
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "call CheckAndStartService()");
                // The first attempt runs without a dialog. The retry dialog below appears only if
                // this call throws.
                SMRemoteObjectManager.Instance.DBMaintenance.CheckAndStartService();
            }
            catch (Exception ex)
            {
                APLog.PrintEx(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "CheckAndStartService=ex " + ex.ToString());
                // The progress dialog is built with its bar visible and its other three
                // constructor arguments null. It is primed at 0 percent with the service-start
                // text before ShowDialog, so the first frame already shows the right wording.
                EquipmentProgressView serviceManagerMsg = new EquipmentProgressView(System.Windows.Visibility.Visible
                                                                                    , null
                                                                                    , null
                                                                                    , null);
                serviceManagerMsg.ProgressChange(0);
                serviceManagerMsg.ProgressStringChange(SettingMessageResource.START_SERVICE);
                // Both flags are captured by the ContentRendered lambda, written on the pool
                // thread and read on the UI thread only after ShowDialog returns. At most one of
                // them ends up true, because each is set right before a break.
                bool retryFlag = false;
                bool cancelFlag = false;
                // There are up to 120 attempts about one second apart, so roughly two minutes
                // before giving up.
                const int retryCount = 120;
                // The work starts only after the dialog has rendered, so it can update progress.
                // It runs on a pool thread so the dialog stays responsive, and Close runs back on
                // the UI thread after the await.
                serviceManagerMsg.ContentRendered += async (sender3, e3) =>
                {
                    await Task.Run(() =>
                    {
                        for (int i = 0; i < retryCount; i++)
                        {
                            // Cancel is checked only at the top of each attempt. A cancel pressed
                            // during the one-second sleep therefore takes effect at the start of
                            // the next pass.
                            if (serviceManagerMsg.IsCanceled)
                            {
                                cancelFlag = true;
                                break;
                            }
                            try
                            {
                                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, string.Format("retry count:{0} call CheckAndStartService", i));
                                // A successful call breaks before the progress update. On success
                                // the bar keeps its last value and the dialog just closes with
                                // both flags false.
                                SMRemoteObjectManager.Instance.DBMaintenance.CheckAndStartService();
                                break;
                            }
                            catch (Exception)
                            {
                                // On the last failed attempt the bar is forced to 100 and the loop
                                // ends with retryFlag set.
                                if (i >= retryCount - 1)
                                {
                                    retryFlag = true;
                                    serviceManagerMsg.ProgressChange(100);
                                    break;
                                }
                                // The sleep comes after a failed call and before the progress
                                // update, so each failed attempt costs about one second plus the
                                // time the call itself took.
                                Thread.Sleep(1000);
                            }
                            // Example: after attempt i = 59 the bar shows 60 * 100 / 120 = 50.
                            int progress = ((i + 1) * 100 / (retryCount));
                            serviceManagerMsg.ProgressChange(progress);
                        }
                    });
                    serviceManagerMsg.Close();
                };
                // ShowDialog blocks until the worker closes the dialog. retryFlag and cancelFlag
                // are read only after that.
                serviceManagerMsg.ShowDialog();
                // If neither flag is set, one of the retries succeeded and startup goes on to the
                // database service check.
                if (retryFlag)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, string.Format("retry {0} CheckAndStartService Failed.", retryCount));
                    MessageBox.Show("ASMServiceManager Failed.");
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call Close");
                    APLog.Close();
                    Shutdown();
                    return;
                }
                if (cancelFlag)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "retry cancel call CheckAndStartService");
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                    APLog.Close();
                    Shutdown();
                    return;
                }
            }

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // The retry worker below captures this same local and reassigns it on every round, so
            // after the dialog it holds the last checker made.
            StatusCheckASDBService checkDb = new StatusCheckASDBService();
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "call CheckRestartASDBService");
            // A return value of 0 means the database service is running. Any other value starts
            // the restart loop below.
            if (checkDb.CheckRestartASDBService() == 0)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "CheckRestartASDBService: OK");
            }
            else
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "CheckRestartASDBService: NG");

                #region ProgressbarApp
                _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
                #endregion

                EquipmentProgressView asdbStart = new EquipmentProgressView(System.Windows.Visibility.Visible
                                                                            , null
                                                                            , null
                                                                            , null);
                asdbStart.ProgressChange(0);
                asdbStart.ProgressStringChange(SettingMessageResource.START_SERVICE);
                // As in the service retry above, the worker writes these flags and the UI thread
                // reads them only after ShowDialog returns.
                bool retryFlag = false;
                bool cancelFlag = false;
                asdbStart.ContentRendered += async (sender3, e3) =>
                {
                    // There are 24 rounds with no sleep between them, so the wait time comes only
                    // from the two service calls in each round.
                    int retryCount = 24;
                    // Each round first checks the database status, then tries to start the
                    // service, then moves the bar. A start made in one round is therefore
                    // confirmed only by the status check at the start of the next round.
                    await Task.Run(() =>
                    {
                        for (int i = 0; i < retryCount; i++)
                        {
                            if (asdbStart.IsCanceled)
                            {
                                cancelFlag = true;
                                break;
                            }
                            // A fresh status checker is made on every round rather than reusing
                            // the earlier one.
                            checkDb = new StatusCheckASDBService();
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, string.Format("call {0} CheckRestartASDBService", i));
                            // A return of 0 ends the loop with both flags false, which lets
                            // startup continue. This check also runs before the cancel flag of the
                            // next round is looked at.
                            if (checkDb.CheckRestartASDBService() == 0)
                            {
                                break;
                            }
                            try
                            {
                                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, string.Format("call {0} CheckAndStartService", i));
                                // A failed start attempt is only logged. The next round checks the
                                // database service again.
                                SMRemoteObjectManager.Instance.DBMaintenance.CheckAndStartService();
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "CheckRestartASDBService=" + ex.ToString());
                            }
                            // Example: after round i = 11 the bar shows 12 * 100 / 24 = 50.
                            int progress = ((i + 1) * 100 / (retryCount));
                            asdbStart.ProgressChange(progress);
                            // retryFlag is set only when the last round passes without the
                            // database reporting 0.
                            if (i >= retryCount - 1)
                            {
                                // With 24 rounds this is reached at i = 23, right after the bar is
                                // set to 24 * 100 / 24 = 100. retryFlag is decided right after the
                                // 24th start call, with no further status check.
                                retryFlag = true;
                                break;
                            }
                        }
                    });
                    asdbStart.Close();
                };
                asdbStart.ShowDialog();
                if (retryFlag)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "DBStartError_MNT_CTL_RESULT_SERVICE_START_NG");
                    // The text comes from the settings message resource, and the application shuts
                    // down after the user closes the box.
                    MessageBox.Show(SettingMessageResource.MNT_CTL_RESULT_SERVICE_START_NG);
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                    APLog.Close();
                    Shutdown();
                    return;
                }
                if (cancelFlag)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "DBStartError_MNT_CTL_RESULT_SERVICE_START_NG(Cancel)");
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                    APLog.Close();
                    Shutdown();
                    return;
                }
            }

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // Set Culture
            try
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + " call SetCulture");
                // This takes the culture and date format from the stored settings, replacing the
                // language culture set by PreSetCulture. A failure is logged and startup goes on
                // with the earlier culture.
                SetCulture();
            }
            catch (Exception ex)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "SetCulture ex=" + ex.ToString());
            }

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            //機器Capability情報取得
            CapabilityInfoManager.Instance.Load();
            // Both capability managers load outside any try block, so a failure here is not caught
            // inside Application_Startup.
            RecCapabilityInfoManager.Instance.Load();

            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + " ライセンス関係 ");
            // ライセンス
            LicenceKeyManage.Instance.GetRegistry(true);
            // RegistryAccessReady is read right after GetRegistry(true). CheckMainLicence repeats
            // the same call and check later, after the version entries are written.
            if (LicenceKeyManage.Instance.RegistryAccessReady == false)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "RegistryAccessReady is false");
                MessageBox.Show("ASDB Service Failed");
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "RegistryAccessReady is true");

            // インストール対象商品確認
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "Confirm installed Product");

            //リロンチランチャー対応 
            string str;
            // ModelCode is parsed as hexadecimal. A value that is not hex throws a
            // FormatException.
            int model = int.Parse(LicenceKeyManage.Instance.InstallationInfo.ModelCode, NumberStyles.HexNumber);
            // ModelCode is parsed as hexadecimal, so a code of "1A" would give 26. The result is
            // compared against the ModelDefinitionValue members to pick a product label, and any
            // other model gets the "Unknown " label.
            if (model == (int)LicenceKeyManage.ModelDefinitionValue.ASM30 || model == (int)LicenceKeyManage.ModelDefinitionValue.ASM30NW)
            {
                str = "WV-ASM30 ";
            }
            else if (model == (int)LicenceKeyManage.ModelDefinitionValue.ASM300CH)
            {
                str = "WV-ASM300 /CH ";
            }
            else if (model == (int)LicenceKeyManage.ModelDefinitionValue.ASM300 || model == (int)LicenceKeyManage.ModelDefinitionValue.ASM300NW)
            {
                str = "WV-ASM300 ";
            }
            else
            {
                str = "Unknown ";
            }

            // The version comes from the entry assembly, the executable that started the process,
            // not from the assembly that holds this class if the two differ.
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            str = str + "Ver" + version.Major.ToString(CultureInfo.InvariantCulture) + "." + version.Minor.ToString(CultureInfo.InvariantCulture) + version.Build.ToString(CultureInfo.InvariantCulture);
            ASDBRemoteObjectWrapper.AddSystemErrorLog(str, 0, 0, 0);

            //FileVersion
            str = str + ": FileVersion: " + version.Major.ToString(CultureInfo.InvariantCulture) + "." + version.Minor.ToString(CultureInfo.InvariantCulture) + "." + version.Build.ToString(CultureInfo.InvariantCulture) + "." + version.Revision.ToString(CultureInfo.InvariantCulture);
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, str);

            // The start entry is chosen from the parsed model code, not from
            // ConstantManager.Lineup, because Lineup is only set later by SetLicenceInfo.
            if (model == (int)LicenceKeyManage.ModelDefinitionValue.ASM30 || model == (int)LicenceKeyManage.ModelDefinitionValue.ASM30NW)
            {
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_START_ASM30", 0, 0, 0);
            }
            else
            {
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_START", 0, 0, 0);
            }

            // This kills every process named asm300liveIP before the licence checks.
            CheckLiveIP();

            // CheckMainLicence may show the licence explanation or promotion window. Closing it
            // without success ends the startup.
            if (CheckMainLicence() == false)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }

            // SetLicenceInfo fills Edition, Lineup, Destination and OptionList. Everything below
            // that branches on them must run after this call.
            if (SetLicenceInfo() == false)
            {
                MessageBox.Show("Licence Failed");
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }

            // CheckAdmin needs Edition from SetLicenceInfo, because it decides whether a reference
            // licence creates the admin account silently.
            if (CheckAdmin() == false)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }

            #region ProgressbarApp
            _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
            #endregion

            // ASM300 Logic Main部作成
            AsLogicMain asLogicMain = new AsLogicMain(AsLogicMain.AppType.Operation);
            // Initialize is called once per session. The same instance is passed to every master
            // window that is created, including after a reboot pass.
            asLogicMain.Initialize();

            // The AsmMutex object lives until the end of this method, where Clear is called on it
            // after the master window loop or after the session catch.
            AsmMutex asmMutex = new AsmMutex();
            // The registration happens before serviceInit asks the same RemoteObjectManager for
            // the "ServiceRemoteObject" client.
            Lorvolin.Bus.Asx.FW.RemoteObjects.RemoteObjectManager.Instance.RegisterRemoteObject("MainAPRemoteObject");

            // Any exception inside serviceInit is caught here and logged, whether it runs on the
            // UI thread or on a pool thread.
            Action serviceInit = () =>
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "License Backup Start");
                // The outer try also catches anything thrown by the restart call or the warning
                // box inside the inner catch. serviceInit itself therefore never throws, in either
                // mode.
                try
                {
                    try
                    {
                        // GetRemoteObjectClient returns an object that is cast to
                        // ServiceRemoteObject. A failed cast and a failure inside
                        // InitializeSyteTix both go to the inner catch and lead to the service
                        // restart.
                        ServiceRemoteObjectWrapper.InitializeSyteTix((ServiceRemoteObject)Lorvolin.Bus.Asx.FW.RemoteObjects.RemoteObjectManager.Instance.GetRemoteObjectClient("ServiceRemoteObject"));
                    }
                    catch (Exception)
                    {
                        // If the alarm receiver cannot be set up, the service is restarted. A
                        // warning is shown only when that restart reports true.
                        if (RestartService.restart() == true)
                        {
                            // In the asynchronous mode this message box is raised from a pool
                            // thread rather than from the UI thread, while login may already be
                            // showing.
                            System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SERVICE_ERR,
                                                    SettingMessageResource.COM_MSG_CAPTION_SERVICE_ERR,
                                                    System.Windows.MessageBoxButton.OK,
                                                    System.Windows.MessageBoxImage.Warning,
                                                    System.Windows.MessageBoxResult.OK);
                        }
                    }
                }
                catch (Exception ex2)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "License Backup ex=" + ex2.ToString());
                }
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "License Backup End");
            };
            // Both settings default to 0 when the key is missing or unreadable, which means
            // serviceInit runs synchronously.
            int HSMode = 0;
            int ServiceInitializeAsync = 0;
            try
            {
                if (ConstantManager.Instance.CheckKey("HSMode"))
                {
                    // Only ArgumentException is caught around each read. Any other exception type
                    // from ConstantManager escapes Application_Startup at this point.
                    HSMode = ConstantManager.Instance.GetAsInt("HSMode");
                }
            }
            catch (ArgumentException ex)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "XML読込エラー:HSMode" + ex.ToString());
            }
            try
            {
                if (ConstantManager.Instance.CheckKey("ServiceInitializeAsync"))
                {
                    ServiceInitializeAsync = ConstantManager.Instance.GetAsInt("ServiceInitializeAsync");
                }
            }
            catch (ArgumentException ex)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "XML読込エラー:ServiceInitializeAsync" + ex.ToString());
            }
            try
            {
                // When either value is 1, serviceInit runs on a pool thread and login continues
                // without waiting for it. The catch below then only covers starting the task.
                if (HSMode == 1 || ServiceInitializeAsync == 1)
                {
                    // HSポリシー対応
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "Task.Run serviceInit");
                    // The task is neither awaited nor stored, so nothing later waits for
                    // serviceInit to finish. Login and the master window go ahead while it is
                    // still running.
                    Task.Run(() => serviceInit());
                }
                else
                {
                    // HSポリシー非対応
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "serviceInit");
                    serviceInit();
                }
            }
            catch (Exception ex)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "serviceInit NG ex=" + ex.ToString());
                MessageBox.Show(SettingMessageResource.ERR_MSG_REINSTALL,
                                MainAPResource.ERR_MSG_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning,
                                MessageBoxResult.OK);
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                APLog.Close();
                Shutdown();
                return;
            }


            RegistryAssistant.Instance = null;

            #region ProgressbarApp
            // Reference-licence startups get no new progress text here. The ASM30 lineup, which
            // ShowSplash logs in automatically as the admin, gets the OPEN_LIVE message, and the
            // other lineups get the login message.
            if (ConstantManager.Edition != ConstantManager.EditionType.ReferenceLicense)
            {
                if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM30)
                {
                    _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, MainAPResource.PROGRESSBAR_APP_MSG_OPEN_LIVE, -1, 0, 0);
                }
                else
                {
                    _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, MainAPResource.PROGRESSBAR_APP_MSG_LOGIN, -1, 0, 0);
                }
            }
            #endregion

            // Everything from here through the master window loop shares one catch. That catch
            // logs, hands the exception to OnExceptionRised, then falls through to the normal end
            // sequence below instead of exiting at once.
            try
            {
                // These settings are read before the master window is created, because that window
                // and the managers below use them.
                RegistryAssistant.Instance.ReadSettingData(); //装置登録更新対応
                RegistryAssistant.Instance.ReadAllMaintenance();

                //録画解像度変換設定を取得してキャッシュ
                FW.DBAppLib.RecorderSettingManager.Initialize();

                //映像モード登録情報取得
                CameraSettingManager.Initialize();

                //禁止ポート番号設定を取得してキャッシュ
                NetworkAdapterSettingManager.Initialize();

                // This applies only to Windows 10 builds below 22000. Build 22000 and later is
                // Windows 11, where these values are not touched.
                if (Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Build < 22000)
                {
                    //TLS1.3有効にする場合
                    if (ConstantManager.Instance.GetAsInt("Win10TLS13Enable") == 1 && Environment.OSVersion.Version.Build == 19045)
                    {
                        // The setting is read before the build test in the && expression, so
                        // GetAsInt runs on every Windows 10 build below 22000. An exception from
                        // it goes to the session catch. The bool result of SetRegistoryTLS13 is
                        // not checked, so startup continues whether or not the values were
                        // written.
                        SetRegistoryTLS13();
                    }
                    else
                    {
                        // Every build below 22000 other than 19045, and 19045 itself when
                        // Win10TLS13Enable is not 1, has both values removed.
                        DelRegistoryTLS13();
                    }
                }

                // SetLicenceInfo sets Foreign to Chinese only for a foreign destination whose
                // default language is "zh-CN". For such installs the secure settings are never
                // passed to CgiSender.
                if (ConstantManager.Foreign != ConstantManager.ForeignType.Chinese)
                {
                    int? beforeCertificateExpirationDate;
                    try
                    {
                        // When the setting cannot be read, null is passed on to the certificate
                        // settings.
                        beforeCertificateExpirationDate = ConstantManager.Instance.GetAsInt("BeforeCertificateExpirationDate");
                    }
                    catch
                    {
                        beforeCertificateExpirationDate = null;
                    }
                    SecureSettingModel secureSetting = new SecureSettingModel();
                    // GetSecureInfo fills the model in place through ref. Its four confirmation
                    // switches, together with the expiry lead time read above, are handed to
                    // CgiSender in one call.
                    ASDBRemoteObjectWrapper.GetSecureInfo(ref secureSetting);
                    CgiSender.SetSecureSettingInfo(secureSetting.CertificateConfirmation, secureSetting.ExpirationDateConfirmation, secureSetting.FqdnConfirmation, secureSetting.IpExclusionConfirmation, beforeCertificateExpirationDate);

                    APLog.Print("App", APLog.LogLevel.INFO, "Application_Startup() セキュア情報を設定");
                }

                // Console output is separate from APLog, so this timestamp never appears in the
                // application log.
                Console.WriteLine(DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + "\n マスター生成 ");

                #region ProgressbarApp
                _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
                #endregion

                // The window is created before the splash screen so the CAL login below can read
                // its scale and set its login state.
                _masterWindow = GetMasterWindow(asLogicMain);

                #region ProgressbarApp
                _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
                #endregion

                AdminType autoLogonAdminFlg = AdminType.NotPermitted;
                bool logOnFlg = false;
                bool autoLogonFlg = false;
                string autoLogonUserID = "";

                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, DateTime.Now.ToString(msecFormat, CultureInfo.InvariantCulture) + " スプラッシュ ");
                // splashMode may be changed to 10 below when CAL auto login fails, so the switch
                // further down logs that instead of the splash result.
                int splashMode = ShowSplash(out autoLogonAdminFlg, out logOnFlg, out autoLogonFlg, out autoLogonUserID);

                // ShowSplash sets autoLogonFlg for modes 1, 2, 4 and 5. Modes 0 and 3 skip this
                // block, so no permissions are preloaded and no CAL login runs for them.
                if (autoLogonFlg)
                {
                    #region ProgressbarApp
                    _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
                    #endregion

                    _masterWindow.IsAutoLogin = autoLogonFlg;
                    // Loads the permissions of the auto-login user before the master window is
                    // shown.
                    using (LogOnUserInfoProvider lip = new LogOnUserInfoProvider())
                    {
                        lip.UserId = autoLogonUserID;
                        // LoadUserInfo reads the provider while it is still open. The using block
                        // disposes it right after, before the CAL check.
                        PermissionController.Instance.LoadUserInfo(lip);
                    }

                    //CAL自動ログイン処理
                    if (LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category == (int)LicenceKeyManage.RegistKeyCategory.CAL)
                    {
                        // The window starts in the Logout state. Only a 200 answer from the CAL
                        // server moves it to Login.
                        _masterWindow.CalLogin = MasterWindow.CalLoginState.Logout;

                        //CAL接続情報の生成
                        HttpConnection conn = null;
                        SystemSettingModel sysModel = new SystemSettingModel();
                        // The system settings supply the HTTP proxy address and port for the
                        // connection. The CAL list supplies the server address, port, proxy switch
                        // and credentials of each server.
                        ASDBRemoteObjectWrapper.GetSystemSetting(ref sysModel);
                        List<CalServerSettingModel> calList = null;
                        ASDBRemoteObjectWrapper.GetCalSetting(ref calList);
                        foreach (var calModel in calList)
                        {
                            // Only the CAL server saved as the last login server is used. If none
                            // matches, conn stays null and no CAL login is attempted.
                            if (calModel.CalServerID == RegistryAssistant.Instance.OpeData.LoginCalServerID)
                            {
                                // The stored password is turned into a secure string with
                                // SecureStringConverter.Encode before it reaches HttpConnection.
                                // Basic authentication is selected for the request.
                                conn = new HttpConnection(calModel.IpAddress,
                                                           calModel.PortNo,
                                                           sysModel.HttpProxyAddress,
                                                           sysModel.HttpProxyPortNo,
                                                           calModel.IsProxy,
                                                           calModel.UserName,
                                                           SecureStringConverter.Encode(calModel.Password),
                                                           true,
                                                           true,
                                                           SecureStringConverter.Encode("DEFAULT_HTTP_PASSWORD_PLACEHOLDER"),
                                                           HttpConnection.AuthenticationType.Basic,
                                                           false);

                                // The loop stops at the first matching server ID, so only one
                                // connection is built even if IDs repeat.
                                break;
                            }
                        }

                        if (conn != null)
                        {
                            // ログインメッセージ(CALログイン控除中)
                            ASMMessageBox asmMsg = new ASMMessageBox(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.CAL_0002, string.Empty, null);
                            //ログイン画面を表示してるときに実行される
                            var scale = _masterWindow.DataContext as AsmWindowViewModel;
                            // If the window's DataContext is not an AsmWindowViewModel, the as
                            // cast gives null and the box keeps its designed size.
                            if (scale != null)
                            {
                                // The message box is scaled to match the master window scale.
                                asmMsg.Width *= scale.ScaleX;
                                asmMsg.Height *= scale.ScaleY;
                            }

                            // status is written on the worker and read after ShowDialog returns. A
                            // null value means no HTTP answer was received.
                            HttpStatusCode? status = null;
                            asmMsg.ContentRendered += async (sender2, e2) =>
                            {
                                APLog.PrintEx(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "CAL auto login.");
                                await Task.Run(() =>
                                {
                                    // The send runs on a pool thread. The retry count comes from
                                    // the CAL manager's "RetryCount" value, and the result is
                                    // stored in the captured status variable.
                                    status = ConcurrentAccessLicenseCgiSender.Send(conn, ConcurrentAccessLicenseManager.Instance.GetValue("RetryCount"), false, true, true);
                                });
                                // This check runs on the UI thread after the await. CalLogin is
                                // therefore updated before ForcedClose releases the ShowDialog
                                // below.
                                if (status == HttpStatusCode.OK)
                                {
                                    _masterWindow.CalLogin = MasterWindow.CalLoginState.Login;
                                }
                                // ForcedClose runs after the request ends, whatever the result,
                                // which unblocks the ShowDialog below.
                                asmMsg.ForcedClose();
                            };
                            asmMsg.ShowDialog();

                            if (status != HttpStatusCode.OK)
                            {
                                // Writing 10 here replaces whatever mode ShowSplash returned, for
                                // example 1 for an ASDB auto login. The operation log below then
                                // records a failed CAL auto login instead.
                                splashMode = 10;
                                string message = string.Empty;
                                // A null status with no local MAC address is reported as a network
                                // setting problem. A null status with an address is reported as a
                                // communication error.
                                if (status == null)
                                {
                                    //ネットワーク設定または通信エラー
                                    if (string.IsNullOrEmpty(ConcurrentAccessLicenseCgiSender.LocalMacAddress))
                                    {
                                        message = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.CAL_0003;
                                    }
                                    else
                                    {
                                        message = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.CAL_0004;
                                    }
                                }
                                else if (status == HttpStatusCode.Forbidden)
                                {
                                    //CALサーバ接続失敗のメッセージ(認証失敗)
                                    message = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.CAL_0005;
                                }
                                else
                                {
                                    //CALサーバ接続失敗のメッセージ(認証失敗以外)
                                    message = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.CAL_0006;
                                }

                                // All failure texts share the login title and a warning icon. The
                                // session still goes on to show the master window after the box is
                                // closed.
                                MessageBox.Show(message,
                                    MainAPResource.LOF_MSG_LOGIN_TITLE,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning,
                                    MessageBoxResult.OK);
                            }
                        }
                    }
                }

                // Modes 0, 4 and 5 write no login operation log here.
                switch (splashMode)
                {
                    // ASDB_FW自動ログイン
                    case 1:
                        OperationLogWriter.Write("OPE_LOG_LOG_IN_AUTO", 0, 0, "OPE_LOG_FORMNAME_LOGIN");
                        break;
                    // CAL自動ログイン失敗
                    case 10:
                        // Mode 10 comes only from the CAL failure path above, never from
                        // ShowSplash itself.
                        OperationLogWriter.Write("OPE_LOG_LOG_IN_AUTO_FALSE", 0, 0, "OPE_LOG_FORMNAME_LOGIN");
                        break;
                    // シングルサインオン
                    case 2:
                        OperationLogWriter.Write("OPE_LOG_LOG_IN_LDAP", 0, 0, "OPE_LOG_FORMNAME_LOGIN");
                        break;
                    //シングルサインオン失敗
                    case 3:
                        // Only the failed single sign-on entry passes an extra argument, the
                        // Windows account name from Environment.UserName. In that mode ShowSplash
                        // resolved no application user.
                        OperationLogWriter.Write("OPE_LOG_LOG_IN_LDAP_FALSE", 0, 0, "OPE_LOG_FORMNAME_LOGIN", Environment.UserName);
                        break;
                    default:
                        break;
                }

                #region ProgressbarApp
                _client?.Operation(ProgressbarClient.Operations.Message, ProgressbarClient.ShowType.None, null, -1, 0, 0);
                #endregion

                // Masterの起動
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "/_/_/_/_/_/_/_/_/ マスター画面表示 /_/_/_/_/_/_/_/_/");
                // A false DialogResult ends the session. Any other result means a reboot was
                // requested: the service manager is restarted, a new master window is built, and
                // the loop shows it again.
                bool isRetryOpen = true;
                while (isRetryOpen)
                {
                    // ShowDialog blocks this method for the whole working session. Everything
                    // after it runs only once the master window has closed.
                    _masterWindow.ShowDialog();

                    #region ProgressbarApp
                    // The progress window stays up until the first master window closes, then it
                    // is hidden.
                    _client?.Operation(ProgressbarClient.Operations.Hide, ProgressbarClient.ShowType.None, null, -1, 0, 0);
                    #endregion

                    // EndSplash shows the closing form after every master window close, including
                    // the passes that lead to a reboot and a new window.
                    EndSplash(asLogicMain);

                    // DialogResult is a nullable bool, so both true and null take the reboot path.
                    // If ASMServiceManagerReboot fails, it has already closed APLog and called
                    // Shutdown. The early return then skips the backup, the logout and end
                    // entries, the mutex release and ShutdownManagement.
                    if (_masterWindow.DialogResult == false)
                    {
                        isRetryOpen = false;
                    }
                    else
                    {
                        //リブート時のASMSMリブート処理
                        if (ASMServiceManagerReboot() == false)
                        {
                            //リブートなしならそのままシャットダウンへ（backupは実施していないが..）
                            return;
                        }
                        //ASMSMリブート後画面再作成
                        _masterWindow = GetMasterWindow(asLogicMain);
                    }
                    //バックアップ
                    RegistryAssistant.Instance.WriteAllMaintenance();

                }
                // The logout entry is written once, after the loop ends normally. A rebuild pass
                // writes no logout entry.
                if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM30)
                {
                    ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGOUT_ASM30", 0, 0, 0);
                }
                else
                {
                    ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_LOGOUT", 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.FATAL, "App.Main() Error : " + ex);
                // OnExceptionRised closes the open windows and may store the user for a restart.
                // Control then continues to the cleanup below rather than ending the process.
                OnExceptionRised(ex);
            }

            // Releasing the main mutex here lets a new instance start while the shutdown below is
            // still running.
            if(mutexmain != null)
            {
                mutexmain.Close();
            }
            // Clear is called on the AsmMutex made before serviceInit, whether the session ended
            // normally or through the catch above.
            asmMutex.Clear();

            // These end entries are written whether the session ended normally or through the
            // catch above. They are not written on the early return from the reboot path.
            if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM30)
            {
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_END_ASM30", 0, 0, 0);
            }
            else
            {
                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_END", 0, 0, 0);
            }

            // ログテーブルに残すために先に記録してからログクローズ、後でサーバに送る
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.DEBUG, "aflter AddSystemErrorLog: call APLog.Close;Shutdown");
            APLog.Close();
            Shutdown();

            // This runs after Shutdown was requested and after the log was closed, so it does not
            // rely on APLog.
            ShutdownManagement.Instance.Start(true); //バックアップログがないためバックアップ行わない
        }

        /// <summary>初期起動用で各言語固有の書式を取得する</summary>
        /// <param name="language"></param>
        public static void PreSetCulture(string language)
        {
            // Only the calling thread's cultures change. The pool threads used by the Task.Run
            // workers in this class keep their own culture. An unknown culture name makes the
            // CultureInfo constructor throw CultureNotFoundException, which this method does not
            // catch.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(language);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
        }

        /// <summary>カルチャに応じた書式を取得する</summary>
        public static void SetCulture()
        {
            APLog.Print("SetCulrure", APLog.LogLevel.DEBUG, "Culture:" + RegistryAssistant.Instance.Culture);
            // A culture created with the constructor is writable. This is what lets the switch
            // below replace its ShortDatePattern without cloning it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(RegistryAssistant.Instance.Culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(RegistryAssistant.Instance.Culture);

            // Only ShortDatePattern changes. Long date, time and number formats stay as the chosen
            // culture defines them. Each slash in these patterns is replaced by the culture's own
            // date separator, so 5 January 2024 under the default shows as 2024/01/05 only where
            // that separator is a slash.
            switch (RegistryAssistant.Instance.DateFormat)
            {
                case AsDateFormat.SlashYYYYMMDD:
                // Any unlisted format falls back to yyyy/MM/dd, the same as SlashYYYYMMDD.
                default:
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "yyyy/MM/dd";
                    break;
                case AsDateFormat.SlashMMDDYYYY:
                    // Example: 5 January 2024 shows as 01/05/2024, month first.
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                    break;
                case AsDateFormat.SlashDDMMMYYYY:
                    // Example: 5 January 2024 shows as 05/01/2024, day first.
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
                    break;
                case AsDateFormat.SlashDDMMMYYYYendMMM:
                    // MMM is the culture's abbreviated month name, so under an English culture 5
                    // January 2024 shows as 05/Jan/2024.
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd/MMM/yyyy";
                    break;
                case AsDateFormat.MROYYYYMMDD:
                    // MROYYYYMMDD is shown with the month name first, for example "Jan/05/2024".
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "MMM/dd/yyyy";
                    break;
            }
        }

        /// <summary>言語を変更した場合はカレンダーの表示切り替わりを制御する</summary>
        /// <param name="language"></param>
        public static void SetCalendarLanguage(string language)
        {
            MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Start");

            string beforeLanguage = string.Empty;
            string afterLanguage = string.Empty;
            try
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "call GetAsString(LanguageChangeBefore)");
                // If either read throws, the variables keep only what was read before the failure.
                // For example, a failure on the second key leaves the before-language set and the
                // after-language empty.
                beforeLanguage = ConstantManager.Instance.GetAsString("LanguageChangeBefore");

                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "call GetAsString(LanguageChangeAfter)");
                afterLanguage = ConstantManager.Instance.GetAsString("LanguageChangeAfter");
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "言語変更あり　変更前=" + beforeLanguage + ", 変更後=" + afterLanguage);
            }
            catch (Exception)
            {
                APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "No Language: ConstantManager.Instance.GetAsString error");
            }

            // When the registry language equals the recorded before-language, calendars use the
            // after-language. Example: language "ja", before "ja" and after "en-US" give an en-US
            // calendar. With before "de-DE" the calendar stays "ja".
            if (language == beforeLanguage)
            {
                Application.Current.Resources["ASMCalendarLanguage"] = XmlLanguage.GetLanguage(afterLanguage);
            }
            else
            {
                Application.Current.Resources["ASMCalendarLanguage"] = XmlLanguage.GetLanguage(language);
            }

            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, $"End {Application.Current.Resources["ASMCalendarLanguage"]}");

        }

        /// <summary>
        /// Returns true if any adapter other than loopback or tunnel has a 12-character physical
        /// address. Adapters that fail the length check are skipped, including their IP logging.
        /// Any exception makes the result false.
        /// </summary>
        private bool IsMPRIDInfoAvailable()
        {
            MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Start");
            bool IsAvailable = false;
            try
            {
                // OperationalStatus is logged but not tested, so a disconnected adapter that has a
                // 6-byte address still makes the check pass.
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "_/_/_/Adapter.Name=" + adapter.Name);
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Adapter.Description=" + adapter.Description);
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("Adapter.OperationalStatus={0}", adapter.OperationalStatus));
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Adapter.Id=" + adapter.Id); //GUID固定列
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("Adapter.Speed={0}", adapter.Speed));
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("Adapter.Interface type .....: {0}", adapter.NetworkInterfaceType));
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Adapter.Physical Address ...: " + adapter.GetPhysicalAddress().ToString());
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("Adapter.receive only....... : {0}", adapter.IsReceiveOnly));
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("Adapter.Multicast.......... : {0}", adapter.SupportsMulticast));
                    if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback && adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        // A 6-byte MAC prints as 12 hex characters, for example 0011223344AA.
                        // Empty or other lengths are skipped.
                        if (adapter.GetPhysicalAddress().ToString().Length != 12)
                        {
                            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "continue: " + adapter.Name + ":" + adapter.Description);
                            continue;
                        }
                        else
                        {
                            // The loop does not stop at the first adapter that qualifies. It goes
                            // on so that every adapter's details reach the log.
                            if (IsAvailable == false)
                            {
                                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "### This Network is available");
                                IsAvailable = true;
                            }
                        }
                    }
                    // IP addresses of counted adapters, loopback and tunnel are logged for
                    // diagnosis only. They do not affect the result.
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("{0}.GetIPProperties.UnicastAddresses.Count={1}", adapter.Name, properties.UnicastAddresses.Count));
                    foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                    {
                        // Only IPv4 and IPv6 unicast addresses are written to the log.
                        if (unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork || unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                        {
                            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "   unicast.Address=" + unicast.Address.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "catch: " + ex.ToString());
                IsAvailable = false;
            }
            finally
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "finally: Completed Check Valid network adapter");
            }
            return IsAvailable;
        }

        /// <summary> TLS1.3有効化</summary>
        private bool SetRegistoryTLS13()
        {
            // SCHANNEL reads Enabled and DisabledByDefault under the TLS 1.3 Client key in HKLM.
            // Writing 1 and 0 turns the protocol on for client connections.
            string path = "SYSTEM\\CurrentControlSet\\Control\\SecurityProviders\\SCHANNEL\\Protocols\\TLS 1.3\\Client";
            string name = "Enabled";
            string name2 = "DisabledByDefault";
            try
            {
                // The key is created first so that the two value writes have a key to land in. A
                // false from any step returns at once and leaves the later values unwritten.
                if (RegistryRemoteObjectWrapper.CreateRegistryKey(RegistryHive.LocalMachine, path) == false)
                {
                    return false;
                }

                if (RegistryRemoteObjectWrapper.SetRegistryValue(RegistryHive.LocalMachine, path, name, RegistryValueKind.DWord, 1) == false)
                {
                    return false;
                }
                if (RegistryRemoteObjectWrapper.SetRegistryValue(RegistryHive.LocalMachine, path, name2, RegistryValueKind.DWord, 0) == false)
                {
                    return false;
                }
                
                APLog.PrintEx("SetRegistoryTLS13",APLog.LogLevel.INFO, "TLS1.3レジストリ更新成功");
                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("SetRegistoryTLS13", APLog.LogLevel.FATAL, $"ex={ex}");
                return false;
            }
        }

        /// <summary> TLS1.3無効化</summary>
        private void DelRegistoryTLS13()
        {
            APLog.PrintEx("DelRegistoryTLS13", APLog.LogLevel.INFO, "TLS1.3レジストリ削除");
            string path = "SYSTEM\\CurrentControlSet\\Control\\SecurityProviders\\SCHANNEL\\Protocols\\TLS 1.3\\Client";
            string name = "Enabled";
            string name2 = "DisabledByDefault";
            try
            {
                // Removing both values leaves the TLS 1.3 client setting to the operating system
                // default. Their results are ignored, and only exceptions are logged.
                RegistryRemoteObjectWrapper.DelRegistryValue(RegistryHive.LocalMachine, path, name);
                RegistryRemoteObjectWrapper.DelRegistryValue(RegistryHive.LocalMachine, path, name2);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("DelRegistoryTLS13", APLog.LogLevel.FATAL, $"ex={ex}");
            }
        }

        /// <summary>
        /// This matches only the exact process name, in every session visible to this user. An
        /// exception from Kill is not caught here.
        /// </summary>
        public static void CheckLiveIP()
        {

            APLog.Print("CheckLiveIP", APLog.LogLevel.DEBUG, "Start");

            // ProcessName carries no ".exe" extension, and the == comparison is ordinal and
            // case-sensitive.
            foreach (Process proc in Process.GetProcesses())
            {
                // プロセス名が一致したら終了.
                if (proc.ProcessName == "asm300liveIP")
                {
                    proc.Kill();
                }
            }
        }

        /// <summary>
        /// Builds a fresh master window bound to the shared AsLogicMain. Application_Startup calls
        /// it once before the splash screen and again for each reboot pass.
        /// </summary>
        private MasterWindow GetMasterWindow(AsLogicMain asLogic)
        {
            var masterWindow = new MasterWindow();
            // IsAutoLogin is reset for every new window. Application_Startup sets it only once, on
            // the first window, so a window rebuilt after a reboot is never marked auto-login.
            masterWindow.IsAutoLogin = false;
            masterWindow.AsLogic = asLogic;
            // MainWindow is reassigned each time, so after a reboot pass Application.MainWindow
            // points at the new window.
            Application.Current.MainWindow = masterWindow;
            return masterWindow;
        }

        /// <summary>
        /// スプラッシュ画面の表示
        /// 起動モード: 0 ログインID/パスワードで起動
        ///             1 ASDB_FW自動ログイン
        ///             2 シングルサインオン
        ///             3 シングルサインオン失敗
        ///             4 評価用ライセンスで起動
        ///            10 CAL自動ログイン控除失敗
        /// </summary>
        /// <param name="adminFlg"></param>
        /// <param name="logOnFlg"></param>
        /// <param name="autoLogOnFlg"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        private int ShowSplash(out AdminType adminFlg, out bool logOnFlg, out bool autoLogOnFlg, out string userID)
        {
            // Every out parameter first gets its not-logged-in value. Modes 0 and 3 therefore
            // return NotPermitted, false, false and an empty user ID, unless the restart record
            // below overrides them.
            int retCode = 0;
            adminFlg = AdminType.NotPermitted;
            logOnFlg = false;
            autoLogOnFlg = false;
            userID = "";
            SplashWindow dialog = new SplashWindow();
            ASMWindowState state = WindowStateAssistant.ReadWindowStateInfo();
            // A stored scale of 0 is treated as no saved state. Example: a 600 by 400 splash with
            // scale 1.5 becomes a fixed 900 by 600 window.
            if (state != null && state.MasterWindowInfo.Scale != 0)
            {
                // Width and height are pinned with min and max equal, so the scaled splash screen
                // cannot be resized.
                dialog.Width = dialog.MinWidth = dialog.MaxWidth = dialog.Width * state.MasterWindowInfo.Scale;
                dialog.Height = dialog.MinHeight = dialog.MaxHeight = dialog.Height * state.MasterWindowInfo.Scale;
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen; //子ウィンドウ位置補正
                dialog.HorizontalAlignment = HorizontalAlignment.Stretch; //子ウィンドウ位置補正
            }
            // ShowDialog blocks until the splash window closes. Its AutoLogOn, SingleSignOn,
            // UserId and AdminFlag properties are read afterwards.
            dialog.ShowDialog();
            //#433
            if (dialog.AutoLogOn == true)
            {
                autoLogOnFlg = true;
                userID = dialog.UserId;
                adminFlg = dialog.AdminFlag;
                // Mode 1 takes the user and the admin flag straight from the splash window.
                retCode = 1;
            }
            else if (dialog.SingleSignOn == true)
            {
                ADConnectModel adconnInfo = new ADConnectModel();
                // The stored AD logon user and password are fetched from ASDB and passed to the
                // LDAP lookup.
                ASDBRemoteObjectWrapper.GetADConnectInfo(ref adconnInfo);
                int errorCode;
                // errorCode 0 with no user means the credentials were rejected. Any other code is
                // treated as a connection error.
                UserDataModel userInfo = Lorvolin.Bus.Asx.Logic.Equipments.Common.ADAccess.GetLDAPUser(adconnInfo.LogonUser, adconnInfo.LogonPassword, true, out errorCode);
                if (userInfo != null)
                {
                    autoLogOnFlg = true;
                    userID = userInfo.UserId;
                    int startMonitorStatus = userInfo.StartMonitorStatus;
                    int startMonitorGroup = userInfo.StartMonitorGroup;
                    int startMonitorSequence = userInfo.StartMonitorSequence;
                    // AdminFlag is stored as an int on the user model and cast straight to
                    // AdminType.
                    adminFlg = (AdminType)userInfo.AdminFlag;
                    retCode = 2;
                }
                else
                {
                    if (errorCode == 0)
                    {
                        MessageBox.Show(MainAPResource.LOF_MSG_LOGIN_MISTAKE,
                            MainAPResource.LOF_MSG_LOGIN_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning,
                            MessageBoxResult.OK);
                    }
                    else
                    {
                        MessageBox.Show(MainAPResource.LOF_MSG_CONNECT_ERROR,
                            MainAPResource.LOF_MSG_LOGIN_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning,
                            MessageBoxResult.OK);
                    }
                    // Mode 3 leaves autoLogOnFlg false, so Application_Startup preloads no
                    // permissions for anyone.
                    retCode = 3;
                }
            }
            else if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM30 && ConstantManager.Edition != ConstantManager.EditionType.ReferenceLicense)
            {
                // Reference-licence ASM30 installs skip this branch and stay in mode 0. In mode 4
                // the admin user stored in ASDB becomes the login user with no dialog input.
                autoLogOnFlg = true;
                AdminUserSettingModel mod = null;
                ASDBRemoteObjectWrapper.GetAdminUserInfo(ref mod);
                userID = mod.UserId;
                adminFlg = (AdminType)mod.AdminFlag;
                retCode = 4;
            }

            // This value is written by OnExceptionRised before an automatic restart, so the
            // restarted application logs the same user back in.
            string userId = ExceptionManager.ReadLogOnInfoFromRegistry();
            // The restart record overrides modes 0, 2, 3 and 4 but never mode 1. adminFlg is not
            // touched here, so a mode-5 login keeps the flag from the earlier branch, for example
            // NotPermitted after mode 0.
            if (userId != null && !dialog.AutoLogOn)
            {
                autoLogOnFlg = true;
                userID = userId;
                retCode = 5;
            }

            // Utils.AdminFlag is set on every path, including NotPermitted when no login mode
            // applied.
            Utils.AdminFlag = adminFlg;

            return retCode;
        }

        /// <summary>
        /// スプラッシュ画面の消去
        /// </summary>
        /// <param name="asLogicMain"></param>
        private static void EndSplash(AsLogicMain asLogicMain)
        {
            // EndSplashForm is a Windows Forms form. This is why sizes are cast to int and fonts
            // and positions use System.Drawing types.
            EndSplashForm endForm = new EndSplashForm(asLogicMain);

            //窓の大きさとフォントサイズに倍率を適用する
            ASMWindowState state = WindowStateAssistant.ReadWindowStateInfo();
            if (state != null && state.MasterWindowInfo.Scale != 0)
            {
                //窓の大きさ
                endForm.Width = (int)(endForm.Width * state.MasterWindowInfo.Scale);
                // Sizes are truncated to whole pixels. Example: a 301-pixel width with scale 1.5
                // becomes 451.
                endForm.Height = (int)(endForm.Height * state.MasterWindowInfo.Scale);

                //フォント
                endForm.Message.Width = (int)(endForm.Message.Width * state.MasterWindowInfo.Scale);
                endForm.Message.Height = (int)(endForm.Message.Height * state.MasterWindowInfo.Scale);
                // The font is rebuilt with the same family at the scaled size, so 12 points with
                // scale 1.5 becomes 18 points. This constructor gives the new font the regular
                // style.
                endForm.Message.Font = new System.Drawing.Font(endForm.Message.Font.FontFamily, (float)(endForm.Message.Font.Size * state.MasterWindowInfo.Scale));
                //再配置
                endForm.Message.Location = new System.Drawing.Point(endForm.Width / 2 - endForm.Message.Width / 2, endForm.Height / 2 - endForm.Message.Height / 2);
                // The primary screen is used no matter which screen the master window was on.
                int scrmaxH = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                int scrmaxW = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

                // The form is centred on the primary screen. Example: a 1920-wide screen and a
                // 400-wide form give x = 760.
                endForm.Location = new System.Drawing.Point(scrmaxW / 2 - endForm.Width / 2, scrmaxH / 2 - endForm.Height / 2);

            }
            // The form is modal, so this call returns only when the form closes itself. It is then
            // disposed right away.
            endForm.ShowDialog();
            endForm.Dispose();
            endForm = null;
        }
        
        /// <summary>運用アプリの多重起動チェック(注! Ini処理(ReadConstantファイル)より前に行うこと)</summary>
        /// <param name="mutexmain"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private static bool CheckDuplicationStarting(out Mutex mutexmain, out string errMsg)
        {
            //必要に応じてmargeappのMutexチェックを行うと良い、processの確認があてになるかどうかは保留
            //Mutex名の指定
            string mutexmainName = MainAPResource.APPMAIN_MUTEXNAME;

            //Mutexの作成
            mutexmain = new Mutex(false, mutexmainName);
            //Mutexを得られるか調べる
            if (!WaitMutex(mutexmain))
            {
                //サービスマネージャは常駐するのでMUTEXチェックできない。
                APLog.Print("CheckDuplicationStarting", APLog.LogLevel.INFO, "運用アプリ重複起動");
                if(mutexmain != null)
                {
                    mutexmain.Close();
                }
                errMsg = MainAPResource.ERR_MSG_DUPLICATIONMAINBOOT;
                return false;
            }
            // On success the mutex stays owned by the calling UI thread and goes back through the
            // out parameter. The caller closes it only at the end of the session.
            errMsg = "";
            return true;
        }

        /// <summary>運用アプリの多重起動チェック(起動直後のチェック)</summary>
        /// <returns></returns>
        private static bool PreCheckDuplicationStarting()
        {
            bool retValue = false;
            //必要に応じてmargeappのMutexチェックを行うと良い、processの確認があてになるかどうかは保留
            //Mutex名の指定
            string mutexmainName = MainAPResource.APPMAIN_MUTEXNAME;

            //Mutexの作成
            Mutex mutexmain = new Mutex(false, mutexmainName);
            //Mutexを得られるか調べる
            if (WaitMutex(mutexmain))
            {
                // Ownership is given back at once, so this probe never holds the mutex. The real
                // hold starts later in CheckDuplicationStarting, which opens the same resource
                // name.
                mutexmain?.ReleaseMutex();
                retValue = true;
            }
            if(mutexmain != null)
            {
                mutexmain.Close();
            }
            return retValue;
        }

        /// <summary>運用アプリの多重起動チェック</summary>
        /// <param name="mutex"></param>
        /// <returns></returns>
        private static bool WaitMutex(Mutex mutex)
        {
            //すぐに結果を返してほしいときは、WaitOne(0, false)
            try
            {
                //Mutexが得られるか調べる
                return mutex.WaitOne(0, false);
            }
            catch (AbandonedMutexException e)
            {
                //別アプリケーションがMutexを破棄しないで終了した時
                APLog.Print("Program.WaitMutex", APLog.LogLevel.FATAL, e.ToString());
            }
            // A timeout of 0 returns at once without waiting. An abandoned mutex is logged and
            // counted as not acquired, so both callers take their duplicate-start path.
            return false;
        }

        /// <summary>
        /// 発生したException情報をログに記録し、その後の対応を決定する。
        /// </summary>
        /// <param name="e"></param>
        private static void OnExceptionRised(Exception e)
        {
            // The outer try makes this method swallow its own failures. Nothing thrown while
            // handling the exception reaches the handler or the session catch that called it.
            try
            {

                #region "エラーメッセージ表示"

                // OutOfMemoryのチェック処理を実装
                try
                {
                    Exception innerException = e;
                    // Walks to the innermost exception, because an out-of-memory error usually
                    // arrives wrapped.
                    while (innerException?.InnerException != null)
                    {
                        // Example: a TargetInvocationException wrapping an OutOfMemoryException
                        // ends on the OutOfMemoryException.
                        innerException = innerException.InnerException;
                    }

                    // The type name is compared exactly, so subclasses of OutOfMemoryException do
                    // not match.
                    if (innerException.GetType().ToString().Equals("System.OutOfMemoryException"))
                    {
                        // The memory warning is chosen by lineup. It is shown before the windows
                        // are closed, while the master window may still be visible.
                        if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM30)
                        {
                            MessageBox.Show(SettingMessageResource.ERR_MSG_OUT_OF_MEMORY_ASM30,
                                MainAPResource.ERR_MSG_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Stop,
                                MessageBoxResult.OK);
                        }
                        else
                        {
                            MessageBox.Show(SettingMessageResource.ERR_MSG_OUT_OF_MEMORY,
                                MainAPResource.ERR_MSG_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Stop,
                                MessageBoxResult.OK);
                        }
                    }

                    // Every WPF window of the application is closed. The first Close that throws
                    // ends this loop, the inner catch logs it, and the restart handling below
                    // still runs.
                    foreach (Window window in Current.Windows)
                    {
                        // The exact type is compared, so a window derived from MasterWindow keeps
                        // its Closing handler.
                        if (window.GetType() == typeof(MasterWindow))
                        {
                            //MasterWindowの場合、CloseイベントでFALSE判定されないように
                            //イベントハンドラを除外する
                            MasterWindow mtWindow = window as MasterWindow;
                            // The Closing handler is removed first so the master window cannot
                            // cancel its own close during error handling.
                            window.Closing -= mtWindow.MasterWindow_Closing;
                        }
                        window.Close();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("OnExceptionRised", APLog.LogLevel.FATAL, "try-try-catch ex=" + ex.ToString());
                }

                // While the session is ending, no restart or reinstall handling is done.
                if (_shutDownMiddle == false)
                {
                    // HandleException decides what follows from the exception. Only None,
                    // Reinstall and DBMalfunction have their own handling here.
                    ExceptionHandleResult result = ExceptionManager.Instance.HandleException(e);
                    switch (result)
                    {
                        case ExceptionHandleResult.None:

                            // 再起動
                            // 再起動時に起動前認証が行われないので、その対策
                            UserInfo loginUserInfo = PermissionController.Instance.LogOnUserInfo;
                            // Without a logged-in user nothing is written for the restarted
                            // process to pick up. The reboot entry is still attempted below.
                            if (loginUserInfo != null)
                            {
                                // The user ID is saved so the restarted application can log in
                                // again without the login screen (mode 5 in ShowSplash).
                                ExceptionManager.WriteLogOnInfoToRegistry(loginUserInfo.UserId);
                            }
                            // システムログのリブート記録は再起動させるという正常動作時に行う
                            try
                            {
                                ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_OPERATIVESOFT_REBOOT", 0, 0, 0);
                            }catch(Exception)
                            {
                                // 何もしない（アプリが再起動するので終了）
                            }
                            break;

                        case ExceptionHandleResult.Reinstall:

                            // Reinstall and DBMalfunction only show a stop message. No user is
                            // saved and no reboot entry is written for them.
                            MessageBox.Show(SettingMessageResource.ERR_MSG_REINSTALL,
                                            MainAPResource.ERR_MSG_TITLE,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Stop,
                                            MessageBoxResult.OK);

                            break;

                        case ExceptionHandleResult.DBMalfunction:

                            MessageBox.Show(SettingMessageResource.ERR_MSG_DBMALFUNCTION,
                                            MainAPResource.ERR_MSG_TITLE,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Stop,
                                            MessageBoxResult.OK);
                            break;

                        default:

                            break;
                    }
                }
                else
                {
                    APLog.Print("OnExceptionRised", APLog.LogLevel.FATAL, "_shutDownMiddle=true");
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("OnExceptionRised", APLog.LogLevel.FATAL, "try-try-catch-catch ex=" + ex.ToString());
            }

            #endregion
        }

        /// <summary>
        /// Returns false only after 60 seconds of failed status calls, having already called
        /// Shutdown. A status other than 1 without an exception waits 100 ms and does not count
        /// toward the limit.
        /// </summary>
        private bool ASMServiceManagerReboot()
        {
            MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Start");
            //リブートダイアログが出ている場合を見越してSMを再起動->初期化しサービスの帰りを待つ
            ASDBRemoteObjectWrapper.ASMServiceManagerReboot();
            const int limit1 = 60 * 1000;
            int elapsedTime = 0;
            while (true) //サざーに準備ができるまで。
            {
                try
                {
                    int status = SMRemoteObjectManager.Instance.DBMaintenance.GetStatus();
                    if (status == 1)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                catch (Exception)
                {
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.INFO, "SMRemoteObjectManager.Instance.DBMaintenance.GetStatus()");
                    Thread.Sleep(1000);
                    elapsedTime += 1000;
                }
                // elapsedTime grows in steps of 1000, so the equality test is reached exactly at
                // 60 failures.
                if (elapsedTime == limit1)
                {
                    //なんらかトラブルあり
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "Now data updateing. Please wait and restart.");
                    MessageBox.Show("Now data updateing. Please wait and restart.");
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "call APLog.Close;Shutdown");
                    APLog.Close();
                    // This is the Application instance Shutdown. The false return makes
                    // Application_Startup return as well.
                    Shutdown();
                    return false;
                }
            }

            // The settings are re-read up to 5 times, one second apart. After the fifth failure
            // the method still returns true.
            for (int i = 0; i < 5; i++)
            {
                // The same two reads as before the first master window are made again, so the
                // rebuilt window starts from freshly read settings.
                try
                {
                    RegistryAssistant.Instance.ReadSettingData(); //装置登録更新対応
                    RegistryAssistant.Instance.ReadAllMaintenance();
                }
                catch (Exception)
                {
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "RegistryAssistant.Instance.ReadSettingData()");
                    Thread.Sleep(1000);
                    continue;
                }
                break;
            }
            return true;
        }

        #region ライセンス操作

        /// <summary>
        /// ライセンス情報の取得
        /// </summary>
        /// <returns>処理結果</returns>
        private bool CheckMainLicence()
        {
            MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Start");
            bool ret = false;
            // GetRegistry(true) runs again here, and readiness is then checked the same way as in
            // Application_Startup.
            LicenceKeyManage.Instance.GetRegistry(true);
#pragma warning disable S2589
            if (LicenceKeyManage.Instance.RegistryAccessReady == false)
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "RegistryAccessReady == false");
                return ret;
            }
#pragma warning restore S2589

            // 登録情報確認
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "call RegistKeyInfoMainRegisted");
            RegistKeyInfoMain regist = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;

            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "インストールされている商品種別を確認する");
            LicenceKeyManage.SoftCategory softCategory;
            // Unlike the label code in Application_Startup, any model other than ASM30, ASM30NW or
            // ASM300CH counts as ASM300 here.
            int model = int.Parse(LicenceKeyManage.Instance.InstallationInfo.ModelCode, NumberStyles.HexNumber);
            if (model == (int)LicenceKeyManage.ModelDefinitionValue.ASM30 || model == (int)LicenceKeyManage.ModelDefinitionValue.ASM30NW)
            {
                softCategory = LicenceKeyManage.SoftCategory.ASM30;
            }
            else if (model == (int)LicenceKeyManage.ModelDefinitionValue.ASM300CH)
            {
                softCategory = LicenceKeyManage.SoftCategory.ASM300CH;
            }
            else
            {
                softCategory = LicenceKeyManage.SoftCategory.ASM300;
            }
            // An installed model that does not match the registered soft category always goes to
            // the explanation window, whatever the licence category.
            if ((int)softCategory != regist.SoftCategory)
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "登録説明画面表示 call RegistExplanation");
                ret = RegistExplanation();
            }
            else if (regist.Category == (int)LicenceKeyManage.RegistKeyCategory.Actual)
            {
                // Actual, Maintenance, Standard, CAL and ReferenceLicense pass without any window.
                // Only Promotion and unlisted categories show one.
                ret = true;
            }
            else if (regist.Category == (int)LicenceKeyManage.RegistKeyCategory.Maintenance)
            {
                ret = true;
            }
            else if (regist.Category == (int)LicenceKeyManage.RegistKeyCategory.Promotion)
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "登録促進メッセージ表示 call RegistPromotion");
                // If the promotion window is declined, the explanation window gets a second
                // chance.
                ret = RegistPromotion();
                if (!ret)
                {
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "標準の登録説明画面表示 call RegistExplanation");
                    ret = RegistExplanation();
                }
            }
            else if (regist.Category == (int)LicenceKeyManage.RegistKeyCategory.Standard)
            {
                ret = true;
            }
            else if (regist.Category == (int)LicenceKeyManage.RegistKeyCategory.CAL)
            {
                ret = true;
            }

            else if (regist.Category == (int)LicenceKeyManage.RegistKeyCategory.ReferenceLicense)
            {
                ret = true;
            }
            else
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "else 標準の登録説明画面表示 call RegistExplanation");
                ret = RegistExplanation();
            }

            return ret;
        }

        /// <summary>
        /// Builds the option and plugin lists and sets Edition, Lineup and Destination. It returns
        /// false only if registry access is lost after CreateRegistry.
        /// </summary>
        private bool SetLicenceInfo()
        {
            MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Start");
            List<RegistKeyInfoOption> lRegistKeyInfoOption = LicenceKeyManage.Instance.RegistKeyInfoOption;
            List<LicenceKeyManage.OptionFunction> lOptionList = new List<LicenceKeyManage.OptionFunction>();
            List<string> lPluginNameList = new List<string>();
            bool isTemporary = false;
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("lRegistKeyInfoOption.Count:{0}", lRegistKeyInfoOption.Count));

            // Options of any category other than Actual or Promotion add nothing to either list.
            for (int i = 0; i < lRegistKeyInfoOption.Count; i++)
            {
                // 通常はここに来る
                if (lRegistKeyInfoOption[i].Category == (int)LicenceKeyManage.RegistKeyCategory.Actual)
                {
                    // Function is stored as an int and cast straight to OptionFunction.
                    lOptionList.Add((LicenceKeyManage.OptionFunction)lRegistKeyInfoOption[i].Function);
                    if (lRegistKeyInfoOption[i].PluginName != null)
                    {
                        APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("lRegistKeyInfoOption[{0}]:{1}", i, lRegistKeyInfoOption[i].PluginName));
                        lPluginNameList.Add(lRegistKeyInfoOption[i].PluginName);
                    }
                }
                else if (lRegistKeyInfoOption[i].Category == (int)LicenceKeyManage.RegistKeyCategory.Promotion)
                {
                    int lPeriod = 0;
                    // A promotion option counts only inside its period and after StartDate. Any
                    // such option marks the edition as a term edition.
                    if (LicenceKeyManage.Instance.CheckRegistKeyPeriod(lRegistKeyInfoOption[i].RegistrationDate, ref lPeriod))
                    {
                        // StartDate comes from LicenceKeyManage. A promotion option inside its
                        // period but before StartDate adds nothing and does not make the edition a
                        // term edition.
                        if (DateTime.Now > LicenceKeyManage.Instance.StartDate)
                        {
                            lOptionList.Add((LicenceKeyManage.OptionFunction)lRegistKeyInfoOption[i].Function);
                            if (lRegistKeyInfoOption[i].PluginName != null)
                            {
                                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("lRegistKeyInfoOption[{0}]:{1}", i, lRegistKeyInfoOption[i].PluginName));
                                lPluginNameList.Add(lRegistKeyInfoOption[i].PluginName);
                            }
                            isTemporary = true;
                        }
                    }
                    else
                    {
                        // An expired simultaneous-monitors option has its monitor limit brought
                        // back down.
                        if (lRegistKeyInfoOption[i].Function == (int)LicenceKeyManage.OptionFunction.ASMSimultaneousMonitors)
                        {
                            // 期限切れ時、後始末
                            ASDBRemoteObjectWrapper.LiveMonitorMaxCompensation();
                        }
                    }
                }
            }
            // Empty lists leave the previous OptionList and PluginList unchanged.
            if (lOptionList.Count != 0)
            {
                ConstantManager.OptionList = lOptionList;
            }
            if (lPluginNameList.Count != 0)
            {
                ConstantManager.PluginList = lPluginNameList;
            }
            // ConstantManager.OptionListの設定後、最大アラーム件数の変更
            ConstantManager.Instance.ChangeMaxAlarmLog();
            RegistKeyInfoMain lRegistKeyRegistTemp = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;
            // The main registration decides Edition. isTemporary only turns Actual into ExtTerm
            // and Maintenance into MaintenanceTerm. A category not listed leaves Edition as it
            // was.
            if (lRegistKeyRegistTemp.Category == (int)LicenceKeyManage.RegistKeyCategory.Actual)
            {
                if (isTemporary)
                {
                    ConstantManager.Edition = ConstantManager.EditionType.ExtTerm;
                }
                else
                {
                    ConstantManager.Edition = ConstantManager.EditionType.Regular;
                }
            }
            else if (lRegistKeyRegistTemp.Category == (int)LicenceKeyManage.RegistKeyCategory.Maintenance)
            {
                if (isTemporary)
                {
                    ConstantManager.Edition = ConstantManager.EditionType.MaintenanceTerm;
                }
                else
                {
                    ConstantManager.Edition = ConstantManager.EditionType.Maintenance;
                }
            }
            else if (lRegistKeyRegistTemp.Category == (int)LicenceKeyManage.RegistKeyCategory.Promotion)
            {
                ConstantManager.Edition = ConstantManager.EditionType.Promotion;
            }
            else if (lRegistKeyRegistTemp.Category == (int)LicenceKeyManage.RegistKeyCategory.Standard)
            {
                ConstantManager.Edition = ConstantManager.EditionType.Standard;
            }
            else if (lRegistKeyRegistTemp.Category == (int)LicenceKeyManage.RegistKeyCategory.CAL)
            {
                ConstantManager.Edition = ConstantManager.EditionType.CAL;
            }
            else if (lRegistKeyRegistTemp.Category == (int)LicenceKeyManage.RegistKeyCategory.ReferenceLicense)
            {
                ConstantManager.Edition = ConstantManager.EditionType.ReferenceLicense;
            }
            
            //リロンチランチャー機能 ライセンス判定
            if (lRegistKeyRegistTemp.SoftCategory == (int)LicenceKeyManage.SoftCategory.ASM300 || lRegistKeyRegistTemp.SoftCategory == (int)LicenceKeyManage.SoftCategory.ASM300CH)
            {
                // ASM300 and ASM300CH licences share the ASM300 lineup. Any other soft category
                // leaves Lineup unchanged.
                ConstantManager.Lineup = ConstantManager.LineupValue.ASM300;
            }
            else if (lRegistKeyRegistTemp.SoftCategory == (int)LicenceKeyManage.SoftCategory.ASM30)
            {
                ConstantManager.Lineup = ConstantManager.LineupValue.ASM30;
            }

            // 国番号確認
            InstallationInfo installFinalRegisted = LicenceKeyManage.Instance.InstallationInfo;

            // Code 0 is domestic. Codes 1, 2 and 3 are foreign. Code 6 chooses by the default
            // language, and any other code becomes Unknown.
            if (installFinalRegisted.DestinationsCode == 0)
            {
                ConstantManager.Destination = ConstantManager.DestinationType.Domestic;
            }
            else if (installFinalRegisted.DestinationsCode == 1 ||
                     installFinalRegisted.DestinationsCode == 3 ||
                     installFinalRegisted.DestinationsCode == 2)
            {
                ConstantManager.Destination = ConstantManager.DestinationType.Foleign;
                // LanguageDefault is read from the ASM300_Constant registry section. Only "zh-CN"
                // changes Foreign, and other languages leave it as it was.
                string language = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Constant", "LanguageDefault");
                if (language == "zh-CN")
                {
                    ConstantManager.Foreign = ConstantManager.ForeignType.Chinese;
                }
            }
            else if (installFinalRegisted.DestinationsCode == 6)
            {
                string language = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Constant", "LanguageDefault");
                if (language == "ja")
                {
                    // Code 6 with "ja" counts as domestic. Every other language counts as foreign,
                    // with the same Chinese check as codes 1 to 3.
                    ConstantManager.Destination = ConstantManager.DestinationType.Domestic;
                }
                else
                {
                    ConstantManager.Destination = ConstantManager.DestinationType.Foleign;
                    if (language == "zh-CN")
                    {
                        ConstantManager.Foreign = ConstantManager.ForeignType.Chinese;
                    }
                }
            }
            else
            {
                // CH(AU/NZ)対応で旧パッケージ間のアップグレードで初めて起動。「ロック解除」ボタンでRegist.xmlを作成する
                ConstantManager.Destination = ConstantManager.DestinationType.Unknown;
            }

            // ASDBに利用日を記載する（ほかのプロセスに影響、初めのみに行う）
            // 以下の2つはレジストがきちんと作られたのが確認できたタイミングで記入する
            DateTime approvePromotionTime = new DateTime(0);

            // The "s" format is the sortable form yyyy-MM-ddTHH:mm:ss.
            LicenceKeyManage.Instance.CreateRegistry(DateTime.Now.ToString("s", null), 5, approvePromotionTime);
            // CreateRegistry runs after Edition, Lineup and Destination are already set. A false
            // here ends startup but leaves those values in place.
            if (LicenceKeyManage.Instance.RegistryAccessReady == false)
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "LicenceKeyManage.Instance.RegistryAccessReady == false");
                return false;
            }

            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Lineup  " + ((int)ConstantManager.Lineup).ToString("d"));
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Type  " + ((int)ConstantManager.Edition).ToString("d"));
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Destination  " + ((int)ConstantManager.Destination).ToString("d"));
            // This lists ConstantManager.OptionList. It still holds the previous list when no
            // option was collected above.
            foreach (LicenceKeyManage.OptionFunction item in ConstantManager.OptionList)
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Option  " + ((int)item).ToString("d"));
            }
            return true;
        }

        /// <summary>
        /// リソースの取得
        /// 再発行機能
        /// </summary>
        /// <returns></returns>
        private bool RegistExplanation()
        {
            LicenceExplanationWindow window = new LicenceExplanationWindow();
            // ShowDialog returns a nullable bool, so only an explicit true counts as success.
            // Closing the window any other way returns false.
            return window.ShowDialog() == true;
        }

        private bool RegistPromotion()
        {
            LicencePromotionWindow window = new LicencePromotionWindow();
            // The same rule as RegistExplanation applies: only a true DialogResult counts as
            // accepted.
            return window.ShowDialog() == true;
        }

        #endregion

        #region 管理者ユーザー

        /// <summary>
        /// Returns true if the admin exists or was just created. The read exception is also
        /// swallowed when adminModel ends up set, and then the result stays true.
        /// </summary>
        private bool CheckAdmin()
        {
            MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Start");

            // １件目作成
            bool ret = true;
            Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.AdminUserSettingModel adminModel = null;
            try
            {
                // When this call succeeds, ret stays true without the returned model being looked
                // at.
                ASDBRemoteObjectWrapper.GetAdminUserInfo(ref adminModel);
            }
            catch
            {
                // 存在しない場合はここに来る。
                if (adminModel == null)
                {
                    if (ConstantManager.Edition == ConstantManager.EditionType.ReferenceLicense)
                    {
                        // 出荷検査用ライセンスの場合は強制的に管理者を作成する
                        UserSettingDataModel lModel = AdminRegistWindow.GetNewAdminUser();
                        //ユーザーID等はASMSMにハードコードしたものを使用する
                        lModel.UserId = "AdminSetupReferenceLicense";
                        // This produces a 10-character password with no minimum number of
                        // non-alphanumeric characters.
                        lModel.NewPassword = Membership.GeneratePassword(10, 0);
                        // Password and NewPassword get the same generated value, which this method
                        // does not show or keep anywhere else.
                        lModel.Password = lModel.NewPassword;
                        // AddUserInfo returning 0 is taken as success. Any other code makes
                        // CheckAdmin fail, and startup ends.
                        ret = ASDBRemoteObjectWrapper.AddUserInfo(lModel) == 0;
                    }
                    else
                    {
                        AdminRegistWindow window = new AdminRegistWindow();
                        // For other editions the admin registration window decides. Anything but a
                        // true DialogResult ends startup.
                        ret = window.ShowDialog() == true;
                    }
                }
                // サーバ接続エラーの場合は何もしない
            }
            return ret;
        }
        #endregion

        #region ファイル移動

        /// <summary>ファイル移動状態チェック</summary>
        private bool CheckCommonFile(out string errMessage)
        {
            try
            {
                bool result = false;
                string message = string.Empty;

                // The machine-wide state is read once to choose a branch. The FileMove dialog
                // branch then keeps reading it again until the move ends.
                RegistryMove.FileMoveState num = RegistryMove.GetFileMoveStateLocalMachine();
                APLog.Print("CheckCommonFile", APLog.LogLevel.DEBUG, string.Format("FileMoveState: {0}", num));
                switch (num)
                {
                    // いかなるアップグレードを行ってもユーザーファイルがこの状態になることはないはず
                    case RegistryMove.FileMoveState.None:
                        message = SettingMessageResource.FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT;
                        result = false;
                        //バージョンアップ後初回起動フラグを削除
                        RegistryMove.DelFileMoveOpeFirstTime(false);
                        break;

                    case RegistryMove.FileMoveState.Finish: //移動済(移動先に存在する)
                    case RegistryMove.FileMoveState.Skip: //移動済(移動先に存在しない)
                        result = true;
                        //バージョンアップ後初回起動フラグを削除
                        RegistryMove.DelFileMoveOpeFirstTime(false);
                        break;

                    case RegistryMove.FileMoveState.FileMove:

                        // GetRemainingTime reports -1 when the time is unknown. Example: 3 waits
                        // without a dialog, while -1 or 7 shows the progress dialog.
                        int num3 = RegistryMove.GetRemainingTime();
                        // With a known remaining time under 5, the wait runs on the UI thread
                        // without a dialog.
                        if (num3 != -1 && num3 < 5)
                        {
                            // WaitingFinish blocks the UI thread with one-second sleeps until the
                            // state leaves FileMove and FileMoveSharing.
                            result = WaitingFinish(ref message);
                        }
                        else
                        {
                            APLog.Print("CheckCommonFile", APLog.LogLevel.DEBUG, "FileMove ProgressBar Start");
                            // This dialog passes COM_MSG_CLOSE as its third argument, where the
                            // service dialogs pass null.
                            EquipmentProgressView fileMoveMsg = new EquipmentProgressView(System.Windows.Visibility.Visible
                                                                                            , null
                                                                                            , MainAPResource.COM_MSG_CLOSE
                                                                                            , null);

                            fileMoveMsg.ContentRendered += async (sender3, e3) =>
                            {
                                await Task.Run(() =>
                                {
                                    APLog.Print("CheckCommonFile", APLog.LogLevel.DEBUG, "FileMove ProgressBar Display");
                                    double progress = -1;
                                    double speed = -1;
                                    long remine = -1;

                                    // A first-launch time saved by an earlier cancelled run is
                                    // reused, so progress keeps counting from that launch.
                                    DateTime opeFirstTime = RegistryMove.GetFileMoveOpeFirstTime();
                                    DateTime startTime = RegistryMove.GetFileMoveStartTime();
                                    //FileMoveStartTimeが設定されていない場合、FileMoveOpeFirstTimeが前回値となっている場合(起動に失敗し再起動した場合など)
                                    if (opeFirstTime == DateTime.MinValue || opeFirstTime < startTime)
                                    {
                                        // Example: if the saved first-launch time is earlier than
                                        // this move's start time, it belongs to an older move and
                                        // is replaced by now.
                                        opeFirstTime = DateTime.Now;
                                    }

                                    while (true)
                                    {
                                        //Cancel実行された場合はループを抜ける
                                        if (fileMoveMsg.IsCanceled == true)
                                        {
                                            APLog.Print("CheckCommonFile", APLog.LogLevel.DEBUG, "FileMove Cancel");
                                            result = false;
                                            message = string.Empty;
                                            // The first-launch time is kept on cancel, so the next
                                            // launch continues the same progress count.
                                            RegistryMove.SetFileMoveOpeFirstTime(opeFirstTime);
                                            break;
                                        }

                                        // The state is read again on every pass. The result,
                                        // message and first-launch time written by this worker are
                                        // read by the outer method after ShowDialog returns.
                                        num = RegistryMove.GetFileMoveStateLocalMachine();

                                        if (num == RegistryMove.FileMoveState.Finish || num == RegistryMove.FileMoveState.Skip)
                                        {
                                            result = true;
                                            // The bar is forced to 100 before the dialog closes on
                                            // success.
                                            fileMoveMsg.ProgressChange(100);

                                            //バージョンアップ後初回起動フラグを削除
                                            RegistryMove.DelFileMoveOpeFirstTime(false);
                                            break;
                                        }

                                        // Any state other than Finish, Skip, FileMove or
                                        // FileMoveSharing ends the wait. Its message is chosen the
                                        // same way as in the outer switch.
                                        if (num != RegistryMove.FileMoveState.FileMove && num != RegistryMove.FileMoveState.FileMoveSharing)
                                        {
                                            //ファイル移動途中のはずがない
                                            switch (num)
                                            {
                                                case RegistryMove.FileMoveState.Error: //異常
                                                    message = SettingMessageResource.FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT;
                                                    break;

                                                case RegistryMove.FileMoveState.NotExecute: //更新未実行
                                                    message = SettingMessageResource.FILE_MOVE_ERROR_ASM300_INSTALL;
                                                    break;

                                                default: //異常
                                                    message = SettingMessageResource.FILE_MOVE_ERROR_PC_RESTART;
                                                    break;
                                            }

                                            result = false;
                                            fileMoveMsg.ProgressChange(100);

                                            //バージョンアップ後初回起動フラグを削除
                                            RegistryMove.DelFileMoveOpeFirstTime(false);
                                            break;
                                        }

                                        // The sharing step has no progress figure, so the bar is
                                        // held at 100.
                                        if (num == RegistryMove.FileMoveState.FileMoveSharing) //共有フォルダ調整中の場合100で固定
                                        {
                                            progress = 100;
                                        }
                                        else
                                        {
                                            // GetProgress fills the remaining time, percentage and
                                            // speed from the first-launch time. Only the
                                            // percentage is used here.
                                            RegistryMove.GetProgress(opeFirstTime, ref remine, ref progress, ref speed);
                                        }
                                        APLog.Print("CheckCommonFile", APLog.LogLevel.DEBUG, "FileMove ProgressChange: " + progress);
                                        // The cast truncates, so 42.7 percent shows as 42.
                                        fileMoveMsg.ProgressChange((int)progress);

                                        // Invoke blocks the worker until the UI thread has updated
                                        // the text. ProgressChange above is called straight from
                                        // the worker thread.
                                        this.Dispatcher.Invoke(new Action(() =>
                                        {
                                            fileMoveMsg.ProgressStringChange(string.Format(SettingMessageResource.FILE_MOVE_STATE_MOVING_PERCENT, ((int)progress).ToString()) + "\n" + SettingMessageResource.FILE_MOVE_STATE_PROCESSING);

                                        }));
                                        Thread.Sleep(1000);
                                    }
                                });
                                fileMoveMsg.Close();
                            };
                            // ShowDialog returns only after the worker finishes and Close runs.
                            // result and message are therefore final when this branch breaks.
                            fileMoveMsg.ShowDialog();

                            APLog.Print("CheckCommonFile", APLog.LogLevel.DEBUG, "FileMove ProgressBar End");
                        }
                        break;

                    case RegistryMove.FileMoveState.FileMoveSharing: //サーバ管理者ユーザ等に通知して起動中止
                        // The sharing state waits without any dialog, so the UI thread stays
                        // blocked until the state changes.
                        result = WaitingFinish(ref message);
                        break;

                    case RegistryMove.FileMoveState.Error: //異常(管理者に連絡してください。)
                        message = SettingMessageResource.FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT;
                        result = false;
                        //バージョンアップ後初回起動フラグを削除
                        RegistryMove.DelFileMoveOpeFirstTime(false);
                        break;

                    case RegistryMove.FileMoveState.NotExecute: //更新未実行(アプリケーションを再インストールしてください。)
                        message = SettingMessageResource.FILE_MOVE_ERROR_ASM300_INSTALL;
                        result = false;
                        //バージョンアップ後初回起動フラグを削除
                        RegistryMove.DelFileMoveOpeFirstTime(false);
                        break;

                    default: //異常
                        message = SettingMessageResource.FILE_MOVE_ERROR_PC_RESTART;
                        result = false;
                        //バージョンアップ後初回起動フラグを削除
                        RegistryMove.DelFileMoveOpeFirstTime(false);
                        break;
                }

                errMessage = message;

                APLog.Print("CheckCommonFile", APLog.LogLevel.DEBUG, "End errMsg=" + errMessage);

                return result;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a registry read, is reported with the
                // contact-administrator message and stops startup.
                errMessage = SettingMessageResource.FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT;
                APLog.Print("CheckCommonFile", APLog.LogLevel.FATAL, string.Format("ex={0}", ex));
                return false;
            }
        }

        /// <summary>
        /// This polls every second for as long as the state is FileMove or FileMoveSharing, with no
        /// time limit.
        /// </summary>
        private bool WaitingFinish(ref string message)
        {
            APLog.PrintEx("WaitingFinish", APLog.LogLevel.FATAL, "Start");
            bool result;
            while (true)
            {
                // Unlike the dialog loop in CheckCommonFile, nothing can cancel this wait.
                RegistryMove.FileMoveState num = RegistryMove.GetFileMoveStateLocalMachine();
                if (num == RegistryMove.FileMoveState.Finish || num == RegistryMove.FileMoveState.Skip)
                {
                    result = true;

                    //バージョンアップ後初回起動フラグを削除
                    RegistryMove.DelFileMoveOpeFirstTime(false);
                    break;
                }
                else
                {
                    if (num == RegistryMove.FileMoveState.FileMove || num == RegistryMove.FileMoveState.FileMoveSharing)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                    // The message for each failure state matches the one CheckCommonFile picks for
                    // the same state.
                    switch (num)
                    {
                        case RegistryMove.FileMoveState.Error: //異常
                            message = SettingMessageResource.FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT;
                            break;
                        case RegistryMove.FileMoveState.NotExecute: //更新未実行
                            message = SettingMessageResource.FILE_MOVE_ERROR_ASM300_INSTALL;
                            break;

                        default: //異常
                            message = SettingMessageResource.FILE_MOVE_ERROR_PC_RESTART;
                            break;
                    }
                    result = false;

                    //バージョンアップ後初回起動フラグを削除
                    RegistryMove.DelFileMoveOpeFirstTime(false);
                    break;
                }
            }
            APLog.Print("WaitingFinish", APLog.LogLevel.FATAL, "End");
            return result;
        }
        /// <summary>
        /// Copies the current user's registry and Roaming data, then deletes the old copies. Copy
        /// failures stop startup. Delete failures record FileError and still return true, so the
        /// next launch retries only the deletions.
        /// </summary>
        private bool MoveUserFile(out string errMessage)
        {
            try
            {
                APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "Start");
                errMessage = string.Empty;
                // 再実行は絶対しない
                bool ret = false;
                RegistryMove.FileMoveState userFileMoveState = RegistryMove.GetFileMoveStateCurrentUser();
                APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "GetFileMoveStateCurrentUser: " + userFileMoveState.ToString());
                switch (userFileMoveState)
                {
                    // Every state not listed elsewhere lands here, including Skip,
                    // RegistoryMoveError, CopyUserFileError and Error. Each of them reruns the
                    // full copy from scratch.
                    case RegistryMove.FileMoveState.None: //未実行 / 移動中 / 異常
                    case RegistryMove.FileMoveState.FileMove: //未実行 / 移動中 / 異常
                    default: //未実行 / 移動中 / 異常
                        // C:\ProgramData はあるが、C:\Users\"USER_NAME" は作られていないことが多いので条件に
                        // このときは必ず移動すべき
                        RegistryMove.DeleteFileMoveStateCurrentUser();
                        // The state is set to FileMove before copying, so an interrupted copy is
                        // redone from the start next time.
                        RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.FileMove);

                        // レジストリ移動
                        APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "レジストリ(カレントユーザ)コピー");
                        // Registry data is copied first. If that fails, the Roaming copy is not
                        // attempted.
                        if (RegistryMove.CopyRegistoryCurrentUser() == false)
                        {
                            APLog.Print("MoveUserFile", APLog.LogLevel.FATAL, "レジストリ(カレントユーザ)コピー失敗");
                            // This error state falls into the default branch on the next launch,
                            // so the copy starts over.
                            RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.RegistoryMoveError); //レジストリ移動に失敗→fmsを戻さない
                            errMessage = SettingMessageResource.FILE_MOVE_ERROR_ASM300_RESTART;
                            return false;
                        }

                        // ルーミング移動
                        APLog.Print("MoveUserFile", APLog.LogLevel.INFO, "Roamingコピー");
                        string copyErrMessage = null;
                        if (RegistryMove.CopyDirectoryRoaming(out copyErrMessage) == false)
                        {
                            APLog.Print("MoveUserFile", APLog.LogLevel.FATAL, "Roamingコピー失敗");
                            RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.CopyUserFileError); //コピー失敗→fmsを戻さない
                            errMessage = SettingMessageResource.FILE_MOVE_ERROR_ASM300_RESTART;
                            return false;
                        }

                        // FileMoveSharing marks the copy as done. From here on, a restart only
                        // repeats the deletions.
                        RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.FileMoveSharing);

                        // レジストリ削除
                        APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "レジストリ(カレントユーザ)削除");
                        if (RegistryMove.DeleteRegistoryCurrentUser() == false)
                        {
                            APLog.Print("MoveUserFile", APLog.LogLevel.FATAL, "レジストリ(カレントユーザ)削除失敗");
                            RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.FileError); //ファイル削除に失敗→fmsを戻さない
                            return true;
                        }

                        // C:\Users\test\AppData\Local\Lorvolin\ASM300を削除
                        APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "AppData削除");
                        if (RegistryMove.DeleteLocalUserFilesDirectory() == false)
                        {
                            APLog.Print("MoveUserFile", APLog.LogLevel.FATAL, "AppData削除失敗");
                            RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.FileError); //ファイル削除に失敗→fmsを戻さない
                            return true;
                        }

                        //処理終了
                        APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "FileMoveState.Finish");
                        RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.Finish);
                        ret = true;
                        break;

                    case RegistryMove.FileMoveState.FileMoveSharing: //移動済み(ファイル削除中)
                    case RegistryMove.FileMoveState.FileError: //移動済み(ファイル削除失敗)
                        // A deletion retry first writes FileMoveSharing again, so a FileError left
                        // by an earlier run is replaced before the new attempt.
                        RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.FileMoveSharing);

                        // レジストリ削除
                        APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "レジストリ(カレントユーザ)削除");
                        if (RegistryMove.DeleteRegistoryCurrentUser() == false)
                        {
                            APLog.Print("MoveUserFile", APLog.LogLevel.FATAL, "レジストリ(カレントユーザ)削除失敗");
                            RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.FileError); //ファイル削除に失敗→fmsを戻さない
                            return true;
                        }

                        // C:\Users\test\AppData\Local\Lorvolin\ASM300を削除
                        APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "ファイル移動：AppData削除");
                        if (RegistryMove.DeleteLocalUserFilesDirectory() == false)
                        {
                            APLog.Print("MoveUserFile", APLog.LogLevel.FATAL, "AppData削除失敗");
                            RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.FileError); //ファイル削除に失敗→fmsを戻さない
                            return true;
                        }

                        //処理終了
                        APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "FileMoveState.Finish");
                        RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.Finish);
                        ret = true;
                        break;

                    case RegistryMove.FileMoveState.Finish: //移動終了
                        // Finish does nothing, so normal launches after a completed move skip all
                        // registry and file work.
                        ret = true;
                        break;
                }

                APLog.Print("MoveUserFile", APLog.LogLevel.DEBUG, "End");
                return ret;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("MoveUserFile", APLog.LogLevel.FATAL, "MoveUserFile ex=" + ex.ToString());
                // On an exception the state becomes Error. That falls into the default branch next
                // launch and redoes the whole copy, with AppData still in place.
                RegistryMove.SetFileMoveStateCurrentUser(RegistryMove.FileMoveState.Error); //異常→AppDataにファイルが残っていてほしいのでfmsをErrに変更する
                errMessage = SettingMessageResource.FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT;
                return false;
            }
        }
        #endregion


        #region バージョンアップ
        /// <summary>
        /// Returns true only when AsdbUpdateState reads 2. A missing key throws when the null value
        /// is unboxed, and the catch returns false.
        /// </summary>
        private bool CheckVersionUp()
        {
            MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "Start");
                bool result = false;
                // The key is opened read-only and stays open for the worker below, which reads the
                // same value from it again.
                RegistryKey key = null;

                // Check64bitOs picks between the WOW6432Node path and the plain SOFTWARE path.
                // FileMoveInstallPass receives two candidate paths in each case.
                if (Check64bitOs())
                {
                    // ASDBアップデート状態
                    key = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass("SOFTWARE\\WOW6432Node\\Lorvolin\\ASM300", "SOFTWARE\\WOW6432Node\\garsaVik\\ASM300"), false);
                }
                else
                {
                    // ASDBアップデート状態
                    key = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass("SOFTWARE\\Lorvolin\\ASM300", "SOFTWARE\\garsaVik\\ASM300"), false);
                }
                // A present key with no AsdbUpdateState value gives the default 0 and shows the
                // wait dialog. Example: a stored 1 also shows the dialog, and only 2 passes
                // straight through.
                int num = (int)key?.GetValue("AsdbUpdateState", 0);
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "reg AsdbUpdateState：" + num.ToString());
                if (num == 2) //最新状態
                {
                    result = true;
                }
                else
                {
                    EquipmentProgressView vertionUpMsg = new EquipmentProgressView(System.Windows.Visibility.Visible
                                                                                    , null
                                                                                    , MainAPResource.COM_MSG_CLOSE
                                                                                    , null);

                    vertionUpMsg.ProgressChange(0);
                    vertionUpMsg.ProgressStringChange(SettingMessageResource.UPDATE_SERVICE);
                    vertionUpMsg.ContentRendered += async (sender3, e3) =>
                    {
                        await Task.Run(() =>
                        {
                            // outtime counts down by one each second from 60, and the bar is (60 -
                            // outtime) * 100 / 60. After the first second it shows 1, and after a
                            // failed re-read it drops back to 0.
                            int outtime = 60;
                            while (true)
                            {
                                if (vertionUpMsg.IsCanceled == true)
                                {
                                    break;
                                }
                                Thread.Sleep(1000);
                                // The decrement comes before the test, so the first re-read
                                // happens after 60 one-second sleeps.
                                if (--outtime <= 0)
                                {
                                    // The state is re-read only once per 60-second cycle. Example:
                                    // outtime 30 shows (60 - 30) * 100 / 60 = 50.
                                    num = (int)key?.GetValue("AsdbUpdateState", 0);
                                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, string.Format("AsdbUpdateState: Count:{0}, num: {1}", outtime, num.ToString()));
                                    if (num == 2) //最新状態
                                    {
                                        result = true;
                                        vertionUpMsg.ProgressChange(100);
                                        break;
                                    }
                                    outtime = 60;
                                }
                                int progress = ((60 - outtime) * 100 / 60);
                                vertionUpMsg.ProgressChange(progress);
                            }

                        });
                        vertionUpMsg.Close();

                    };
                    // The method continues only after this dialog closes, with result set by the
                    // worker.
                    vertionUpMsg.ShowDialog();
                }

                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "OnExit");
                return result;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, "ex=" + ex.ToString());
                return false;
            }
            finally
            {
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DEBUG, "End");
            }
        }

        /// <summary>OSの64bit判定</summary>
        /// <returns></returns>
        private bool Check64bitOs()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // The machine-level variable is read from the system environment. A 32-bit process
                // under WOW64 therefore still sees the real architecture, not the x86 value in its
                // own process environment.
                string osarch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                // Any value other than x86, such as AMD64 or ARM64, counts as 64-bit. A missing
                // variable counts as 32-bit.
                if (osarch == null || osarch == "x86")
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion バージョンアップ


        private void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.FATAL, "sender : " + sender);
            APLog.PrintEx("ASM300", APLog.LogLevel.FATAL, "e : " + e);
            // ExceptionObject can be an object that is not an Exception. The as cast then gives
            // null, and UnhandledException logs a generic line instead.
            UnhandledException(e.ExceptionObject as Exception);
        }
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            APLog.PrintEx("Application_DispatcherUnhandledException", APLog.LogLevel.FATAL, "sender : " + sender);
            APLog.PrintEx("Application_DispatcherUnhandledException", APLog.LogLevel.FATAL, "e : " + e);
            // A MissingMethodException is shown as a plugin error and marked handled, so the
            // application keeps running. Every other exception ends the process.
            if (e.Exception is System.MissingMethodException)
            {
                System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_009,
                                               MainAPResource.ARG_MSG_ERR_TITLE,
                                               System.Windows.MessageBoxButton.OK,
                                               System.Windows.MessageBoxImage.Error,
                                               System.Windows.MessageBoxResult.OK);
                // Handled = true stops WPF from ending the dispatcher loop. The work that threw is
                // abandoned and the application goes on.
                e.Handled = true;
            }
            else
            {
                UnhandledException(e.Exception);
            }
        }

        private void UnhandledException(Exception ex)
        {
            if (ex != null)
            {
                APLog.Print("UnhandledException", APLog.LogLevel.FATAL, ex.ToString());
                // OnExceptionRised runs before the log is closed, so its own log lines are still
                // written.
                OnExceptionRised(ex);
            }
            else
            {
                APLog.Print("UnhandledException", APLog.LogLevel.FATAL, "Exception!");
            }
            APLog.Print("UnhandledException", APLog.LogLevel.FATAL, "call APLog.Close;Environment.Exit(-1)");
            APLog.Close();
            // Exit code -1 is used for both paths, with or without an exception object.
            Environment.Exit(-1);
        }

        /// <summary>
        /// SessionEnding comes from Microsoft.Win32.SystemEvents. This handler does not set
        /// e.Cancel, so Windows is allowed to end the session.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Both flags are set before Windows ends the session, so exception handling during the
            // shutdown skips its restart logic.
            Lorvolin.Bus.Asx.Gui.ASM300AP.MasterWindow._mainShutDownMiddle = true;
            _shutDownMiddle = true; //onexceptionriseがshutdownに巻き込まれないように
            APLog.Print("Program", APLog.LogLevel.DEBUG, "SystemEvents_SessionEnding");
        }

    }
}
