/*
 * Drives briveBexComponent's camera commands against a local DeviceServer, which logs each camera
 * command, the current presets and the open sessions. Each test first starts a host in a separate
 * AppDomain that publishes an ASDBRemoteObject on the IPC port ASDBRemote. Its GetCameraListRemote
 * handler returns a fixed camera list for the equipment ID, and how the recorder treats a channel
 * follows that list. The recorder is then loaded as an NX300 and gives its command objects through
 * QueryCommand. The finally blocks stop the host and unload its domain, so the next test can
 * register the same port name again.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Camera control through the recorder (ControlCgiSender): presets reach the stand-in recorder's channel.</summary>
    [Collection("IPC")]
    public class EquipmentCameraControlTests
    {
        [Fact]
        public void PresetEntryAndRecallReachTheChannelAndRecallLogsOffOnlyItsOwnLogOn()
        {
            // The host runs in its own AppDomain so that unloading it also removes the remoting
            // registrations made in Start.
            AppDomain domain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            // CameraListHost derives from MarshalByRefObject, so this is a proxy, and Start and
            // Stop run inside the new domain.
            CameraListHost server = (CameraListHost)domain.CreateInstanceAndUnwrap(typeof(CameraListHost).Assembly.FullName, typeof(CameraListHost).FullName);
            server.Start();
            try
            {
                using (var device = new DeviceServer())
                {
                    // The device accepts only the users in this table; the recorder logs on as
                    // operator with password pw.
                    device.State.Users["operator"] = "pw";
                    device.Start();
                    var password = new SecureString();
                    foreach (char c in "pw") password.AppendChar(c);
                    var recorder = new briveBexComponent { HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "" };
                    // Equipment ID 7201 makes the host report camera 72012 on channel 2.
                    recorder.Load(7201, new EquipmentType("NX300", null), "1.00");
                    var entry = (ICameraPresetEntry)recorder.QueryCommand("CameraEntry", null).Command;
                    var recall = (ICameraPresetSet)recorder.QueryCommand("CameraSet", null).Command;

                    // Recall logs on by itself, is refused for an unregistered preset, and logs off again.
                    recall.PresetSet(2, 5, 0);
                    // Preset 5 is not registered yet, so the recall leaves channel 2 without a
                    // current preset and closes the session it opened.
                    Assert.False(device.State.CurrentPreset.ContainsKey(2));
                    Assert.Equal(0, device.State.SessionCount);

                    Assert.Equal(LogOnResult.OK, recorder.RecorderLogOn(LogOnCondition.General));
                    var result = (PresetEntryInfoCommon)entry.PresetEntry(2, 5, 3, "gate");
                    Assert.Equal(PresetEntryResult.OK, result.Result);
                    // The arguments map to channel 2, NO=5 and AREA=3; the title does not appear
                    // in the command string.
                    Assert.Contains("2:PRESET_ENTRY&NO=5&AREA=3", device.State.CameraCommands);

                    // With the recorder already logged on, recall uses that UID and leaves it open.
                    recall.PresetSet(2, 5, 0);
                    // The recall now succeeds, and the session count stays at the one opened by
                    // the explicit log-on.
                    Assert.Equal(5, device.State.CurrentPreset[2]);
                    Assert.Equal(1, device.State.SessionCount);
                    recorder.RecorderLogOff(NetworkErrorStatus.NORMAL);
                    Assert.Equal(0, device.State.SessionCount);
                }
            }
            finally
            {
                server.Stop();
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void ZoomRepeatsUntilEndAndPadStopGoesToTheLastArea()
        {
            AppDomain domain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            CameraListHost server = (CameraListHost)domain.CreateInstanceAndUnwrap(typeof(CameraListHost).Assembly.FullName, typeof(CameraListHost).FullName);
            server.Start();
            try
            {
                using (var device = new DeviceServer())
                {
                    device.State.Users["operator"] = "pw";
                    device.Start();
                    var password = new SecureString();
                    foreach (char c in "pw") password.AppendChar(c);
                    var recorder = new briveBexComponent { HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "" };
                    recorder.Load(7202, new EquipmentType("NX300", null), "1.00");
                    Assert.Equal(LogOnResult.OK, recorder.RecorderLogOn(LogOnCondition.General));
                    var zoom = (ICameraZoom)recorder.QueryCommand("CameraZoom", null).Command;

                    // Starts zooming channel 2, area 1; the command repeats by itself until End is
                    // called.
                    zoom.Tele(2, 1);
                    // Waiting 2.5 seconds lets at least two repeats reach the device.
                    Thread.Sleep(2500);
                    zoom.End(2);
                    int sent = device.State.CameraCommands.Count;
                    Assert.True(sent >= 2, "zoom commands sent: " + sent);
                    // Every command sent is the same zoom request, so End adds no command of a
                    // different kind.
                    Assert.All(device.State.CameraCommands, c => Assert.Equal("2:ZOOM_TELE&AREA=1", c));
                    Thread.Sleep(2500);
                    // A second 2.5-second wait shows that End stopped the repeats.
                    Assert.Equal(sent, device.State.CameraCommands.Count);

                    // The pad stop goes to the split area of the last move.
                    var panTilt = (ICameraPanTilt)recorder.QueryCommand("CameraPanTilt", null).Command;
                    // Cleared so that index 0 is the pan-tilt start.
                    device.State.CameraCommands.Clear();
                    panTilt.Start(2, 32, 0, 3);
                    panTilt.PtPadEnd(2);
                    Assert.StartsWith("2:PT_PAD&PAN=", device.State.CameraCommands[0]);
                    Assert.EndsWith("&AREA=3", device.State.CameraCommands[0]);
                    // PtPadEnd sends pan 0 and tilt 0 with area 3, which it takes from the Start
                    // call above.
                    Assert.Equal("2:PT_PAD&PAN=0&TILT=0&AREA=3", device.State.CameraCommands.Last());
                    recorder.RecorderLogOff(NetworkErrorStatus.NORMAL);
                }
            }
            finally
            {
                server.Stop();
                AppDomain.Unload(domain);
            }
        }

        /// <summary>A preset entry for a channel in four-stream mode, or for a camera reached directly (not through the
        /// recorder) that is not loaded, sends nothing to the recorder and gives no result; nor is anything sent to a
        /// recorder whose health check failed.</summary>
        [Fact]
        public void PresetEntrySkipsFourStreamAndDirectCameraChannels()
        {
            AppDomain domain = AppDomain.CreateDomain("ASDBRemote", null, new AppDomainSetup { ApplicationBase = TestPaths.OutputFolder });
            CameraModesHost server = (CameraModesHost)domain.CreateInstanceAndUnwrap(typeof(CameraModesHost).Assembly.FullName, typeof(CameraModesHost).FullName);
            server.Start();
            try
            {
                using (var device = new DeviceServer())
                {
                    device.State.Users["operator"] = "pw";
                    device.Start();
                    var password = new SecureString();
                    foreach (char c in "pw") password.AppendChar(c);
                    var recorder = new briveBexComponent { HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "" };
                    // Uses its own equipment ID, 7203, for which CameraModesHost builds its
                    // two-camera list.
                    recorder.Load(7203, new EquipmentType("NX300", null), "1.00");
                    Assert.Equal(LogOnResult.OK, recorder.RecorderLogOn(LogOnCondition.General));
                    var entry = (ICameraPresetEntry)recorder.QueryCommand("CameraEntry", null).Command;

                    // Null means no result, and the empty command list below shows that nothing
                    // was sent.
                    Assert.Null(entry.PresetEntry(3, 5, 0, "four-stream"));
                    Assert.Null(entry.PresetEntry(4, 5, 0, "direct"));
                    // A recorder whose health check failed is sent nothing either.
                    recorder.HealthCheckResult = HealthCheckStatus.NG;
                    // The result is not checked here; only the absence of any command on the
                    // device counts.
                    entry.PresetEntry(2, 5, 0, "unhealthy");
                    Assert.Empty(device.State.CameraCommands);
                    // Set back to OK before logging off.
                    recorder.HealthCheckResult = HealthCheckStatus.OK;
                    recorder.RecorderLogOff(NetworkErrorStatus.NORMAL);
                }
            }
            finally
            {
                server.Stop();
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>The ASDB service's camera list for the recorder (channel 2 seen through the recorder); runs in its own AppDomain.</summary>
    public sealed class CameraListHost : MarshalByRefObject
    {
        /// <summary>
        /// Kept so that Stop can unregister the channel registered in Start.
        /// </summary>
        private IpcServerChannel _channel;
        private ASDBRemoteObject _asdb;

        public void Start()
        {
            _channel = new IpcServerChannel(new Hashtable { { "name", "ASDBRemote" }, { "portName", "ASDBRemote" } }, null);
            ChannelServices.RegisterChannel(_channel, false);
            _asdb = new ASDBRemoteObject();
            _asdb.GetCameraListRemote += (int equipmentId, ref Collection<CameraModel> cameraData) =>
            {
                // Replaces the caller's collection with one camera on channel 2. CameraId is
                // equipmentId * 10 + 2, so 7201 gives 72012.
                cameraData = new Collection<CameraModel> { new CameraModel { CameraId = equipmentId * 10 + 2, ChannelId = 2, GetTarget = 1 } };
                return 0;
            };
            // Publishes this one instance under the URI message, so every call reaches the object
            // that has the handler above attached.
            RemotingServices.Marshal(_asdb, "message");
        }

        public void Stop()
        {
            // Disconnects the object before removing the channel, the reverse order of Start.
            RemotingServices.Disconnect(_asdb);
            ChannelServices.UnregisterChannel(_channel);
        }
    }

    /// <summary>The ASDB service's camera list with channel 3 in four-stream mode and channel 4 reached directly; runs in its own AppDomain.</summary>
    public sealed class CameraModesHost : MarshalByRefObject
    {
        private IpcServerChannel _channel;
        private ASDBRemoteObject _asdb;

        public void Start()
        {
            _channel = new IpcServerChannel(new Hashtable { { "name", "ASDBRemote" }, { "portName", "ASDBRemote" } }, null);
            ChannelServices.RegisterChannel(_channel, false);
            _asdb = new ASDBRemoteObject();
            _asdb.GetCameraListRemote += (int equipmentId, ref Collection<CameraModel> cameraData) =>
            {
                // Two cameras: channel 3 with FourStreamMode 1, and channel 4 with GetTarget 2
                // instead of 1. For equipment 7203 their IDs are 72033 and 72034.
                cameraData = new Collection<CameraModel>
                {
                    new CameraModel { CameraId = equipmentId * 10 + 3, ChannelId = 3, GetTarget = 1, FourStreamMode = 1 },
                    new CameraModel { CameraId = equipmentId * 10 + 4, ChannelId = 4, GetTarget = 2 },
                };
                return 0;
            };
            RemotingServices.Marshal(_asdb, "message");
        }

        public void Stop()
        {
            RemotingServices.Disconnect(_asdb);
            ChannelServices.UnregisterChannel(_channel);
        }
    }
}
