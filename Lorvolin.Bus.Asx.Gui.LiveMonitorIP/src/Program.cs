/*
 * Starts one live monitor process. It reads Idx, MonitorNo and Url from the command line, checks
 * registry access, logs version and environment details, and loads settings and culture. It then
 * fetches the system setting, creates the logic object, loads the logged-on user and capability
 * data, and runs the live form's message loop. Unhandled-exception handlers are registered first,
 * so a failure anywhere reaches OnExceptionRised, which disposes open forms; the handlers then
 * close the log and exit with -1. After the form closes, error handlers are disconnected,
 * maintenance data may be written back, and user info is unloaded.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// プログラムクラス
    /// </summary>
    static class Program
    {
        #region constant
        private const string APPMAIN_LIVE_MUTEXNAME = @"ASM200_LIVE";
        private const string APPSETUP_MUTEXNAME = @"ASM200_SETUP";
        private const string APPMAIN_MUTEXNAME = @"ASM200_MAIN";
        #endregion constant

        #region メソッド
        /// <summary>
        /// Main処理関数
        /// </summary>
        /// <param name="args">The arguments.</param>
        [STAThread]
        private static void Main(string[] args)
        {
            #region Exceptionイベントの登録

            //未処理の例外をキャッチするイベントハンドラ登録
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            //メインスレッド以外の例外
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

            #endregion

            // Defaults for missing arguments: idx and monitorno stay 0 and Url stays empty.
            // countArgs counts recognised arguments and is later compared against 3.
            int idx = 0;
            int monitorno = 0;
            string Url = "";
            int countArgs = 0;
            //引数取得
            foreach (string arg in args)
            {
                // Matching is by case-sensitive prefix, and the value is everything after the
                // first '=', so "Idx=2" gives idx 2. A repeated argument overwrites the earlier
                // value but still counts, so "Idx=1 Idx=2" sets idx 2 and adds 2 to countArgs. A
                // non-numeric value throws from int.Parse before the try block, so only the
                // unhandled-exception handler sees it.
                if (arg.StartsWith("Idx="))
                {
                    idx = int.Parse(arg.Substring(arg.IndexOf('=') + 1));
                    countArgs++;
                }
                else if (arg.StartsWith("MonitorNo="))
                {
                    monitorno = int.Parse(arg.Substring(arg.IndexOf('=') + 1));
                    countArgs++;
                }
                else if (arg.StartsWith("Url="))
                {
                    Url = arg.Substring(arg.IndexOf('=') + 1);
                    countArgs++;
                }
            }

            // Set before the first APLog.Print below, so the monitor number and index are in place
            // for every later log call.
            APLog.SetId(monitorno, idx);   // APLogにIDセット。

            // Registry Access Ready を確認する
            LicenceKeyManage.Instance.GetRegistry(false);
            // Without registry access the process returns silently. This happens before the thread
            // is named or the banner is logged, so the exit code keeps its default of 0.
            if (!LicenceKeyManage.Instance.RegistryAccessReady)
            {
                return;
            }

            // For example, MonitorNo=1 and Idx=0 give "ASM300MAIN_LIVEIP1-0".
            Thread.CurrentThread.Name = $"ASM300MAIN_LIVEIP{monitorno}-{idx}";

            // The version comes from the executing assembly's file and is logged as
            // major.minor.build.private.
            FileVersionInfo versinfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            APLog.Print("Program", APLog.LogLevel.FORCE, "*******************************************************");
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() ASM300Series Version " + versinfo.FileMajorPart.ToString("d") + "." + versinfo.FileMinorPart.ToString("d") + "." + versinfo.FileBuildPart.ToString("d") + "." + versinfo.FilePrivatePart.ToString("d"));
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() Release");
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() " + Environment.OSVersion.VersionString);
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() " + Environment.Version.ToString());
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() " + Environment.MachineName);
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() CurrentCulture " + Thread.CurrentThread.CurrentCulture.ToString());
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() CurrentUICulture " + Thread.CurrentThread.CurrentUICulture.ToString());
            APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "*******************************************************");
            //多国語リソースはここでロードしてほしい

            SettingData.Instance.ReadSettingData();

            // The culture name read by ReadSettingData is applied here. An unknown name makes the
            // CultureInfo constructor throw, and this still happens outside the try block.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(SettingData.Instance.Culture);
            NotoSans.SetInitial(SettingData.Instance.Culture);

            // logInfo is created before the try block and is disposed only when Main reaches its
            // last lines. The Environment.Exit paths below never get there.
            LogInfo logInfo = new LogInfo();

            Mutex mutexMain = null;
            Mutex mutexLive = null;
            Mutex mutexSetup = null;

            try
            {
                // System_setting設定取得処理追加
                SystemSettingModel systemSetting = null;
                // A nonzero return means failure. The thrown exception goes to the catch below,
                // which disposes open forms and sets the exit code to -1.
                if (0 != ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting))
                {
                    // 取得に失敗
                    throw new Exception("ライブ専用モニタ起動：設定情報の取得に失敗しました");
                }

                // With fewer than 3 recognised arguments the log is closed and the process exits
                // with code 0. Environment.Exit does not return, so nothing after it in this
                // method runs.
                if (countArgs < 3)
                {
                    //引数数エラー
                    APLog.Print(nameof(Program), APLog.LogLevel.ERROR, "Main() Argument count error.");
                    APLog.Close();
                    System.Environment.Exit(0);
                }

                //--★★逃げの多国語化処理、追加 ここから--
                string getLanguageDefault = SettingData.ReadStringRegistry(
                    RegistryRemoteObjectManager.SubKey.SETTING, RegistryRemoteObjectManager.Value.LANGUAGE_DEFAULT);
                //選択言語が中国語の場合はcgi送信しない
                if (getLanguageDefault != "zh-CN")
                {
                    //System_Settingのセキュア情報を設定
                    FW.CgiLib.CgiSender.SetSecureSettingInfo(systemSetting.SecureCertificateConfirmation,
                                                            systemSetting.SecureExpirationDateConfirmation,
                                                            systemSetting.SecureFqdnConfirmation,
                                                            systemSetting.SecureIpExclusionConfirmation);
                    APLog.Print(nameof(Program), APLog.LogLevel.ERROR, "Main() セキュア情報を設定");
                }
                //--ここまで--

                int exitCode = 0;
                // Both calls must come before any window is created.
                // SetCompatibleTextRenderingDefault throws InvalidOperationException once a window
                // exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                ExceptionManager exceptMan = ExceptionManager.Instance;
                ErrorEventManager errMgr = ErrorEventManager.Instance;

                AsLogicMain asLogic = null;
                // The first two branches, for MONITOR_NO.LIVE and LIVE_2, take precedence over the
                // switch. Any other value from 0 to 3 maps to LiveIP through LiveIP4, and anything
                // else gets Unknown. For example, MonitorNo=2, if it matches neither LIVE
                // constant, gives LiveIP3.
                if (monitorno == (int)MONITOR_NO.LIVE)
                {
                    asLogic = new AsLogicMain(AsLogicMain.AppType.LiveMonitor);
                }
                else if (monitorno == (int)MONITOR_NO.LIVE_2)
                {
                    asLogic = new AsLogicMain(AsLogicMain.AppType.LiveMonitor);
                }
                else
                {
                    AsLogicMain.AppType apptype = AsLogicMain.AppType.Unknown;
                    switch (monitorno)
                    {
                        case 0:
                            apptype = AsLogicMain.AppType.LiveIP;
                            break;
                        case 1:
                            apptype = AsLogicMain.AppType.LiveIP2;
                            break;
                        case 2:
                            apptype = AsLogicMain.AppType.LiveIP3;
                            break;
                        case 3:
                            apptype = AsLogicMain.AppType.LiveIP4;
                            break;
                        default:
                            break;
                    }
                    asLogic = new AsLogicMain(apptype);
                }
                // Initialize runs before login. The matching AfterLogOn call waits until the form
                // has been constructed.
                asLogic.Initialize();

                #region ログイン
                string userId = null;

                // The user ID and the edition, lineup, destination and option values come only
                // from the MainAPRemoteObject client. If a call after GetLogOnUserId throws,
                // userId is already set, so startup continues with only some of the
                // ConstantManager values updated.
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    try
                    {
                        MainAPRemoteObject mainRemote = (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject");
                        userId = MainAPRemoteObjectWrapper.GetLogOnUserId(mainRemote);
                        FW.Common.ConstantManager.Edition = MainAPRemoteObjectWrapper.GetEdition(mainRemote);
                        FW.Common.ConstantManager.Lineup = MainAPRemoteObjectWrapper.GetLineup(mainRemote);
                        FW.Common.ConstantManager.Destination = MainAPRemoteObjectWrapper.GetDestination(mainRemote);
                        FW.Common.ConstantManager.OptionList = MainAPRemoteObjectWrapper.GetOptionList(mainRemote);

                        // 職員検索が有効な場合は警報ログ上限数を変更する
                        ConstantManager.Instance.ChangeMaxAlarmLog();
                    }
                    catch (Exception ex)
                    {
                        APLog.Print($"{nameof(Program)}.{nameof(Main)}()", APLog.LogLevel.ERROR, $"{ex}");
                        // ここでのExceptionはOCXから呼び出す単一起動時の想定
                    }
                }

                // If the client is missing or GetLogOnUserId failed, userId is still null here and
                // the process exits with code 1.
                if (userId == null)
                {
                    APLog.Print($"{nameof(Program)}.{nameof(Main)}()", APLog.LogLevel.ERROR, $"ユーザIDの取得に失敗したため終了");
                    APLog.Close();
                    System.Environment.Exit(1);
                }


                APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "*******************************************************");
                APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() Lineup  " + ConstantManager.Lineup.ToString("d"));
                APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() Type  " + ConstantManager.Edition.ToString("d"));
                APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "Main() Destination  " + ConstantManager.Destination.ToString("d"));
                foreach (LicenceKeyManage.OptionFunction option in ConstantManager.OptionList)
                {
                    APLog.Print(nameof(Program), APLog.LogLevel.ERROR, "Main() Option  " + option.ToString("d"));
                }
                APLog.Print(nameof(Program), APLog.LogLevel.FORCE, "*******************************************************");

                #region ユーザー情報ロード

                //セキュリティマネージャをアンロードして
                //新しい情報で作りなおして再度ロードする
                LogOnUserInfoProvider userInfo = new LogOnUserInfoProvider();
                // The using block disposes userInfo right after PermissionController has loaded
                // it. This loading comes before the capability managers load and before the form
                // is built.
                using (userInfo)
                {
                    System.Reflection.MethodBase mb = System.Reflection.MethodInfo.GetCurrentMethod();
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.FORCE, "login UserName: " + userId);
                    userInfo.UserId = userId;
                    FW.Account.PermissionController.Instance.LoadUserInfo(userInfo);
                }

                #endregion ユーザー情報ロード

                FW.Equipments.CapabilityInfoManager.Instance.Load();
                FW.Equipments.RecCapabilityInfoManager.Instance.Load();

                #endregion
                //リソースを解法して画面を起動

                LiveMainFormIP f = new LiveMainFormIP(monitorno, idx, Url);

                asLogic.AfterLogOn();

                // The form's handlers are connected after it is constructed and before the message
                // loop starts. They are disconnected with the same methods once Application.Run
                // returns.
                errMgr.ConnectNetworkErrorEventHandler(f.NetworkErrorEventHandler);
                errMgr.ConnectHardwareErrorEventHandler(f.HardwareErrorEventHandler);

                MaintenanceData maintenance = MaintenanceData.Instance;
                // Maintenance data is read for every monitor number. It is written back below only
                // for the LIVE and LIVE_2 monitors.
                maintenance.ReadMaintenanceData(monitorno);

                // This call blocks until the form closes; the shutdown steps below run after that.
                Application.Run(f);

                
                errMgr.DisconnectNetworkErrorEventHandler(f.NetworkErrorEventHandler);
                errMgr.DisconnectHardwareErrorEventHandler(f.HardwareErrorEventHandler);
                
                if (monitorno == (int)MONITOR_NO.LIVE || monitorno == (int)MONITOR_NO.LIVE_2)
                {
                    // Only index 0 of a LIVE or LIVE_2 monitor writes maintenance data and
                    // uninitializes the logic object. Every other instance skips both steps.
                    if (idx == 0)
                    {
                        maintenance.WriteMaintenanceData(monitorno);
                        asLogic.Uninitialize();
                    }
                }
                // The form is disposed only after its handlers have been detached from the error
                // manager.
                f.Dispose();
                f = null;

                // ユーザー情報アンロード
                FW.Account.PermissionController.Instance.UnloadUserInfo();
            }
            catch (Exception e)
            {
                // Open forms are disposed here. PermissionController's user info is not
                // unloaded on this path.
                OnExceptionRised(e);
                // This becomes the process exit code when Main returns normally after the catch.
                System.Environment.ExitCode = -1;
            }
            finally
            {
                // Each mutex is closed only when it is non-null.
                if (mutexMain != null)
                {
                    mutexMain.Close();
                }
                if (mutexSetup != null)
                {
                    mutexSetup.Close();
                }
                if (mutexLive != null)
                {
                    mutexLive.Close();
                }
            }
            // This line is reached after both a normal run and a caught exception, but not after
            // any Environment.Exit call.
            logInfo.Dispose();
            logInfo = null;
        }

        /// <summary>
        /// メインスレッドで未処理例外
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Sender, arguments, exception and inner exception are logged at INFO level before the
            // forms are disposed.
            APLog.Print(nameof(Program) + "." + nameof(Application_ThreadException), APLog.LogLevel.INFO, "sender : " + sender);
            APLog.Print(nameof(Program) + "." + nameof(Application_ThreadException), APLog.LogLevel.INFO, "e :" + e);
            APLog.Print(nameof(Program) + "." + nameof(Application_ThreadException), APLog.LogLevel.INFO, "Exception : " + e?.Exception);
            APLog.Print(nameof(Program) + "." + nameof(Application_ThreadException), APLog.LogLevel.INFO, "InnerException : " + e?.Exception?.InnerException);
            // After cleanup the log is closed and the process exits with -1, so the UI thread
            // never resumes after an unhandled exception.
            OnExceptionRised(e.Exception);
            APLog.Close();
            System.Environment.Exit(-1);
        }
        /// <summary>
        /// メインスレッド以外の例外
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            APLog.Print(nameof(Program) + "." + nameof(Application_UnhandledException), APLog.LogLevel.INFO, "sender : " + sender);
            APLog.Print(nameof(Program) + "." + nameof(Application_UnhandledException), APLog.LogLevel.INFO, "e :" + e);
            // ExceptionObject is typed as object and need not be an Exception, hence the as-cast.
            // Only real exceptions lead to form disposal; anything else is just logged.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                APLog.Print(nameof(Program) + "." + nameof(Application_UnhandledException), APLog.LogLevel.INFO, "" + ex);
                OnExceptionRised(ex);
            }
            else
            {
                APLog.Print(nameof(Program) + "." + nameof(Application_UnhandledException), APLog.LogLevel.INFO, "" + e);
            }
            APLog.Close();
            System.Environment.Exit(-1);
        }

        /// <summary>
        /// 未処理例外発生時のWindows後処理
        /// </summary>
        /// <param name="e"></param>
        private static void OnExceptionRised(Exception e)
        {
            // The outer catch swallows every failure, including one from logging, so the caller's
            // APLog.Close and Environment.Exit still run.
            try
            {
                APLog.Print(nameof(Program), APLog.LogLevel.ERROR, "OnExceptionRised() " + e);
                try
                {
                    // The loop runs backward because disposing a form removes it from OpenForms
                    // and shifts later indexes. With three open forms it disposes indexes 2, 1 and
                    // then 0, where a forward loop would skip forms.
                    for (int i = Application.OpenForms.Count - 1; 0 <= i; i--)
                    {
                        Application.OpenForms[i].Dispose();
                    }
                }
                catch
                { }
            }
            catch
            { }
        }
        #endregion
    }
}
