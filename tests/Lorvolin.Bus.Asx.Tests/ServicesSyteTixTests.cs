using System;
using System.Collections;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsServices;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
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
        private static readonly string BackupFolder = Path.GetFullPath(Path.Combine(TestPaths.OutputFolder, "../../../../Lorvolin.Bus.Asx.Logic.ASDBService/bin/Debug/backup/"));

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

            // SyteTix runs in a process of its own (Mono's C# shell), as the AsService host runs it:
            // under Mono every IPC channel is named "unix" and a process domain holds one, and this
            // process serves the ASDB service's equipment lookup that SyteTix makes for an alarm.
            ASDBRemoteObject asdb = new ASDBRemoteObject();
            asdb.GetEquipmentInfoRemote += (int equipmentId, ref EquipmentModel equipment) =>
            {
                equipment = new EquipmentModel { EquipmentId = equipmentId };
                return 0;
            };
            IpcServerChannel channel = new IpcServerChannel(new Hashtable { { "name", "ASDBRemote" }, { "portName", "ASDBRemote" } }, null);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(asdb, "message");
            string script = Path.Combine(TestPaths.NewFolder("syteTix"), "SyteTix.csx");
            File.WriteAllText(script, "var syteTix = new Lorvolin.Bus.Asx.Logic.AsServices.SyteTix(\"SyteTix\");\n"
                + "syteTix.Initialize(null);\n"
                + "var thread = new System.Threading.Thread(syteTix.Execute);\n"
                + "thread.Start();\n"
                + "System.Console.WriteLine(\"started\");\n"
                + "System.Console.ReadLine();\n"
                + "syteTix.Stop();\n"
                + "thread.Join();\n");
            var info = new ProcessStartInfo("csharp", "-r:Lorvolin.Bus.Asx.dll -r:System.Runtime.Remoting " + script)
            {
                UseShellExecute = false,
                WorkingDirectory = TestPaths.OutputFolder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Func<object> alarm = () => Scalar("asalarmlog.db", "SELECT LOG_CONTENTS FROM T_TLOG_INFO WHERE LOG_STATUS = 0 AND EQUIPMENT_ID = 41 AND CAMERA_ID = 42");
            Func<object> rejected = () => Scalar("asloginfo.db", "SELECT group_concat(LOG_CONTENTS) FROM (SELECT LOG_CONTENTS FROM T_TLOG_INFO WHERE LOG_STATUS = 3 ORDER BY LOG_CONTENTS)");
            try
            {
                using (Process syteTix = Process.Start(info))
                {
                    try
                    {
                        Assert.Equal("started", syteTix.StandardOutput.ReadLine());
                        Thread.Sleep(500);
                        Send(port, PanapAlarm(DateTime.Now, 0x33));
                        Send(port, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
                        Send(port, PanapAlarm(DateTime.Now, 0x34));
                        for (int i = 0; i < 40 && (alarm() == null || Convert.ToString(rejected()).Split(',').Length < 2); i++)
                        {
                            Thread.Sleep(250);
                        }
                    }
                    finally
                    {
                        syteTix.StandardInput.WriteLine();
                        if (!syteTix.WaitForExit(20000))
                        {
                            syteTix.Kill();
                        }
                    }
                }
            }
            finally
            {
                RemotingServices.Disconnect(asdb);
                ChannelServices.UnregisterChannel(channel);
            }
            Assert.Equal("CAM1 TERMINAL ALARM", alarm());
            // the malformed message, and the alarm from a MAC address no recorder has
            Assert.Equal("SYS_LOG_ALARMBADFORMAT,SYS_LOG_ALARMNOMATCHEQUIPMENT", rejected());
        }
            /// <summary>
        /// A PANAP message of base part, extended message (category, message id, text) and sender part
        /// (information id, camera), as PanapAlarmData reads it.
        /// </summary>
        private static byte[] Panap(int category, int msgId, string text, int camera, int senderId)
        {
            int extSize = 8 + Math.Max(4, text.Length);
            byte[] data = new byte[20 + extSize + 24];
            data[15] = 0x80;
            data[21] = 0x01; data[23] = (byte)extSize; data[24] = (byte)category; data[25] = (byte)msgId;
            System.Text.Encoding.ASCII.GetBytes(text).CopyTo(data, 28);
            int s = 20 + extSize;
            data[s + 1] = (byte)senderId; data[s + 3] = 18;
            data[s + 11] = (byte)camera;
            return data;
        }

        private static PanapAlarmData Parse(byte[] data, string ipAddress = null)
        {
            AlarmCategoryManager.Instance.Load();
            var table = new Dictionary<string, SyteTix.AlarmEquipmentInfo>();
            if (ipAddress != null)
            {
                table.Add("00-80-45-11-22-33", new SyteTix.AlarmEquipmentInfo { IPAddress = ipAddress });
            }
            return new PanapAlarmData(data, table);
        }

        /// <summary>Each check of a full message that fails gives its own reason (the receiver logs it as bad data).</summary>
        [Theory]
        [InlineData(9, "ALM", 1, 2, InvalidReceivedDataReason.BadCategory, "Category NG")]
        [InlineData(2, "ALM", 0, 2, InvalidReceivedDataReason.BadFormat, "Camera No NG")]
        [InlineData(2, "ALM", 1, 3, InvalidReceivedDataReason.BadFormat, "Sender Info NG")]
        [InlineData(1, "0005", 0, 2, InvalidReceivedDataReason.BadFormat, "Channel NG")]
        public void FullMessageFailingACheckIsRejectedWithItsReason(int category, string text, int camera, int senderId, InvalidReceivedDataReason reason, string reasonText)
        {
            var ex = Assert.Throws<InvalidReceivedDataException>(() => Parse(Panap(category, 0, text, camera, senderId)));
            Assert.Equal(reason, ex.Reason);
            Assert.Equal(reasonText, ex.Message);
        }

        /// <summary>An emergency (category 1, no camera) names all channels, or as many as the bits of its 8 hex digits.</summary>
        [Theory]
        [InlineData("EMERGENCY", new short[] { 1 })]
        [InlineData("00000105", new short[] { 1, 3, 9 })]
        public void EmergencyMessageGivesItsChannels(string text, short[] channels)
        {
            PanapAlarmData alarm = Parse(Panap(1, 0, text, 0, 2));
            Assert.Equal(PanapKind.Emergency, alarm.Kind);
            Assert.Equal(channels, alarm.Channels);
        }

        /// <summary>
        /// A base part alone (20 bytes) names no sender: the recorder is found by the message's IP address;
        /// an unknown address, or a length of no known message, is rejected.
        /// </summary>
        [Fact]
        public void BaseMessageIsMatchedByAddressAndOddLengthIsRejected()
        {
            byte[] data = new byte[20];
            data[0] = 10; data[3] = 5; data[12] = 0x02;
            PanapAlarmData alarm = Parse(data, "10.0.0.5");
            Assert.Equal("00-80-45-11-22-33", alarm.MacAddress);
            Assert.Equal(new short[] { 1 }, alarm.Channels);
            Assert.Equal(0x02, alarm.AlarmReason);

            Assert.Equal(InvalidReceivedDataReason.NoMatchEquipment, Assert.Throws<InvalidReceivedDataException>(() => Parse(data, "10.0.0.6")).Reason);
            Assert.Equal("Length NG", Assert.Throws<InvalidReceivedDataException>(() => Parse(new byte[25], "10.0.0.5")).Message);
        }
    }
}
