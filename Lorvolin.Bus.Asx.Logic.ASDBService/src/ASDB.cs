/*
 * Runs the ASDB Windows service. On start it checks the database files and restores any that are
 * missing or fail validation from the backup folder under the service's install path. It then
 * initializes the data table and starts a worker thread. When settings allow, it opens a net.tcp
 * WCF endpoint, and it registers remote objects. OnStart depends on this order: the file checks
 * come first, the database files come before DBDataTable.initialize, and that comes before the
 * settings that decide the endpoint. The WCF host and the queue are created with each instance,
 * before OnStart runs.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Management;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfDbIfLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    /// <summary>
    /// ASDB プログレスサービス
    /// </summary>
    public partial class ASDB : ServiceBase
    {
        /// <summary>
        /// 起動結果
        /// </summary>
        private int _status = 0;

        /// <summary>サービスホスト</summary>
        private ServiceHost sh = new ServiceHost(typeof(wcfASDBService));

        /// <summary>キュー情報</summary>
        private BlockingCollection<Object> que;
        /// <summary>ログ書き込み先オブジェクト</summary>
        private Task _logWriterTask;
        /// <summary>
        /// ファイル出力用キューフラグ
        /// </summary>
        private bool queFileWriterFlg;

        /// <summary>コンポーネント</summary>
        private IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ASDB()
        {
            this.InitializeComponent();

            // Setting CanShutdown makes the service control manager deliver system shutdown
            // notifications to this service as well as stop requests.
            this.CanShutdown = true;
            // The queue is created once per service instance, so it already exists before OnStart
            // or any thread it starts can reach it.
            this.que = new BlockingCollection<Object>();
        }


        /// <summary>
        /// 起動処理
        /// </summary>
        /// <param name="args">“OnStart” コマンドからのデータ</param>
        protected override void OnStart(string[] args)
        {
            // The current method is captured once so every log line below can carry the tag
            // "ASDB.OnStart" built from its type and name.
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();

            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "Start");
            try
            {
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "call CheckFileMove");
                //tdbファイルが正常な位置に配置されているかをチェック
                if (!CheckFileMove())
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "CheckFileMove is false -> Stop");
                    // Stop followed by return skips every later step, so _status stays 0 and no
                    // thread, endpoint or remote object is set up.
                    Stop();
                    return;
                }
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "ファイル移動チェックOK");

                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "call CheckVersionUp");
                if (!CheckVersionUp())
                {
                    // This error line uses the fixed tag "ASDBService" instead of the method tag
                    // used by the other lines.
                    APLog.Print("ASDBService", APLog.LogLevel.ERROR, "CheckVersionUp_NG");
                    Stop();
                    return;
                }
                else
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "CheckVersionUp_OK");
                }
                //ライセンスキー取得
                LicenceKeyManage.InstanceDirect.GetRegistryDirect(false);
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "GetRegistryDirect OK");

                // The folder path ends in a backslash, so file names are appended directly. For
                // example, with CommonApplicationData at C:\ProgramData and the first candidate
                // chosen, dbPath becomes C:\ProgramData\Lorvolin\ASM300\db\asdb.db.
                String downPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\", "\\garsaVik\\ASM300\\db\\");
                String dbPath = downPath + "asdb.db";
                String userdbPath = downPath + "asuserdb.db";
                String tldbPath = downPath + "astldb.db";
                String ashddInfodbPath = downPath + "ashddInfo.db";
                String logInfoPath = downPath + "asloginfo.db";
                String alarmLogPath = downPath + "asalarmlog.db";

                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "dbPath=" + dbPath);
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "userdbPath=" + userdbPath);
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "tldbPath=" + tldbPath);
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "ashddInfodbPath=" + ashddInfodbPath);
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "logInfoPath=" + logInfoPath);
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "alarmLogPath=" + alarmLogPath);

                // The folder is created before any File.Copy, so a restore into a fresh machine
                // has a parent directory to write into.
                if (!Directory.Exists(downPath))
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "CreateDirectory:" + downPath);
                    Directory.CreateDirectory(downPath);
                }
                // A missing asdb.db triggers a restore of it and of each companion file that is
                // also missing. File.Copy without overwrite throws if the backup source is absent,
                // and that exception is logged and rethrown below. The astldb.db copy is guarded
                // by an existence check, so a missing astldb backup is tolerated.
                if (!File.Exists(dbPath))
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, dbPath + " not found. -> call Win32_Service");
                    string install_path = GetInstallPath();

                    string backFilePath = install_path + "\\backup\\asdb.db";
                    string backFilePath2 = install_path + "\\backup\\asuserdb.db";
                    string backFilePath3 = install_path + "\\backup\\astldb.db";
                    string backFilePath4 = install_path + "\\backup\\ashddInfo.db";
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "File.Copy(" + backFilePath + ", " + dbPath + ")");
                    File.Copy(backFilePath, dbPath);
                    if (!File.Exists(userdbPath))
                    {
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + backFilePath2 + ", " + userdbPath);
                        File.Copy(backFilePath2, userdbPath);
                    }
                    if (!File.Exists(tldbPath))
                    {
                        if (File.Exists(backFilePath3)) {
                            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + backFilePath3 + ", " + tldbPath);
                            File.Copy(backFilePath3, tldbPath);
                        }
                    }
                    if (!File.Exists(ashddInfodbPath))
                    {
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + backFilePath4 + ", " + ashddInfodbPath);
                        File.Copy(backFilePath4, ashddInfodbPath);
                    }
                }
                // These checks run whether or not asdb.db existed, so a missing companion file is
                // restored on its own. Any file already restored by the block above now exists and
                // is skipped here.
                if (!File.Exists(userdbPath))
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, userdbPath + " not found. -> call Win32_Service");
                    string install_path = GetInstallPath();
                    string backFilePath2 = install_path + "\\backup\\asuserdb.db";
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + backFilePath2 + ", " + userdbPath);
                    File.Copy(backFilePath2, userdbPath);
                }
                if (!File.Exists(tldbPath))
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, tldbPath + " not found. -> call Win32_Service");
                    string install_path = GetInstallPath();
                    string backFilePath3 = install_path + "\\backup\\astldb.db";
                    if (File.Exists(backFilePath3))
                    {
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + backFilePath3 + ", " + tldbPath);
                        File.Copy(backFilePath3, tldbPath);
                    }
                }
                if (!File.Exists(ashddInfodbPath))
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, ashddInfodbPath + " not found. -> call Win32_Service");
                    string install_path = GetInstallPath();
                    string backFilePath4 = install_path + "\\backup\\ashddInfo.db";
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + backFilePath4 + ", " + ashddInfodbPath);
                    File.Copy(backFilePath4, ashddInfodbPath);
                }

                // The two log databases are tested with ValidateDB instead of File.Exists. When
                // either test returns false, each file is re-tested and copied with overwrite set
                // to true, so an existing file that fails the test is replaced by its backup.
                if (!SQLiteDBConnection.ValidateDB(logInfoPath) || !SQLiteDBConnection.ValidateDB(alarmLogPath))
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, logInfoPath + " or " + alarmLogPath + " not found. -> call Win32_Service");
                    string install_path = GetInstallPath();
                    if (!SQLiteDBConnection.ValidateDB(logInfoPath))
                    {
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, logInfoPath + " not found.");

                        string srcLogInfoPath = install_path + "\\backup\\" + Path.GetFileName(logInfoPath);
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + srcLogInfoPath + ", " + logInfoPath);
                        File.Copy(srcLogInfoPath, logInfoPath, true);
                    }
                    if (!SQLiteDBConnection.ValidateDB(alarmLogPath))
                    {
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, alarmLogPath + " not found.");

                        string srcAlarmLogPath = install_path + "\\backup\\" + Path.GetFileName(alarmLogPath);
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "Copy(" + srcAlarmLogPath + ", " + alarmLogPath);
                        File.Copy(srcAlarmLogPath, alarmLogPath, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown with a bare throw, which keeps the original
                // stack trace. An exception leaving OnStart makes the service control manager
                // report that the start failed.
                APLog.PrintEx(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.ERROR, "throw: ex=" + ex.ToString());
                throw;
            }

            // DBデータファイルリカバリを開始
            _ = new DBDatafileRecovery(DBDatafileRecovery.DBFileType.ASDB).State;

            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "DBDataTable.initialize()");
            // The settings read by GetSystemSetting below come after this call, so this call must
            // keep its place before that read.
            DBDataTable.initialize();

            // 進捗ファイル作成スレッドを起動
            Thread t = new Thread(worker);
            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // it ends.
            t.Start();

            // TroubleLog出力QUEを使用するか取得
            SystemSettingModel settingModel;
            DBDataTable.GetSystemSetting(out settingModel);
            int port = settingModel.TLServerPort;
            if (settingModel.LocalTLServerEnable && port != 0)
            {
                // wcfServiceのアドレスの設定
                string tlwcfaddr = "net.tcp://localhost:" + Convert.ToString(port) + "/asdbtlremote/WcfService";

                // アドレス・バインディングを登録する
                sh.AddServiceEndpoint(typeof(IWcfAsDb), new NetTcpBinding(SecurityMode.None), tlwcfaddr);

                //処理の開始
                sh.Open();

            }

            // IPCサーバー(ASDBRemote)にリモートオブジェクトを登録する
            RegisterRemoteObjects();
            // _status becomes 1 only after every step above has completed. The early-return paths
            // and exceptions leave it at 0.
            _status = 1;

            APLog.PrintEx(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.PG_FLOW, "OnStart OK");
        }

        /// <summary>
        /// インストール先フォルダ（サービスの実行ファイルのフォルダ、末尾は区切り文字）を取得する。
        /// Win32_Service の PathName（"C:\...\ASDBService.exe" の形）から求める。
        /// WMI を持たない環境（Mono）では実行ファイルのフォルダを返す。
        /// </summary>
        private static string GetInstallPath()
        {
            // Only NotImplementedException is handled here. Any other failure, such as a WMI
            // error, goes up to OnStart's catch, which logs it and rethrows.
            try
            {
                string pathname = null;
                ManagementClass mc = new ManagementClass("Win32_Service");
                // Every installed service is enumerated through WMI, and the loop keeps the
                // PathName of the first one whose Name equals the ASDB service name.
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    string name = mo["Name"].ToString();
                    // ターゲットサービスの場合のみ保持する
                    if (name != null && name.Equals(ASMServiceType.ASDB.ServiceName()))
                    {
                        pathname = mo["PathName"].ToString();
                        break;
                    }
                }
                int last = pathname.LastIndexOf('\\');
                // This relies on PathName starting with a quote. For "C:\App\ASDBService.exe" in
                // quotes, the last backslash is at index 7, and Substring(1, 7) gives C:\App\: the
                // leading quote is dropped and the trailing separator is kept.
                return pathname.Substring(1, last);
            }
            catch (NotImplementedException)
            {
                // When WMI throws NotImplementedException, the folder of the running executable is
                // used as the install path instead.
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }
    }
}
