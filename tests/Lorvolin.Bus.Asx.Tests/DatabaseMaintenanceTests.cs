using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Database maintenance (035 DatabaseMaintenance) in the test process, and through the
    /// ASMServicesManager service (010) run under mono-service.
    /// </summary>
    [Collection("IPC")]
    public class DatabaseMaintenanceTests
    {
        private static readonly string DbFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/db/";
        private static readonly string ServiceFolder = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../Lorvolin.Bus.Asx.Logic.ASMServicesManagerService/bin/Debug"));
        private const string LockFile = "/tmp/ASMServiceManager.test.lock";

        public DatabaseMaintenanceTests()
        {
            // Each test starts from no databases: the service and the maintenance make them from their backup copies.
            Directory.CreateDirectory(DbFolder);
            foreach (string file in Directory.GetFiles(DbFolder, "*.db*"))
            {
                File.Delete(file);
            }
            // The installer's data file setting, which a load writes the restored database to.
            RegistryFolder.Instance.GetKey("SQLServer").SetStringValue("SQLPath", DbFolder + "asdb.db");
            RegistryFolder.Instance.GetKey("SQLServer").Save();
        }

        /// <summary>
        /// Back up the databases, change a setting, restore: the setting is back.
        /// A damaged backup is refused by ValidateDB and changes nothing.
        /// </summary>
        [Fact]
        public void BackupRestoreBringsSettingBackAndDamagedFileIsRefused()
        {
            string folder = TestPaths.NewFolder("dbmaint");
            string backup = Path.Combine(folder, "backup.dat");
            CopyInitialDatabases();
            using (DatabaseMaintenance maintenance = new DatabaseMaintenance())
            {
                maintenance.LoadDBDataForUpdate();
                SetLogSaveDays(30);
                maintenance.SaveDBRegistryDataNoProgressBarControl();
                Assert.Equal("0", SaveLocal(backup));

                SetLogSaveDays(7);
                Assert.Equal(new[] { 100, 0 }, Load(maintenance, backup));
                Assert.Equal(30, GetLogSaveDays());

                string damaged = Path.Combine(folder, "damaged.dat");
                // The backup holds the four database files, asdb.db last: spoil its header.
                byte[] bytes = File.ReadAllBytes(backup);
                int asdb = Encoding.ASCII.GetString(bytes).LastIndexOf("SQLite format 3\0", StringComparison.Ordinal);
                for (int i = asdb; i < asdb + 100; i++)
                {
                    bytes[i] = 0x5A;
                }
                File.WriteAllBytes(damaged, bytes);
                SetLogSaveDays(7);
                Assert.Equal(new[] { 100, (int)ErrorInformation.RETVALUE_PARAMETERSET1 }, Load(maintenance, damaged));
                Assert.Equal(7, GetLogSaveDays());
            }
        }

        /// <summary>With no licence registered, a save then a load keeps the recorders (only the MPG client's load deletes them).</summary>
        [Fact]
        public void LoadWithoutLicenceKeepsRecorders()
        {
            string backup = Path.Combine(TestPaths.NewFolder("dbmaint"), "backup.dat");
            CopyInitialDatabases();
            using (DatabaseMaintenance maintenance = new DatabaseMaintenance())
            {
                maintenance.LoadDBDataForUpdate();
                Execute("INSERT INTO T_MEQUIPMENT (EQUIPMENT_NAME, CATALOG_NAME) VALUES ('rec', 'NX300')");
                maintenance.SaveDBRegistryDataNoProgressBarControl();
                Assert.Equal("0", SaveLocal(backup));
                Assert.Equal(new[] { 100, 0 }, Load(maintenance, backup));
                Assert.Equal(1, GetInt("SELECT COUNT(*) FROM T_MEQUIPMENT"));
            }
        }

        /// <summary>A load of a backup file that is not there ends with a file error and leaves the database as it was.</summary>
        [Fact]
        public void LoadOfMissingBackupIsAFileError()
        {
            CopyInitialDatabases();
            using (DatabaseMaintenance maintenance = new DatabaseMaintenance())
            {
                maintenance.LoadDBDataForUpdate();
                SetLogSaveDays(12);
                Assert.Equal(new[] { 100, (int)ErrorInformation.RETVALUE_FILEERROR }, Load(maintenance, Path.Combine(TestPaths.NewFolder("dbmaint"), "none.dat")));
                Assert.Equal(12, GetLogSaveDays());
            }
        }

        /// <summary>
        /// The update at service start: a database of an older version is replaced by the current
        /// schema, and its data is carried over.
        /// </summary>
        [Fact]
        public void OlderDatabaseIsUpgradedKeepingItsData()
        {
            CopyInitialDatabases();
            using (DatabaseMaintenance maintenance = new DatabaseMaintenance())
            {
                maintenance.LoadDBDataForUpdate();
                Execute("UPDATE T_MVERSION SET DB_VERSION = 300");
                SetLogSaveDays(33);

                maintenance.LoadDBDataForUpdate();
                Assert.Equal(33, GetLogSaveDays());
                Assert.Equal(DatabaseMaintenance.DB_VERSION, new ApplyOldDatabaseSetting().GetDatabaseVersion(DbFolder + "asdb.db"));
            }
        }

        /// <summary>
        /// The update at service start with a database of a newer version, which the carry-over
        /// refuses: the database and its data stay as they were.
        /// </summary>
        [Fact]
        public void NewerDatabaseIsKeptWithItsData()
        {
            CopyInitialDatabases();
            using (DatabaseMaintenance maintenance = new DatabaseMaintenance())
            {
                maintenance.LoadDBDataForUpdate();
                Execute("UPDATE T_MVERSION SET DB_VERSION = 9999");
                SetLogSaveDays(33);

                maintenance.LoadDBDataForUpdate();
                Assert.Equal(33, GetLogSaveDays());
                Assert.Equal("9999", new ApplyOldDatabaseSetting().GetDatabaseVersion(DbFolder + "asdb.db"));
            }
        }

        /// <summary>
        /// The service answers GetStatus 1 once its start-up update is done; the
        /// client saves the database through SMRemoteObjectManager and loads it back.
        /// </summary>
        [Fact]
        public void ServiceManagerSavesAndLoadsDatabaseOverIpc()
        {
            string backup = Path.Combine(TestPaths.NewFolder("smsave"), "backup.dat");
            File.Delete(LockFile);
            using (Process service = TestPaths.Start("mono-service", "--no-daemon -l:" + LockFile + " ASMServicesManager.exe", ServiceFolder))
            {
                try
                {
                    SMRemoteObject sm = SMRemoteObjectManager.Instance.DBMaintenance;
                    WaitFor(() => { try { return sm.GetStatus() == 1; } catch (Exception) { return false; } });

                    // The service stores the registry settings in the database; the client
                    // writes the database file.
                    RegistryFolder.Instance.GetKey("ASM300_Setting").SetIntValue("AlarmLog", 3);
                    RegistryFolder.Instance.GetKey("ASM300_Setting").Save();
                    DateTime start = DateTime.Now;
                    Assert.Equal(0, sm.SaveDBData(backup));
                    Assert.Equal(new[] { 50, 0 }, WaitStatus(sm, start, 50));
                    Assert.Equal("0", SaveLocal(backup));

                    RegistryFolder.Instance.GetKey("ASM300_Setting").SetIntValue("AlarmLog", 1);
                    RegistryFolder.Instance.GetKey("ASM300_Setting").Save();
                    start = DateTime.Now;
                    Assert.Equal(0, sm.LoadDBData(backup, "300"));
                    Assert.Equal(new[] { 100, 0 }, WaitStatus(sm, start, 100));
                    RegistryFolder.Instance.Reload();
                    Assert.Equal(3, RegistryFolder.Instance.GetKey("ASM300_Setting").GetIntValue("AlarmLog"));
                }
                finally
                {
                    using (Process kill = Process.Start("kill", "-TERM " + service.Id))
                    {
                        kill.WaitForExit();
                    }
                    if (!service.WaitForExit(20000))
                    {
                        service.Kill();
                    }
                }
            }
        }

        /// <summary>
        /// The client's part of a save (as the operator client does it): DatabaseMaintenance writes the
        /// databases into one backup file. It runs in a client process (Mono's csharp), because the
        /// backup header takes the version of the entry assembly, which the test host has not.
        /// Returns the maintenance result.
        /// </summary>
        private static string SaveLocal(string backup)
        {
            string folder = TestPaths.NewFolder("dbmaint-client");
            string script = Path.Combine(folder, "save.csx");
            File.WriteAllText(script, "using System.Threading; using Lorvolin.Bus.Asx.Logic.Setting;\n"
                + "var m = new DatabaseMaintenance(); m.SetSaveFilePath(\"" + backup + "\"); m.SaveDBDataLocal();\n"
                + "while (m.Progress != 100) { Thread.Sleep(100); }\n"
                + "System.Console.WriteLine(m.Result);\n");
            ProcessStartInfo info = new ProcessStartInfo("csharp", "-r:" + Path.Combine(TestPaths.OutputFolder, "Lorvolin.Bus.Asx.dll") + " " + script)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // The client's own TEMP, as a user's session has: the maintenance's temp.bak files are not shared.
            info.EnvironmentVariables["TEMP"] = folder;
            using (Process client = Process.Start(info))
            {
                string output = client.StandardOutput.ReadToEnd();
                client.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>Starts a load and waits for its end notice: { percent, result }.</summary>
        private static int[] Load(DatabaseMaintenance maintenance, string file)
        {
            DateTime start = DateTime.Now;
            maintenance.LoadDBData(file);
            int percent = 0, result = 0;
            List<string> errors = null;
            bool message = false;
            WaitFor(() =>
            {
                start = RemoteStatus.Instance.InquiryStatusChangeRequest(start, ref percent, ref result, ref errors, ref message);
                return percent == 100;
            });
            return new[] { percent, result };
        }

        /// <summary>Waits until the service reports the given progress (50: the save's registry step, 100: the end): { percent, result }.</summary>
        private static int[] WaitStatus(SMRemoteObject sm, DateTime start, int end)
        {
            int percent = 0, result = 0;
            List<string> errors = null;
            bool message = false;
            WaitFor(() =>
            {
                start = sm.InquiryStatusChangeRequest(start, ref percent, ref result, ref errors, ref message);
                return percent == end;
            });
            return new[] { percent, result };
        }

        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 240 && !condition(); i++)
            {
                Thread.Sleep(250);
            }
            Assert.True(condition(), "timed out");
        }

        /// <summary>The initial databases the maintenance copies from &lt;install&gt;/backup/ (made by 010's build).</summary>
        private static void CopyInitialDatabases()
        {
            Directory.CreateDirectory(Path.Combine(TestPaths.OutputFolder, "backup"));
            foreach (string file in Directory.GetFiles(Path.Combine(ServiceFolder, "backup"), "*.db"))
            {
                File.Copy(file, Path.Combine(TestPaths.OutputFolder, "backup", Path.GetFileName(file)), true);
            }
        }

        private static void SetLogSaveDays(int days)
        {
            Execute("UPDATE T_MSYSTEM_SETTING SET LOG_SAVE_DAYS = " + days);
        }

        private static void Execute(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DbFolder + "asdb.db;Version=3"))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static int GetLogSaveDays()
        {
            return GetInt("SELECT LOG_SAVE_DAYS FROM T_MSYSTEM_SETTING");
        }

        private static int GetInt(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DbFolder + "asdb.db;Version=3"))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
