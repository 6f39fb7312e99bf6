using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.PSSSDK;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Device detection, registration and settings files (parts 001, 002 and 035's device side) against the stand-in device.</summary>
    [Collection("IPC")]
    public class DeviceRegistrationTests
    {
        /// <summary>Runs fn with an ASDB remote object (port ASDBRemote) served from another AppDomain.</summary>
        private static void WithAsdb(Action<DeviceAsdbHost> fn)
        {
            AppDomain domain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            DeviceAsdbHost host = (DeviceAsdbHost)domain.CreateInstanceAndUnwrap(typeof(DeviceAsdbHost).Assembly.FullName, typeof(DeviceAsdbHost).FullName);
            host.Start();
            try
            {
                fn(host);
            }
            finally
            {
                host.Stop();
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Job 1: EquipmentDetection finds the stand-in device (search sent to 127.0.0.1 only) and reports model and address.</summary>
        [Fact]
        public void EquipmentDetectionFindsStandInDevice()
        {
            WithAsdb(asdb => {
            using (var server = new DeviceServer())
            using (var bootp = new BootpResponder(server, 0))
            {
                server.State.Model = "NX400";
                server.Start();
                bootp.Start();
                ProtocolBootP.DestinationAddress = IPAddress.Loopback;
                ProtocolBootP.DevicePort = bootp.Port;
                NetworkAdapterSettingManager.Initialize();

                DeviceDetectionCompletedEventArgs result = null;
                var done = new ManualResetEvent(false);
                EquipmentDetection.CompEvent = (s, e) => { result = e; done.Set(); };
                EquipmentDetection.ChangeEvent = (s, e) => { };
                Assert.Equal(Lorvolin.Bus.AdminConsole.PSSSDK.ErrorCode.NoError, EquipmentDetection.Instance.startDeviceDetection(1));
                Assert.True(done.WaitOne(10000));
                EquipmentDetection.Instance.DeviceDetectionCompleted();

                DeviceData device = Assert.Single(result.Devices);
                Assert.Equal("NX400", device.ModelName);
                Assert.Equal(IPAddress.Loopback, device.IPAddress);
                Assert.Equal(server.Port, device.HTTPPort);
                Assert.Equal("0080F0A1B2C3", device.MACAddress.ToString());
                // The network card used for the search is registered in the ASDB service.
                Assert.Equal(NetworkAdapterSettingManager.Instance.MacAddr, asdb.CurrentNic);
            }
            });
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
                Assert.Equal(HttpStatusCode.Forbidden, ConcurrentAccessLicenseCgiSender.Send(conn, 0, false, true, true));
                Assert.Equal(false, ConcurrentAccessLicenseCgiSender.SendLicenseCheck(conn, 0, false));
            }
        }

        /// <summary>Job 5: BinaryConvert (001) turns a recorder .BIN into its text form.</summary>
        [Fact]
        public void BinaryConvertWritesTextOfRecorderBin()
        {
            string dir = TestPaths.NewFolder("binconv");
            string bin = Path.Combine(dir, "P_ND400.BIN");
            using (var w = new BinaryWriter(File.Create(bin), Encoding.UTF8))
            {
                w.Write(Encoding.ASCII.GetBytes("LVRECBIN"));
                w.Write(1);
                w.Write("ND400");
                w.Write(2);
                w.Write(1001); w.Write((ushort)3); w.Write((ushort)0); w.Write((byte)0); w.Write(25);
                w.Write(1002); w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)1); w.Write("Entrance");
            }
            Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.DataPath = Path.Combine(TestPaths.OutputFolder, "Data");
            Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.AppLog = new Lorvolin.Bus.AdminConsole.AcCommon.AppLogCtrl(Path.Combine(dir, "ac.log"), false);

            var convert = new BinaryConvert();
            convert.BinaryConvertText(bin, Path.Combine(dir, "out"), (int)BinaryConvert.eBinaryModelIds.ND400, 1);

            string[] lines = File.ReadAllLines(Path.Combine(dir, "out", "P_ND400.csv"), Encoding.Unicode);
            Assert.Equal(3, lines.Length);
            Assert.Equal("25", lines[1].Split('\t')[6]);
            Assert.Equal("Entrance", lines[2].Split('\t')[6]);
        }
    }

    /// <summary>ASDB remote object for the device tests: keeps the registered network card (as the service's registry value CurrentNic).</summary>
    public sealed class DeviceAsdbHost : MarshalByRefObject
    {
        private IpcServerChannel _channel;
        private ASDBRemoteObject _asdb;

        public string CurrentNic { get; private set; }

        public void Start()
        {
            _channel = new IpcServerChannel(new Hashtable { { "name", "ASDBRemote" }, { "portName", "ASDBRemote" } }, null);
            ChannelServices.RegisterChannel(_channel, false);
            _asdb = new ASDBRemoteObject();
            _asdb.SetMacAddrToRegisterRemote += mac => { CurrentNic = mac; return true; };
            _asdb.GetMacAddrFromRegisterRemote += () => CurrentNic;
            RemotingServices.Marshal(_asdb, "message");
        }

        public void Stop()
        {
            RemotingServices.Disconnect(_asdb);
            ChannelServices.UnregisterChannel(_channel);
        }
    }
}
