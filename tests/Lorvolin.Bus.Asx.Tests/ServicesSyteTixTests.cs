using System;
using System.Collections;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using Lorvolin.Bus.Asx.Logic.AsServices;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Serves ipc://ASDBRemote/message with the equipment lookup SyteTix makes for a received alarm.</summary>
    public class AsdbRemoteHost : MarshalByRefObject
    {
        public AsdbRemoteHost()
        {
            ASDBRemoteObject asdb = new ASDBRemoteObject();
            asdb.GetEquipmentInfoRemote += (int equipmentId, ref EquipmentModel equipment) =>
            {
                equipment = new EquipmentModel { EquipmentId = equipmentId };
                return 0;
            };
            ChannelServices.RegisterChannel(new IpcServerChannel(new Hashtable { { "name", "ASDBRemote" }, { "portName", "ASDBRemote" } }, null), false);
            RemotingServices.Marshal(asdb, "message");
        }
    }

    /// <summary>Runs SyteTix as the AsService host does: Initialize, then Execute on its own thread until Stop.</summary>
    public class SyteTixHost : MarshalByRefObject
    {
        private readonly SyteTix _syteTix = new SyteTix("SyteTix");
        private Thread _thread;

        public void Start()
        {
            _syteTix.Initialize(null);
            _thread = new Thread(_syteTix.Execute) { IsBackground = true };
            _thread.Start();
            Thread.Sleep(500);
        }

        public void Stop()
        {
            _syteTix.Stop();
            _thread.Join(10000);
        }
    }

    /// <summary>
    /// The alarm receiver SyteTix (031) as the AsService host runs it: a PANAP alarm sent to its port
    /// is parsed and written to the alarm log; a malformed message is rejected as invalid received
    /// data (system log SYS_LOG_ALARMBADFORMAT). No licence is registered here: the licence check at
    /// Initialize does not stop the alarm path, it only leaves the option list empty.
    /// </summary>
    [Collection("IPC")]
    public class ServicesSyteTixTests
    {
        private static readonly string DbFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Lorvolin/ASM300/db/";
        private static readonly string BackupFolder = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../004_LorvolinBusAsxLogicASDBService/bin/Debug/backup/"));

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

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static byte Bcd(int value)
        {
            return (byte)((value / 10 << 4) | value % 10);
        }

        /// <summary>
        /// A PANAP message with base part, extended message and sender information: alarm input
        /// (category 2, message 0, alarm bit 1) of camera 1 from the recorder with MAC 00-80-45-11-22-xx.
        /// </summary>
        private static byte[] PanapAlarm(DateTime local, byte macLast)
        {
            byte[] data = new byte[20 + 12 + 24];
            data[0] = 127; data[3] = 1;
            data[6] = Bcd(local.Year - 2000); data[7] = Bcd(local.Month); data[8] = Bcd(local.Day);
            data[9] = Bcd(local.Hour); data[10] = Bcd(local.Minute); data[11] = Bcd(local.Second);
            data[12] = 0x01;            // alarm bit: terminal
            data[13] = 1;               // camera
            data[15] = 0x80;            // extended message follows
            data[21] = 0x01;            // extended message: id 1, size 12, category 2, message 0, text "ALM"
            data[23] = 12;
            data[24] = 2;
            data[28] = (byte)'A'; data[29] = (byte)'L'; data[30] = (byte)'M';
            int s = 32;                 // sender information: id 2, size 18, MAC, camera 1, local time, +9:00
            data[s + 1] = 0x02;
            data[s + 3] = 18;
            byte[] mac = { 0x00, 0x80, 0x45, 0x11, 0x22, macLast };
            Array.Copy(mac, 0, data, s + 4, 6);
            data[s + 11] = 1;
            data[s + 12] = Bcd(local.Year - 2000); data[s + 13] = Bcd(local.Month); data[s + 14] = Bcd(local.Day);
            data[s + 15] = Bcd(local.Hour); data[s + 16] = Bcd(local.Minute); data[s + 17] = Bcd(local.Second);
            data[s + 18] = 1; data[s + 19] = Bcd(9);
            return data;
        }

        private static void Send(int port, byte[] data)
        {
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                client.GetStream().Write(data, 0, data.Length);
            }
        }

        [Fact]
        public void PanapAlarmIsWrittenToTheAlarmLogAndAMalformedMessageIsRejected()
        {
            Directory.CreateDirectory(DbFolder);
            foreach (string file in new[] { "asdb.db", "asloginfo.db", "asalarmlog.db" })
            {
                File.Copy(BackupFolder + file, DbFolder + file, true);
            }
            int port = FreePort();
            Scalar("asdb.db", "UPDATE T_MSYSTEM_SETTING SET ORIGINAL_ALARM_RECEPTION_FLG = 1, ORIGINAL_PORT_NO = " + port);
            Scalar("asdb.db", "INSERT INTO T_MEQUIPMENT (EQUIPMENT_ID, EQUIPMENT_NAME, CATALOG_NAME, IP_ADDRESS, MAC_ADDRESS) VALUES (41, 'rec', 'NX400', '127.0.0.1', '00-80-45-11-22-33')");
            Scalar("asdb.db", "INSERT INTO T_MCAMERA (CAMERA_ID, EQUIPMENT_ID, CHANNEL_ID, IP_ADDRESS) VALUES (42, 41, 1, '127.0.0.1')");

            // The ASDB service's equipment lookup and SyteTix each in an application domain of their own:
            // under Mono every IPC channel is named "unix" and a domain holds one, and unloading the
            // domains takes their channels and remote objects away after the test.
            AppDomain asdbDomain = AppDomain.CreateDomain("ASDBRemote", null, AppDomain.CurrentDomain.SetupInformation);
            AppDomain syteTixDomain = AppDomain.CreateDomain("SyteTix", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                asdbDomain.CreateInstanceAndUnwrap(typeof(AsdbRemoteHost).Assembly.FullName, typeof(AsdbRemoteHost).FullName);
                var host = (SyteTixHost)syteTixDomain.CreateInstanceAndUnwrap(typeof(SyteTixHost).Assembly.FullName, typeof(SyteTixHost).FullName);
                host.Start();
                Send(port, PanapAlarm(DateTime.Now, 0x33));
                Send(port, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
                Send(port, PanapAlarm(DateTime.Now, 0x34));
                Func<object> alarm = () => Scalar("asalarmlog.db", "SELECT LOG_CONTENTS FROM T_TLOG_INFO WHERE LOG_STATUS = 0 AND EQUIPMENT_ID = 41 AND CAMERA_ID = 42");
                Func<object> rejected = () => Scalar("asloginfo.db", "SELECT group_concat(LOG_CONTENTS) FROM (SELECT LOG_CONTENTS FROM T_TLOG_INFO WHERE LOG_STATUS = 3 ORDER BY LOG_CONTENTS)");
                for (int i = 0; i < 40 && (alarm() == null || Convert.ToString(rejected()).Split(',').Length < 2); i++)
                {
                    Thread.Sleep(250);
                }
                host.Stop();
                Assert.Equal("CAM1 TERMINAL ALARM", alarm());
                // the malformed message, and the alarm from a MAC address no recorder has
                Assert.Equal("SYS_LOG_ALARMBADFORMAT,SYS_LOG_ALARMNOMATCHEQUIPMENT", rejected());
            }
            finally
            {
                AppDomain.Unload(syteTixDomain);
                AppDomain.Unload(asdbDomain);
            }
        }
    }
}
