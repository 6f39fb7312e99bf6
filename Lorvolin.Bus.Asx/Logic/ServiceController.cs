using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace Lorvolin.Bus.Asx.Logic
{
    /// <summary>
    /// Stands in for System.ServiceProcess.ServiceController, whose members throw
    /// NotImplementedException under Mono on Linux. Being in Lorvolin.Bus.Asx.Logic, it is the
    /// ServiceController that the Logic.* namespaces (Logic.Setting's DatabaseMaintenance, the
    /// ASMServicesManager service) use instead of the one in System.ServiceProcess.
    /// Here a service is a mono-service process:
    /// - registered: HKLM\SYSTEM\CurrentControlSet\Services\&lt;name&gt; holds ImagePath (the service exe)
    ///   and DisplayName (the service name: Mono keeps that registry in files with lower-case key names);
    /// - running: its lock file &lt;temp&gt;/&lt;name&gt;.lock names a live mono-service process;
    /// - Start runs "mono-service -l:&lt;lock&gt; -n:&lt;name&gt; -d:&lt;exe folder&gt; &lt;exe&gt;"; Stop sends it SIGTERM
    ///   (mono-service then calls OnStop).
    /// </summary>
    public class ServiceController : IDisposable
    {
        /// <summary>サービス登録キー</summary>
        private const string SERVICES_KEY = @"SYSTEM\CurrentControlSet\Services";

        /// <summary>状態確認の間隔</summary>
        private const int POLL_INTERVAL_MS = 250;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">サービス名</param>
        public ServiceController(string name)
        {
            ServiceName = name;
        }

        /// <summary>サービス名</summary>
        public string ServiceName { get; private set; }

        /// <summary>停止できるか（実行中のとき）</summary>
        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running; }
        }

        /// <summary>
        /// サービスの状態（未登録のサービスは InvalidOperationException）
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                GetImagePath();
                return GetRunningProcessId() > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        /// <summary>
        /// 登録されているサービスの一覧
        /// </summary>
        public static ServiceController[] GetServices()
        {
            List<ServiceController> services = new List<ServiceController>();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICES_KEY))
            {
                if (key != null)
                {
                    foreach (string name in key.GetSubKeyNames())
                    {
                        using (RegistryKey serviceKey = key.OpenSubKey(name))
                        {
                            if (serviceKey != null && serviceKey.GetValue("ImagePath") != null)
                            {
                                // Mono のレジストリはキー名を小文字で保持するため、名前は DisplayName から取る
                                services.Add(new ServiceController(serviceKey.GetValue("DisplayName") as string ?? name));
                            }
                        }
                    }
                }
            }
            return services.ToArray();
        }

        /// <summary>
        /// サービスを開始する
        /// </summary>
        public void Start()
        {
            string imagePath = GetImagePath();
            if (Status == ServiceControllerStatus.Running)
            {
                throw new InvalidOperationException("Service " + ServiceName + " is already running.");
            }
            ProcessStartInfo startInfo = new ProcessStartInfo("mono-service",
                string.Format("-l:\"{0}\" -n:{1} -d:\"{2}\" \"{3}\"", LockFilePath, ServiceName, Path.GetDirectoryName(imagePath), imagePath));
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = Path.GetDirectoryName(imagePath);
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// サービスを停止する（SIGTERM）
        /// </summary>
        public void Stop()
        {
            GetImagePath();
            int pid = GetRunningProcessId();
            if (pid <= 0)
            {
                throw new InvalidOperationException("Service " + ServiceName + " is not running.");
            }
            using (Process process = Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// 状態が desiredStatus になるまで待つ
        /// </summary>
        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime limit = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now >= limit)
                {
                    throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(POLL_INTERVAL_MS);
            }
        }

        /// <summary>
        /// 状態は参照のたびに読み直すため、することはありません
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        /// 保持する資源はありません
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>ロックファイル（mono-service が PID を書く）</summary>
        private string LockFilePath
        {
            get { return Path.Combine(Path.GetTempPath(), ServiceName + ".lock"); }
        }

        /// <summary>
        /// 登録されたサービスの実行ファイル（未登録は InvalidOperationException）
        /// </summary>
        private string GetImagePath()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICES_KEY + "\\" + ServiceName))
            {
                string imagePath = key == null ? null : key.GetValue("ImagePath") as string;
                if (string.IsNullOrEmpty(imagePath))
                {
                    throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
                }
                return imagePath;
            }
        }

        /// <summary>
        /// ロックファイルの PID が実行中の mono-service なら PID、違えば 0
        /// </summary>
        private int GetRunningProcessId()
        {
            try
            {
                int pid;
                if (!int.TryParse(File.ReadAllText(LockFilePath).Trim(), out pid))
                {
                    return 0;
                }
                string cmdline = File.ReadAllText("/proc/" + pid + "/cmdline");
                return cmdline.Contains("mono-service") ? pid : 0;
            }
            catch (IOException)
            {
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                return 0;
            }
        }
    }
}
