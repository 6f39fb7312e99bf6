/*
 * Runs the admin console's device-side code against a local DeviceServer. It covers BOOTP
 * detection aimed at the loopback address, the concurrent access licence request over HTTP digest,
 * and the conversion of a recorder .BIN into tab-separated text. Detect sets static members of
 * ProtocolBootP, EquipmentDetection and NetworkAdapterSettingManager, and these stay set after the
 * call. The class is in the IPC collection and uses an AsdbServiceFixture, whose service records
 * the network card used for detection.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.PSSSDK;
using Lorvolin.Bus.Asx.Logic.Setting;
using Microsoft.Win32;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Device detection, registration and settings files (parts 001, 002 and 035's device side) against the stand-in device.</summary>
    [Collection("IPC")]
    public class DeviceRegistrationTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>Searches with EquipmentDetection (search sent to 127.0.0.1 only) for a stand-in device of the given model and MAC address.</summary>
        private static DeviceData[] Detect(string model, string serial, out int httpPort, out string registeredNic)
        {
            // Both servers live only inside Detect, so the detection must finish, and its results
            // be read, before they are disposed.
            using (var server = new DeviceServer())
            using (var bootp = new BootpResponder(server, 0))
            {
                server.State.Model = model;
                server.State.Serial = serial;
                server.Start();
                bootp.Start();
                // Sends the search to the local responder on the port it opened, not to the
                // network at large.
                ProtocolBootP.DestinationAddress = IPAddress.Loopback;
                ProtocolBootP.DevicePort = bootp.Port;
                NetworkAdapterSettingManager.Initialize();

                DeviceDetectionCompletedEventArgs result = null;
                var done = new ManualResetEvent(false);
                // The completion handler is static, so each call replaces it. It hands the event
                // args out of the detection thread and wakes the wait below.
                EquipmentDetection.CompEvent = (s, e) => { result = e; done.Set(); };
                EquipmentDetection.ChangeEvent = (s, e) => { };
                Assert.Equal(Lorvolin.Bus.AdminConsole.PSSSDK.ErrorCode.NoError, EquipmentDetection.Instance.startDeviceDetection(1));
                // Fails the test if detection does not complete within 10 seconds.
                Assert.True(done.WaitOne(10000));
                EquipmentDetection.Instance.DeviceDetectionCompleted();
                httpPort = server.Port;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Lorvolin\ASM300"))
                {
                    // Read only after detection, since CurrentNic is written by the ASDB service
                    // during the search.
                    registeredNic = (string)key.GetValue("CurrentNic");
                }
                return result.Devices;
            }
        }

        /// <summary>EquipmentDetection finds the stand-in device and reports model and address.</summary>
        [Fact]
        public void EquipmentDetectionFindsStandInDevice()
        {
            int port;
            string nic;
            DeviceData device = Assert.Single(Detect("NX400", "0080F0A1B2C3", out port, out nic));
            Assert.Equal("NX400", device.ModelName);
            Assert.Equal(IPAddress.Loopback, device.IPAddress);
            Assert.Equal(port, device.HTTPPort);
            // MACAddress prints as twelve hex digits without separators, the same form as the
            // serial given to Detect.
            Assert.Equal("0080F0A1B2C3", device.MACAddress.ToString());
            // The ASDB service registers the network card used for the search.
            Assert.Equal(NetworkAdapterSettingManager.Instance.MacAddr, nic);
        }

        /// <summary>EquipmentDetection leaves out switches (MAC prefix 00-C0-8F / 00-50-40): they are no equipment.</summary>
        [Fact]
        public void EquipmentDetectionLeavesOutSwitches()
        {
            int port;
            string nic;
            // The device answers with a MAC starting 00C08F, one of the switch prefixes, so the
            // list is empty rather than holding one device.
            Assert.Empty(Detect("SWITCH", "00C08F010203", out port, out nic));
        }

        /// <summary>The concurrent access licence server (stand-in) refuses: use request not OK, check false.</summary>
        [Fact]
        public void ConcurrentAccessLicenseIsRefused()
        {
            using (var server = new DeviceServer())
            {
                server.Start();
                var conn = new Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection("127.0.0.1", server.Port, "", 0, false, "admin",
                    Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode("admin123"), false, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType.Digest);
                ConcurrentAccessLicenseCgiSender.LocalMacAddress = "0080F0A1B2C3";
                // The same connection serves both calls: the use request gets HTTP 403 and the
                // licence check returns false.
                Assert.Equal(HttpStatusCode.Forbidden, ConcurrentAccessLicenseCgiSender.Send(conn, 0, false, true, true));
                Assert.Equal(false, ConcurrentAccessLicenseCgiSender.SendLicenseCheck(conn, 0, false));
            }
        }

        /// <summary>BinaryConvert (001) turns a recorder .BIN into its text form.</summary>
        [Fact]
        public void BinaryConvertWritesTextOfRecorderBin()
        {
            string dir = TestPaths.NewFolder("binconv");
            string bin = Path.Combine(dir, "P_ND400.BIN");
            using (var w = new BinaryWriter(File.Create(bin), Encoding.UTF8))
            {
                // The layout written here is eight ASCII marker bytes, an int, the model name as a
                // length-prefixed UTF-8 string, and a record count of 2. Each record then has an
                // int, two ushorts, a type byte and a value: an int after type 0 and a string
                // after type 1.
                w.Write(Encoding.ASCII.GetBytes("LVRECBIN"));
                w.Write(1);
                w.Write("ND400");
                w.Write(2);
                w.Write(1001); w.Write((ushort)3); w.Write((ushort)0); w.Write((byte)0); w.Write(25);
                w.Write(1002); w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)1); w.Write("Entrance");
            }
            // Static settings that BinaryConvert reads; DataPath points at the Data folder in the
            // test output.
            Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.DataPath = Path.Combine(TestPaths.OutputFolder, "Data");
            Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.AppLog = new Lorvolin.Bus.AdminConsole.AcCommon.AppLogCtrl(Path.Combine(dir, "ac.log"), false);

            var convert = new BinaryConvert();
            convert.BinaryConvertText(bin, Path.Combine(dir, "out"), (int)BinaryConvert.eBinaryModelIds.ND400, 1);

            // The output is UTF-16 with one line before the two record lines. Column 6 of each
            // record line holds its value, here 25 and Entrance.
            string[] lines = File.ReadAllLines(Path.Combine(dir, "out", "P_ND400.csv"), Encoding.Unicode);
            Assert.Equal(3, lines.Length);
            Assert.Equal("25", lines[1].Split('\t')[6]);
            Assert.Equal("Entrance", lines[2].Split('\t')[6]);
        }
    }
}
