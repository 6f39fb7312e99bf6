/*
 * Runs one configured service executor as a Windows service. OnStart first confirms that a pending
 * file move has finished and that a database version-up finished with a normal result, and stops
 * the service otherwise. It then asks the service control manager for more start time, waits on
 * the services this one depends on, initializes the executor and runs its Execute on a background
 * thread. OnStop asks the executor to stop and joins that thread, so Execute must return once Stop
 * is called. The executor must be assigned through ServiceExecutor before the service starts,
 * which GetServicesToRun in ServiceManager does.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Reflection;
using System.ComponentModel;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Services;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;

namespace Lorvolin.Bus.Asx.Service
{
    /// <summary>
    /// サービス基本クラス
    /// </summary>
    public class AsServiceBase : ServiceBase
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Takes the name under which the service control manager knows this service;
        /// ServiceBase.Run only dispatches to it if this matches a service installed by
        /// AsServiceInstaller.
        /// </summary>
        public AsServiceBase(string serviceName)
            : base()
        {

            InitializeComponent();
            // Set after InitializeComponent so the given name replaces the default name assigned
            // there.
            ServiceName = serviceName;

        }

        private void InitializeComponent()
        {

            this.ServiceName = "AsServiceBase";

        }

        /// <summary>
        /// Disposes the component container only when called from Dispose rather than from a
        /// finalizer, then lets ServiceBase release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Thread _thread;
        /// <summary>
        /// Executor whose Initialize, Execute and Stop this service drives; it is shared between
        /// OnStart, the worker thread and OnStop.
        /// </summary>
        private IServiceExecutor _executor;

        /// <summary>
        /// サービスエグゼキュータ。
        /// </summary>
        public IServiceExecutor ServiceExecutor
        {
            get { return _executor; }
            set { _executor = value; }
        }

        /// <summary>
        /// サービス開始時の処理を行います。
        /// </summary>
        /// <param name="args">コマンド ライン引数</param>
        protected override void OnStart(string[] args)
        {
            MethodBase thisMethod = MethodBase.GetCurrentMethod();
            //主な初期化
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "OnStart");
            try
            {
                try
                {
                    //ファイル移動前にサービスが起動してレジストリのファイルパスの参照が
                    //壊れないようにファイル移動終了を確認してからレジストリキーを参照する。
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "call CheckFileMove");
                    // Registry file paths are only read after the move has finished, so they point
                    // at files that are already in place; an unfinished move stops the service
                    // before anything else runs.
                    if (CheckFileMove() == false)
                    {
                        Stop();
                        return;
                    }
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "ファイル移動チェックOK");
                    // Startup only continues when the version-up is recorded as complete with a
                    // normal result; see CheckVersionUp for how the state values are combined.
                    if (CheckVersionUp() == false)
                    {
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "CheckVersionUp NG");
                        Stop();
                        return;
                    }
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "CheckVersionUp OK");

                    int timeout = ConstantManager.Instance.GetAsInt("ServiceStartCheck_TimeOut");
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, String.Format("call RequestAdditionalTime({0})", timeout));
                    // The timeout is read from configuration in milliseconds and extends the start
                    // window the service control manager allows, before the dependency wait and
                    // executor initialization below.
                    RequestAdditionalTime(timeout);
                }
                catch (Exception ex)
                {
                    // An exception from either check or from RequestAdditionalTime is only logged,
                    // and startup still goes on to the dependency wait and executor
                    // initialization.
                    APLog.PrintEx(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "ex=" + ex.ToString());
                }
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "call WaitUntilStartingDependedOnService(" + _executor.Name + ")");
                // Called before Initialize, so the executor is set up only after this wait
                // returns.
                RemoteObjectManager.WaitUntilStartingDependedOnService(_executor.Name);
                _executor.Initialize(args);
                _thread = new Thread(ThreadFunction);
                // A background thread does not keep the process alive by itself; OnStop still
                // joins it so that Execute can finish.
                _thread.IsBackground = true;
                _thread.Start();
            }
            catch (Exception ex)
            {
                // Failures in the wait, Initialize or thread start are logged, and OnStart still
                // returns normally.
                APLog.PrintEx("AsServiceBase", APLog.LogLevel.Error, ex.ToString());
            }
        }
        
        /// <summary>
        /// Worker thread body: runs the executor's Execute until it returns and logs any exception,
        /// so a failure ends this thread instead of the process.
        /// </summary>
        private void ThreadFunction()
        {
            try
            {
                _executor.Execute();
            }
            catch (Exception ex)
            {
                APLog.PrintEx("AsServiceBase", APLog.LogLevel.Error, ex.ToString());
            }
        }

        /// <summary>
        /// サービス停止時の処理を行います。
        /// </summary>
        protected override void OnStop()
        {
            MethodBase thisMethod = MethodBase.GetCurrentMethod();
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "OnStop");
            try
            {
                // Stop is called first so that Execute returns and the Join that follows can
                // complete; Join waits with no timeout.
                _executor.Stop();
                _thread.Join();
            }
            catch (Exception ex)
            {
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "e=" + ex.Message);
            }
        }
        // ファイル移動のチェック。
        // Task#808、ファイル移動によりサービスモジュール存在しない状況があり得るため
        // 移動完了していないパスが検出された場合はサービスを開始しない。
        private bool CheckFileMove()
        {
            try
            {
                bool ret = false;
                // Only NoMove and MoveOk count as finished; any other state, or an exception while
                // reading it, returns false so that OnStart stops the service.
                RegistryMove.FileMoveState fileMoveState = RegistryMove.GetFileMoveStateLocalMachine();
                if ((RegistryMove.FileMoveState.NoMove == fileMoveState) ||
                    (RegistryMove.FileMoveState.MoveOk == fileMoveState)) 
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
                return ret;
            }
            catch (Exception ex)
            {
                MethodBase thisMethod = MethodBase.GetCurrentMethod();
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, ex.ToString());
                return false;
            }
        }

        //サーバー起動時のバージョンアップチェック
        private bool CheckVersionUp()
        {
            MethodBase thisMethod = MethodBase.GetCurrentMethod();
            try
            {
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "Start");
                bool ret = false;
                // When the key exists but the value name is missing, GetValue falls back to the
                // default 0 given below.
                int UpdateState = 0;
                //バージョンアップ状態を取得
                //ASMもしくはi-PRO判定はexe配置先で行っているため、
                //OSに応じてレジストリキー名判定を行う。
                if (Check64bitOs() == true)
                {
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "64bit");
                    // On a 64-bit OS the 32-bit registry view lives under WOW6432Node, so
                    // Check64bitOs picks the pair of paths; FileMoveInstallPass then chooses
                    // between the two paths given.
                    using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass(@"SOFTWARE\WOW6432Node\Lorvolin\ASM300", @"SOFTWARE\WOW6432Node\garsaVik\ASM300"), false))
                    {
                        UpdateState = (int)regkey?.GetValue("AsdbUpdateState", 0);
                    }
                }
                else
                {
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "32bit");
                    using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300", @"SOFTWARE\garsaVik\ASM300"), false))
                    {
                        UpdateState = (int)regkey?.GetValue("AsdbUpdateState", 0);
                    }
                }
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, String.Format("バージョンアップ状況:AsdbUpdateState:{0}", UpdateState));
                //AsdbUpdateState：DBMaintenanceで作成する状態
                //0:未実施
                //1:実施中または中断中
                //2:完了（正常または異常）
                if (UpdateState == 2)
                {
                    //AsdbUpdateState値が2（完了）の場合
                    //ASMServiceManagerからステータスを取得する
                    //GetStatusで取得するアップデート情報の値（DBMaintenanceUpdateInfo.Status）
                    //0:未実施
                    //1:完了（正常）
                    //2:完了（異常）
                    //3:実施中
                    //4:中断中

                    int status = SMRemoteObjectManager.Instance.DBMaintenance.GetStatus();
                    // Example: state 0 or 1 skips the remote query and returns false; state 2 with
                    // status 1 returns true; state 2 with status 0, 2, 3 or 4 returns false.
                    if (status == 1)
                    {
                        //ステータスが「完了（正常）」だった場合のみサービスを開始する
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "GetStatus: ASMServiceManager Complete");
                        ret = true;
                    }
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, String.Format("GetStatus:{0}", status));
                }

                return ret;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "ex=" + ex.ToString());
                return false;
            }
            finally
            {
                // Runs on every path, including the returns in try and catch, so each call logs a
                // matching End.
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "End");
            }
        }

        /// <summary>
        /// Reads PROCESSOR_ARCHITECTURE from the machine-level environment. On an NT platform a
        /// missing value or x86 gives false, and any other value, such as AMD64, gives true; non-NT
        /// platforms give false.
        /// </summary>
        private bool Check64bitOs()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                string architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                if ((architecture == null) || (architecture == "x86"))
                {
                    return false;
                }
                else
                {
                    // "AMD64" に設定されます。
                    return true;
                }
            }
            return false;
        }
    }
}
