using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using HDDSMARTInfoService;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// HDD SMART service (005): a collect thread takes a queued NX recorder, reads its SMART values and
    /// recorded span from the stand-in recorder, stores them in ashddInfo.db, deletes rows past the
    /// retention, and logs a threshold crossing as a hardware error.
    /// </summary>
    public class ServicesHddSmartTests : IDisposable
    {
        private static readonly string DbFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/db/";
        private static readonly string BackupFolder = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../Lorvolin.Bus.Asx.Logic.ASDBService/bin/Debug/backup/"));
        private static readonly string RemoteObjectsFile = Path.Combine(ConstantManager.GetAssemblyPath(), "aplxml", "remoteobjects.xml");

        /// <summary>
        /// The field initializer runs before the constructor body, so the original text is captured
        /// before the file is edited and Dispose can restore it exactly.
        /// </summary>
        private readonly string _remoteObjectsText = File.ReadAllText(RemoteObjectsFile);

        /// <summary>
        /// No operator client takes part: its entry (MainAPRemoteObject, found by the process name asm300ope) names a
        /// process that does not run, so a program named asm300ope elsewhere on the machine gets no hardware-error notice
        /// and this process registers no remoting client channel.
        /// </summary>
        public ServicesHddSmartTests()
        {
            XDocument document = XDocument.Parse(_remoteObjectsText);
            document.Root.Elements("remote_object").Single(e => (string)e.Attribute("name") == "MainAPRemoteObject")
                .SetAttributeValue("process_name", "asm300ope-" + Guid.NewGuid().ToString("N"));
            document.Save(RemoteObjectsFile);
            // The manager is reloaded so that it picks up the edited entry.
            RemoteObjectManager.Instance.Load();
        }

        public void Dispose()
        {
            File.WriteAllText(RemoteObjectsFile, _remoteObjectsText);
            RemoteObjectManager.Instance.Load();
        }

        /// <summary>
        /// Opens a new connection for each query. FailIfMissing makes a missing database file an
        /// error instead of creating an empty one. ExecuteScalar returns the first column of the
        /// first row, or null when there is none, which is why the INSERTs here return null.
        /// </summary>
        private static object Scalar(string dbFile, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + DbFolder + dbFile + ";Version=3;FailIfMissing=True"))
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        [Fact]
        public void SmartRowsAreStoredOldOnesDeletedAndAThresholdCrossingIsLogged()
        {
            Directory.CreateDirectory(DbFolder);
            foreach (string file in new[] { "asdb.db", "ashddInfo.db", "asloginfo.db" })
            {
                File.Copy(BackupFolder + file, DbFolder + file, true);
            }
            // Adds a Temperature setting for SMART id 194 with thresholds 40 and 60. The disk
            // below reports 45, which is above the first threshold but not the second, and the
            // expected log text THRESHOLD 1 checks that.
            Scalar("asdb.db", "INSERT INTO T_MHDD_ADVANCED_SETTING (MODEL_NAME, ID, ITEM_NAME, THRESHOLD1, THRESHOLD2, WARNING1, WARNING2) VALUES ('WD', 194, 'Temperature', 40, 60, 1, 1)");
            // This row is dated 60 days back, older than the 30-day retention passed to the
            // collect thread, so it is expected to be deleted.
            Scalar("ashddInfo.db", "INSERT INTO T_THDD_SMART_INFO (EQUIPMENT_ID, GET_INFO_TIME, ITEM_NAME) VALUES (7, datetime('now', '-60 days'), 'OLD')");

            using (var device = new DeviceServer())
            {
                device.State.Users["admin"] = "pw";
                device.State.Disks.Add(new HddDisk { Slot = "MAIN-1", Model = "WD40EFRX", Temperature = 45, PowerOnHours = 100, Capacity = 4000 });
                device.Start();
                var equipment = new EquipmentModel { EquipmentId = 7, CatalogName = "NX400", IPAddress = "127.0.0.1", HttpPortNo = device.Port, EquipmentLoginId = "admin", EquipmentLoginPass = "pw" };
                DataQueue.Enqueue(new Data { TargetEqModel = equipment, GetTime = DateTime.Now, InfoType = Data.GetInfoType.Both });

                using (var cancel = new CancellationTokenSource())
                using (var collect = new HDDSMARTInfoCollectThread(cancel.Token, new SystemSettingModel { HDDRetentionPeriod = 30 }, 1, new object()))
                {
                    // The test waits up to 100 polls of 100 ms, about 10 s, for the thread to
                    // finish.
                    for (int i = 0; i < 100 && !collect.CheckTaskComplete(); i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.True(collect.CheckTaskComplete());
                }
            }

            // SQLite integers come back as long, hence 45L, while DISK_SIZE comes back as the
            // string "4000".
            Assert.Equal(45L, Scalar("ashddInfo.db", "SELECT ID194 FROM T_THDD_SMART_INFO WHERE EQUIPMENT_ID = 7 AND ITEM_NAME = 'MAIN-1'"));
            Assert.Equal(0L, Scalar("ashddInfo.db", "SELECT COUNT(*) FROM T_THDD_SMART_INFO WHERE ITEM_NAME = 'OLD'"));
            Assert.Equal("4000", Scalar("ashddInfo.db", "SELECT DISK_SIZE FROM T_THDD_RECORDING_INFO WHERE EQUIPMENT_ID = 7"));
            // LOG_STATUS 1 selects the hardware-error row written for equipment 7.
            Assert.Equal("Temperature THRESHOLD 1 EXCEEDED", Scalar("asloginfo.db", "SELECT LOG_CONTENTS FROM T_TLOG_INFO WHERE LOG_STATUS = 1 AND EQUIPMENT_ID = 7"));
        }

        /// <summary>A recorder that does not answer is retried, then closed with one error row a part.</summary>
        [Fact]
        public void AnUnreachableRecorderGetsErrorRowsAfterTheRetries()
        {
            Directory.CreateDirectory(DbFolder);
            foreach (string file in new[] { "asdb.db", "ashddInfo.db", "asloginfo.db" })
            {
                File.Copy(BackupFolder + file, DbFolder + file, true);
            }
            // Binding to port 0 takes a loopback port that was free, and stopping the listener at
            // once leaves nothing listening on it, so connections to it are refused.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var equipment = new EquipmentModel { EquipmentId = 8, CatalogName = "NX400", IPAddress = "127.0.0.1", HttpPortNo = closedPort, EquipmentLoginId = "admin", EquipmentLoginPass = "pw" };
            DataQueue.Enqueue(new Data { TargetEqModel = equipment, GetTime = DateTime.Now, InfoType = Data.GetInfoType.Both });

            using (var cancel = new CancellationTokenSource())
            using (var collect = new HDDSMARTInfoCollectThread(cancel.Token, new SystemSettingModel { HDDRetentionPeriod = 30 }, 2, new object()))
            {
                // This wait is twice the earlier one, about 20 s, to leave room for the retries.
                for (int i = 0; i < 200 && !collect.CheckTaskComplete(); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(collect.CheckTaskComplete());
            }

            // group_concat gives exactly "1" only when there is a single row with GET_INFO_RESULT
            // 1. Two rows would give "1,1", so each query proves one error row per table.
            Assert.Equal("1", Convert.ToString(Scalar("ashddInfo.db", "SELECT group_concat(GET_INFO_RESULT) FROM T_THDD_SMART_INFO WHERE EQUIPMENT_ID = 8")));
            Assert.Equal("1", Convert.ToString(Scalar("ashddInfo.db", "SELECT group_concat(GET_INFO_RESULT) FROM T_THDD_RECORDING_INFO WHERE EQUIPMENT_ID = 8")));
        }

        /// <summary>
        /// The recorders polled: NX100-NX400 from version 3.1 on (a version that reads as no number is left out),
        /// NU models whatever their version; not the no-equipment entry (id 0) nor other models.
        /// </summary>
        [Fact]
        public void TargetsAreNxFromVersion31AndNuRecorders()
        {
            Directory.CreateDirectory(DbFolder);
            File.Copy(BackupFolder + "asdb.db", DbFolder + "asdb.db", true);
            // Rows 0 to 5 cover the cases in the summary, one each: id 0, an NX below 3.1,
            // "V3.10", a version with no number, an NU with an empty version, and another model.
            Scalar("asdb.db", "INSERT INTO T_MEQUIPMENT (EQUIPMENT_ID, CATALOG_NAME, VERSION_NO) VALUES (0, 'NX400', '4.00'),"
                + " (1, 'NX400', '3.00'), (2, 'NX400', 'V3.10'), (3, 'NX100', 'abc'), (4, 'NU101', ''), (5, 'XY100', '5.00')");

            var targets = new EquipmentCollector().GetHDDSmartTargetEquipment();

            // Only entries 2 and 4 pass, and they are returned in that order.
            Assert.Equal(new[] { 2, 4 }, targets.ConvertAll(e => e.EquipmentId).ToArray());
        }
    }
}
