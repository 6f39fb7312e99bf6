using System;
using System.Security;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Nx400;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>NX400 recorder (030): its own camera components first, briveBex's for the rest, against the stand-in recorder.</summary>
    [Collection("IPC")]
    public class EquipmentNx400Tests
    {
        /// <summary>The NX400 preset entry is its own component: it reaches the channel's split area, skips a channel in
        /// four-stream mode; a command NX400 has no component for is briveBex's.</summary>
        [Fact]
        public void PresetEntryUsesNx400ComponentAndSkipsFourStreamChannel()
        {
            // The host runs in its own AppDomain, loaded from the test output folder. The finally
            // block stops it and unloads the domain even when an assert fails.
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
                    var recorder = new Nx400Component { HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "" };
                    // Load must come before RecorderLogOn and QueryCommand; 7301 is only a test
                    // equipment id.
                    recorder.Load(7301, new EquipmentType("NX400", null), "1.00");
                    Assert.Equal(LogOnResult.OK, recorder.RecorderLogOn(LogOnCondition.General));
                    var entry = Assert.IsType<CameraPresetEntryComponent>(recorder.QueryCommand("CameraEntry", null).Command);
                    Assert.IsType<Lorvolin.Bus.Asx.Logic.Equipments.briveBex.CameraZoomComponent>(recorder.QueryCommand("CameraZoom", null).Command);

                    // Channel 2, preset 5, area 2, title gate: this call is expected to succeed
                    // and send one command to the device.
                    Assert.Equal(PresetEntryResult.OK, ((PresetEntryInfoCommon)entry.PresetEntry(2, 5, 2, "gate")).Result);
                    // Channel 3 gets null and, as the next assert shows, sends no command to the
                    // device.
                    Assert.Null(entry.PresetEntry(3, 6, 0, "four-stream"));
                    // Only channel 2's command was recorded, in the form
                    // channel:PRESET_ENTRY&NO=preset&AREA=area.
                    Assert.Equal(new[] { "2:PRESET_ENTRY&NO=5&AREA=2" }, device.State.CameraCommands.ToArray());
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
}
