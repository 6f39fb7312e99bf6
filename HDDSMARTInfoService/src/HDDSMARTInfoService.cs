/*
 * Hosts the HDD SMART manager as a Windows service. On start it stops itself unless both the
 * file-move state and the database update state allow it to run. It then reports START_PENDING,
 * restores the database file from a backup next to the executable if the file is missing, starts
 * the manager task and reports RUNNING. On stop it reports STOP_PENDING, cancels and waits for the
 * manager, disposes it and reports STOPPED, setting each state directly through SetServiceStatus
 * with the service handle.
 */
using System;
using System.ServiceProcess;
using System.Management;         // OS情報
using Microsoft.Win32;           // レジストリ操作

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;


namespace HDDSMARTInfoService
{
    public class HDDSMARTInfoService : ServiceBase
    {
        // DBファイルのバックアップパス
        private const string DB_BACKUP_PATH = "\\backup\\ashddInfo.db";

        // イベントログ
        private System.Diagnostics.EventLog eventLog1;

        // HDDSMART情報管理スレッドクラス
        private HDDSMARTInfoManagerThread _hddSMARTInfoManagerThreadClass = null;

        // DBファイルパス
        private readonly string DB_FILE_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\ashddInfo.db", "\\garsaVik\\ASM300\\db\\ashddInfo.db");

        // コンポーネント
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HDDSMARTInfoService()
        {
            InitializeComponent();

            eventLog1 = new System.Diagnostics.EventLog();
            // The event source is registered only when absent, so later starts reuse it.
            if (!System.Diagnostics.EventLog.SourceExists("HDDSMARTInfoService"))
            {
                System.Diagnostics.EventLog.CreateEventSource(
                    "HDDSMARTInfoService", "");
            }
            eventLog1.Source = "HDDSMARTInfoService";
            eventLog1.Log = "";
        }

        /// <summary>
        /// サービス開始
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            System.Reflection.MethodBase targetMethod =
                System.Reflection.MethodBase.GetCurrentMethod();

            try
            {
                // ファイル移動チェック
                // ファイル移動未実施の場合は終了
                if (!this.CheckFileMove())
                {
                    // サービス停止
                    this.Stop();
                    // Stop is requested from inside OnStart, and the method returns without
                    // reporting any state or starting the manager.
                    return;
                }
                APLog.Print("HDDSMARTInfoService.OnStart()", APLog.LogLevel.WARNING, "ファイル移動チェックOK");
                // バージョンアップ状況チェックがNGの場合は自身のサービスを終了する
                if (!this.CheckVersionUp())
                {
                    APLog.Print("HDDSMARTInfoService.OnStart()", APLog.LogLevel.WARNING, "CheckVersionUp NG");
                    this.Stop();
                    return;
                }
                APLog.Print("HDDSMARTInfoService.OnStart()", APLog.LogLevel.WARNING, "CheckVersionUp OK");

                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name
                    , APLog.LogLevel.DEBUG, "Start");

                // 起動中を表す状態をセット
                NativeMethods.ServiceStatus seStatus = new NativeMethods.ServiceStatus();
                seStatus.dwCurrentState = NativeMethods.ServiceState.SERVICE_START_PENDING;
                // Asks the service manager to allow up to 100000 ms (100 s) for startup while the
                // database file is checked.
                seStatus.dwWaitHint = 100000;
                NativeMethods.SetServiceStatus(this.ServiceHandle, ref seStatus);

                // プログラム　DBファイルを確認
                this.BuildDataBaseFile();

                // Constructing the manager starts its task, which may itself stop the service if
                // there is nothing to collect.
                _hddSMARTInfoManagerThreadClass = new HDDSMARTInfoManagerThread(this);

                seStatus.dwCurrentState = NativeMethods.ServiceState.SERVICE_RUNNING;
                NativeMethods.SetServiceStatus(this.ServiceHandle, ref seStatus);
            }
            catch (Exception ex)
            {
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name
                    , APLog.LogLevel.ERROR, string.Format("ex={0}", ex));
                // Rethrown so a failed start reaches the service framework instead of being
                // reported as running.
                throw;
            }

            APLog.Print("HDDSMARTInfoService.OnStart()", APLog.LogLevel.WARNING, "サービス起動");
        }

        /// <summary>
        /// サービス停止
        /// </summary>
        protected override void OnStop()
        {
            // タイトルログ出力
            APLog.Print("HDDSMARTInfoService.OnStop()", APLog.LogLevel.DEBUG, "サービス停止 Start");
            System.Reflection.MethodBase targetMethod =
                System.Reflection.MethodBase.GetCurrentMethod();

            try
            {
                NativeMethods.ServiceStatus seStatus = new NativeMethods.ServiceStatus();
                seStatus.dwCurrentState = NativeMethods.ServiceState.SERVICE_STOP_PENDING;
                seStatus.dwWaitHint = 100000;
                // Allows up to 100 s for the stop, which covers waiting for the manager task.
                NativeMethods.SetServiceStatus(this.ServiceHandle, ref seStatus);

                // HDDSMART情報管理スレッドクラスを停止する
                if (_hddSMARTInfoManagerThreadClass != null)
                {
                    // Cancel and wait first so the task has finished before Dispose releases its
                    // task and token source.
                    _hddSMARTInfoManagerThreadClass.ThreadCancel();
                    _hddSMARTInfoManagerThreadClass.Dispose();
                    _hddSMARTInfoManagerThreadClass = null;
                }

                seStatus.dwCurrentState = NativeMethods.ServiceState.SERVICE_STOPPED;
                NativeMethods.SetServiceStatus(this.ServiceHandle, ref seStatus);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so OnStop always returns normally.
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name
                    , APLog.LogLevel.DEBUG, string.Format("ex={0}", ex));
            }

            // タイトルログ出力
            APLog.Print("HDDSMARTInfoService.OnStop()", APLog.LogLevel.WARNING, "サービス停止 End");
        }

        /// <summary>
        /// DBファイルが存在しない場合はバックアップからコピーし、
        /// DBファイルの復旧処理を行う。
        /// </summary>
        private void BuildDataBaseFile()
        {
            System.Reflection.MethodBase targetMethod =
                System.Reflection.MethodBase.GetCurrentMethod();

            try
            {
                // HDDSMART情報用データベースファイルが存在しない場合、
                // バックアップからデータベースファイルを作成
                if (!System.IO.File.Exists(DB_FILE_PATH))
                {
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Start");
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Win32_OperatingSystem");

                    // サービスの実行ファイルパスを取得
                    System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_Service");

                    string dbPath = null;
                    // Finds this service's own Win32_Service entry by name to learn the path of
                    // its executable.
                    foreach (System.Management.ManagementObject mobj in mc.GetInstances())
                    {
                        string serviceName = mobj["Name"].ToString();
                        if (serviceName != null && serviceName.Equals(ASMServiceType.ASM300HDDSMARTInfoService.ServiceName()))
                        {
                            dbPath = mobj["PathName"].ToString(); 
                            break;
                        }
                    }

                    // Drops the first character of PathName and keeps everything up to and
                    // including the last backslash, then appends the backup path; if no service
                    // matched, dbPath is null and this throws, which the catch logs.
                    string DB_BACKUP_FILE_PATH = dbPath.Substring(1, dbPath.LastIndexOf('\\')) + DB_BACKUP_PATH;


                    // データベースファイルのコピー
                    System.IO.File.Copy(DB_BACKUP_FILE_PATH, DB_FILE_PATH);
                }
            }
            catch (Exception ex)
            {
                // A failed lookup or copy is logged as a warning and startup continues.
                APLog.Print("HDDSMARTInfoService.OnStop()", APLog.LogLevel.WARNING, ex.Message);
            }
            // Placed after the try block, so the recovery object is created whether or not the
            // copy succeeded.
            DBDatafileRecovery dbJmaiDatafileRecovery = new DBDatafileRecovery(DBDatafileRecovery.DBFileType.HDDSmart);
        }

        #region ファイル移動チェック
        /// <summary>
        /// ファイル移動チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckFileMove()
        {
            try
            {
                // ファイル移動状態を確認
                bool result = false;
                RegistryMove.FileMoveState state = RegistryMove.GetFileMoveStateLocalMachine();
                // Only Success and AlreadyDone allow startup; Uncompleted, Fail, any other value
                // or an exception all give false.
                switch (state)
                {
                    // 未実施
                    case RegistryMove.FileMoveState.Uncompleted:
                    // 失敗
                    case RegistryMove.FileMoveState.Fail:
                        {
                            return false;
                        }
                    // 成功
                    case RegistryMove.FileMoveState.Success:
                    // 実施済み
                    case RegistryMove.FileMoveState.AlreadyDone:
                        {
                            result = true;
                            break;
                        }
                    default:
                        {
                            return false;
                        }
                }
                return result;
            }
            catch
            {
                return false;
            }
        }
        #endregion ファイル移動チェック

        #region バージョンアップ状況チェック
        /// <summary>
        /// バージョンアップ状況及び再構築状態チェック処理
        /// </summary>
        /// <returns>バージョンアップ状況及び再構築状態</returns>
        private bool CheckVersionUp()
        {
            try
            {
                // プロセスログの出力
                APLog.PrintEx(this.GetType().Name, APLog.LogLevel.WARNING, "Start");

                bool retBool = false;

                RegistryKey key = null;
                int asdbUpdateState;

                // On 64-bit Windows the key is read under WOW6432Node.
                if (Check64bitOs())
                {
                    key = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass("SOFTWARE\\WOW6432Node\\Lorvolin\\ASM300", "SOFTWARE\\WOW6432Node\\garsaVik\\ASM300"), false);
                    // A missing key or value reads as 0, which fails the check; a value that is
                    // not an int makes the cast throw, and the catch also returns false.
                    asdbUpdateState = (int?)key?.GetValue("AsdbUpdateState", 0) ?? 0;
                }
                else
                {
                    key = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass("SOFTWARE\\Lorvolin\\ASM300", "SOFTWARE\\garsaVik\\ASM300"), false);
                    asdbUpdateState = (int?)key?.GetValue("AsdbUpdateState", 0) ?? 0;
                }

                APLog.PrintEx(this.GetType().Name, APLog.LogLevel.WARNING, "バージョンアップ状況：" + asdbUpdateState);

                // バージョンアップ状況が2で、DBメンテナンス状態が1の場合のみtrueを返す
                if (asdbUpdateState == 2)
                {
                    // Reached only for state 2; an error in this remote call is caught below and
                    // counts as false.
                    int status = SMRemoteObjectManager.Instance.DBMaintenance.GetStatus();
                    if (status == 1)
                    {
                        retBool = true;
                    }

                    APLog.PrintEx(this.GetType().Name, APLog.LogLevel.WARNING, "ServiceManager.GetStatus() status=" + status);
                }

                return retBool;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(this.GetType().Name, APLog.LogLevel.WARNING, "ex=" + ex.ToString());
                return false;
            }
            finally
            {
                // プロセスログの出力
                APLog.PrintEx(this.GetType().Name, APLog.LogLevel.WARNING, "End");
            }
        }

        /// <summary>
        /// 64bitOs判定処理
        /// </summary>
        /// <returns>true:64bit, false:32bit</returns>
        private bool Check64bitOs()
        {
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
            {
                // 64bit判定
                string envKey = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                // Reads the machine-level variable; a missing value or "x86" means 32-bit, and any
                // other value is treated as 64-bit.
                if (envKey == null || envKey == "x86")
                {
                    // 32bit
                    return false;
                }
                else
                {
                    // 64bit(IA64 or AMD64)
                    return true;
                }
            }
            else
            {
                // NT系ではない
                return false;
            }
        }
        #endregion バージョンアップ状況チェック

        /// <summary>
        /// リソースを破棄する
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components before the manager and the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                // Disposes the manager if OnStop has not already done so; this path does not
                // cancel it first.
                if (_hddSMARTInfoManagerThreadClass != null)
                {
                    _hddSMARTInfoManagerThreadClass.Dispose();
                    _hddSMARTInfoManagerThreadClass = null;
                }
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.eventLog1 = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            this.ServiceName = "HDDSMARTInfoService";
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();

        }

        #endregion

    }
}
