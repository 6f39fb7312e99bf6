using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Microsoft.Win32;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Runs the ASDB service (004) under mono-service as a child process, on databases it makes
    /// from its backup copies; the tests are its clients over IPC and WCF.
    /// </summary>
    public sealed class AsdbServiceFixture : IDisposable
    {
        /// <summary>The timeline server's port: a free one of this run (test runs beside each other would collide on a fixed one).</summary>
        public static readonly int TLServerPort = FreePort();
        public static readonly string DbFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/db/";
        public static readonly string[] DbFiles = { "asdb.db", "asuserdb.db", "astldb.db", "ashddInfo.db", "asloginfo.db", "asalarmlog.db" };
        /// <summary>The service's image folder (constant FtpStillPictureSavePath, empty in the build output).</summary>
        public static readonly string ImageFolder = TestPaths.NewFolder("asdb-images");
        private static readonly string ServiceFolder = CopyService(Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../Lorvolin.Bus.Asx.Logic.ASDBService/bin/Debug")));
        private const string LockFile = "/tmp/ASDB.test.lock";

        private Process _service;

        private static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Copies the service's output folder and points its image folder at ImageFolder.</summary>
        private static string CopyService(string source)
        {
            string target = TestPaths.NewFolder("asdb-service");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            string constants = Path.Combine(target, "aplxml/constant.xml");
            File.WriteAllText(constants, File.ReadAllText(constants).Replace("\"FtpStillPictureSavePath\" value=\"\"", "\"FtpStillPictureSavePath\" value=\"" + ImageFolder + "\""));
            return target;
        }

        /// <summary>The service made all six database files on a clean start.</summary>
        public bool CreatedDatabases { get; private set; }

        public AsdbServiceFixture()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Lorvolin\ASM300"))
            {
                key.SetValue("AsdbUpdateState", 2);
            }
            foreach (string file in DbFiles)
            {
                File.Delete(DbFolder + file);
            }
            Start();
            Stop();
            CreatedDatabases = DbFiles.All(file => File.Exists(DbFolder + file));

            // The timeline server (WCF) opens when the system setting enables it.
            Execute("asdb.db", "UPDATE T_MSYSTEM_SETTING SET LOCAL_TL_SERVER_ENABLE = 1, TL_SERVER_PORT = " + TLServerPort);
            Execute("astldb.db", "INSERT INTO T_TTIMELINE_INFO (IP_ADDRESS, PORT, CH, CAMERA_ID, START_DATETIME, FIN_DATETIME, TZN, INTERVAL, DST, EVENT)"
                + " VALUES ('127.0.0.1', 80, 1, 7, '2026-05-17 14:30:45', '2026-05-17 14:31:10', 540, 0, 0, 0)");
            Start();
        }

        public static void Execute(string dbFile, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + DbFolder + dbFile + ";Version=3"))
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        private void Start()
        {
            File.Delete(LockFile);
            _service = TestPaths.Start("mono-service", "--no-daemon -l:" + LockFile + " ASDBService.exe", ServiceFolder);
            for (int i = 0; i < 60; i++)
            {
                try
                {
                    if (ASDBRemoteObjectWrapper.GetStatus() == 1)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                }
                Assert.False(_service.HasExited, "ASDB service ended");
                Thread.Sleep(500);
            }
            throw new TimeoutException("ASDB service did not start");
        }

        private void Stop()
        {
            using (Process kill = Process.Start("kill", "-TERM " + _service.Id))
            {
                kill.WaitForExit();
            }
            if (!_service.WaitForExit(20000))
            {
                _service.Kill();
            }
            _service.Dispose();
        }

        public void Dispose()
        {
            Stop();
        }
    }

    [Collection("IPC")]
    public class AsdbServiceTests : IClassFixture<AsdbServiceFixture>
    {
        private readonly AsdbServiceFixture _fixture;

        public AsdbServiceTests(AsdbServiceFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>The service starts on a clean machine and makes its databases from the backup copies.</summary>
        [Fact]
        public void StartCreatesDatabases()
        {
            Assert.True(_fixture.CreatedDatabases);
            Assert.Equal(1, ASDBRemoteObjectWrapper.GetStatus());
        }

        /// <summary>An int goes into the registry folder through messageRegistry and comes back.</summary>
        [Fact]
        public void RegistryIntThroughMessageRegistry()
        {
            RegistryRemoteObjectWrapper.SetIntRegistry("AsdbTest", "IntValue", 42);
            Assert.Equal(42, RegistryRemoteObjectWrapper.GetIntRegistry("AsdbTest", "IntValue"));
        }

        /// <summary>
        /// Registry values through the service (32/64-bit access): a value is not set under a key that is not
        /// there; after the key is made it is set and deleted; a value that is gone cannot be deleted again.
        /// </summary>
        [Fact]
        public void RegistryValueNeedsItsKeyAndIsDeletedOnce()
        {
            string key = @"SOFTWARE\Lorvolin\AsdbTest" + Guid.NewGuid().ToString("N");
            Assert.False(RegistryRemoteObjectWrapper.SetRegistryValue(RegistryHive.LocalMachine, key, "Value", RegistryValueKind.DWord, 7));
            Assert.True(RegistryRemoteObjectWrapper.CreateRegistryKey(RegistryHive.LocalMachine, key));
            Assert.True(RegistryRemoteObjectWrapper.SetRegistryValue(RegistryHive.LocalMachine, key, "Value", RegistryValueKind.DWord, 7));
            using (RegistryKey written = Registry.LocalMachine.OpenSubKey(key))
            {
                Assert.Equal(7, written.GetValue("Value"));
            }
            Assert.True(RegistryRemoteObjectWrapper.DelRegistryValue(RegistryHive.LocalMachine, key, "Value"));
            Assert.False(RegistryRemoteObjectWrapper.DelRegistryValue(RegistryHive.LocalMachine, key, "Value"));
        }

        /// <summary>An operation log and a system log are added and read back in a date range.</summary>
        [Fact]
        public void LogsAddAndReadInDateRange()
        {
            using (var logInfo = new LogInfo())
            {
                logInfo.AddOperationLog("OPE_LOG_TEST", 1, 2, 3, "SCREEN");
                logInfo.AddSystemErrorLog("SYS_LOG_TEST", 0, 0, 3);
                Collection<LogInfoModel> logs;
                int count;
                logInfo.GetDatPeriodLog(false, (int)LogInfo.LogStatus.Operation, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), out logs, out count);
                Assert.Contains(logs, log => log.LogContents == "OPE_LOG_TEST" && log.EquipmentId == 1 && log.CameraId == 2);
                logInfo.GetDatPeriodLog(false, (int)LogInfo.LogStatus.SystemError, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), out logs, out count);
                Assert.Contains(logs, log => log.LogContents == "SYS_LOG_TEST");
                logInfo.GetDatPeriodLog(false, (int)LogInfo.LogStatus.Operation, DateTime.Now.AddDays(-3), DateTime.Now.AddDays(-2), out logs, out count);
                Assert.Equal(0, count);
            }
        }

        /// <summary>The system setting is read from the service, one value changed, and read again.</summary>
        [Fact]
        public void SystemSettingChange()
        {
            var basic = new BasicSettingModel();
            Assert.True(ASDBRemoteObjectWrapper.GetSystemInfo(ref basic));
            int limitDays = basic.LimitDays;
            basic.LimitDays = limitDays + 1;
            new SettingSystemSetting().UpdateSystemInfo(basic);
            Assert.True(ASDBRemoteObjectWrapper.GetSystemInfo(ref basic));
            Assert.Equal(limitDays + 1, basic.LimitDays);
        }

        /// <summary>The monitor maximums are changed through the service and read back from it.</summary>
        [Fact]
        public void MaxMonitorSettingChange()
        {
            var monitors = new MaxMonitorSettingModel();
            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref monitors);
            monitors.OpeMonitorMax += 1;
            monitors.LiveMonitorMax += 1;
            ASDBRemoteObjectWrapper.UpdateMaxMonitorSetting(monitors);
            var read = new MaxMonitorSettingModel();
            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref read);
            Assert.Equal(monitors.OpeMonitorMax, read.OpeMonitorMax);
            Assert.Equal(monitors.LiveMonitorMax, read.LiveMonitorMax);
        }

        /// <summary>A client process calling from 127.0.0.2 (through a relay) that has not authenticated is refused.</summary>
        [Fact]
        public void WcfRefusesUnauthenticatedOtherAddress()
        {
            string[] lines = RunClient(
                "var listener = new TcpListener(IPAddress.Loopback, 0); listener.Start();",
                "int relayPort = ((IPEndPoint)listener.LocalEndpoint).Port;",
                "var relay = Task.Run(() => { var caller = listener.AcceptTcpClient(); var service = new TcpClient(new IPEndPoint(IPAddress.Parse(\"127.0.0.2\"), 0));",
                "    service.Connect(IPAddress.Loopback, " + AsdbServiceFixture.TLServerPort + ");",
                "    Task.WaitAny(caller.GetStream().CopyToAsync(service.GetStream()), service.GetStream().CopyToAsync(caller.GetStream())); });",
                "var factory = new ChannelFactory<IWcfAsDb>(new NetTcpBinding(SecurityMode.None));",
                "var client = factory.CreateChannel(new EndpointAddress(\"" + ServiceUri + "\"), new Uri(\"net.tcp://127.0.0.1:\" + relayPort + \"/asdbtlremote/WcfService\"));",
                "var result = client.GetTimeLineInfo(" + TimeLineRequest + ");",
                "Console.WriteLine(result.Result + \" \" + result.TimeLineInfoColl.Count);",
                "factory.Abort();");
            Assert.Equal(new[] { "-1 0" }, lines);
        }

        private static readonly string ServiceUri = "net.tcp://127.0.0.1:" + AsdbServiceFixture.TLServerPort + "/asdbtlremote/WcfService";

        private const string TimeLineRequest = "new GetTimeLineInfoParameter { recIpAddress = \"127.0.0.1\", recPort = 80, recChList = new List<int> { 1 },"
            + " recStart = new DateTime(2026, 5, 17, 14, 0, 0), recFin = new DateTime(2026, 5, 17, 15, 0, 0) }";

        /// <summary>
        /// Runs C# lines as a client process (Mono's csharp) with the core library, and returns what it writes.
        /// A WCF client inside the test process leaves its later SQLite writes busy, so WCF calls go out of it.
        /// </summary>
        private static string[] RunClient(params string[] lines)
        {
            string script = Path.Combine(TestPaths.NewFolder("asdb-client"), "client.csx");
            File.WriteAllText(script, "using System; using System.Collections.Generic; using System.Net; using System.Net.Sockets; using System.Threading.Tasks;\n"
                + "using System.ServiceModel; using Lorvolin.Bus.Asx.Logic.WcfDbIfLib; using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;\n"
                + string.Join("\n", lines) + "\n");
            var info = new ProcessStartInfo("csharp", "-r:System.ServiceModel -r:" + Path.Combine(TestPaths.OutputFolder, "Lorvolin.Bus.Asx.dll") + " " + script)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process client = Process.Start(info))
            {
                string output = client.StandardOutput.ReadToEnd();
                client.WaitForExit();
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>
        /// A separate client process (a C# script run by Mono's csharp) authenticates at the timeline
        /// server over net.tcp and gets the recorded timeline; a wrong password is refused.
        /// </summary>
        [Fact]
        public void WcfAuthenticationAndTimeLine()
        {
            string[] lines = RunClient(
                "var factory = new ChannelFactory<IWcfAsDb>(new NetTcpBinding(SecurityMode.None), \"" + ServiceUri + "\");",
                "var client = factory.CreateChannel();",
                "Console.WriteLine(client.UserAuthentication(new UserAuthenticationParameter { userId = \"tlnet\", password = \"wrong\" }).Result);",
                "Console.WriteLine(client.UserAuthentication(new UserAuthenticationParameter { userId = \"tlnet\", password = \"Tl-Net300\" }).Result);",
                "var result = client.GetTimeLineInfo(" + TimeLineRequest + ");",
                "Console.WriteLine(result.Result + \" \" + result.TimeLineInfoColl.Count + \" \" + TimeLineInfoResult.FromBinary(result.TimeLineInfoColl[0]).Start.ToString(\"s\"));",
                "factory.Abort();");
            Assert.Equal(new[] { "1", "0", "0 1 2026-05-17T14:30:45" }, lines);
        }

        /// <summary>
        /// The timeline server joins a camera's records that start within 30 s of the current one: a short one or
        /// one of the same event extends it; a long one of another event cuts it at 30 s and goes on from there;
        /// a later record starts a new one.
        /// </summary>
        [Fact]
        public void WcfTimeLineJoinsNearRecords()
        {
            foreach (string row in new[] { "'10:00:00', '10:00:10', 0", "'10:00:20', '10:00:25', 1", "'10:00:28', '10:01:00', 0",
                "'10:05:00', '10:05:10', 0", "'10:05:20', '10:06:00', 1" })
            {
                AsdbServiceFixture.Execute("astldb.db", "INSERT INTO T_TTIMELINE_INFO (IP_ADDRESS, PORT, CH, CAMERA_ID, START_DATETIME, FIN_DATETIME, EVENT)"
                    + " VALUES ('127.0.0.3', 80, 1, 7, " + row.Replace("'1", "'2026-05-18 1") + ")");
            }
            string[] lines = RunClient(
                "var factory = new ChannelFactory<IWcfAsDb>(new NetTcpBinding(SecurityMode.None), \"" + ServiceUri + "\");",
                "var result = factory.CreateChannel().GetTimeLineInfo(new GetTimeLineInfoParameter { recIpAddress = \"127.0.0.3\", recPort = 80,"
                    + " recChList = new List<int> { 1 }, recStart = new DateTime(2026, 5, 18, 9, 0, 0), recFin = new DateTime(2026, 5, 18, 11, 0, 0) });",
                "foreach (var b in result.TimeLineInfoColl) { var t = TimeLineInfoResult.FromBinary(b); Console.WriteLine(t.Start.ToString(\"HH:mm:ss\") + \"-\" + t.Fin.ToString(\"HH:mm:ss\")); }",
                "factory.Abort();");
            Assert.Equal(new[] { "10:00:00-10:01:00", "10:05:00-10:05:30", "10:05:30-10:06:00" }, lines);
        }
    }
}
