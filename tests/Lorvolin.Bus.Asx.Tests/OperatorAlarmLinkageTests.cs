using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// The operator client's alarm handler (AlarmEventControl.ExDeviceLinkage)
    /// looks up the alarm's external-device linkage through the ASDB service and starts the lamp and buzzer.
    /// </summary>
    [Collection("IPC")]
    public class OperatorAlarmLinkageTests : IClassFixture<AsdbServiceFixture>
    {
        /// <summary>
        /// Alarm linkage to a group: the live monitor's alarm handler asks AlarmLinkageDataManager for the camera group
        /// linked to the alarm's camera (T_MALARM_LINKAGE through the ASDB service); another camera has none.
        /// </summary>
        [Fact]
        public void AlarmOfLinkedCameraGivesItsGroup()
        {
            int duplication = 0;
            Assert.Equal(0, ASDBRemoteObjectWrapper.AddAlarmLinkageSetting(new AlarmLinkageModel { AlarmType = 1, EquipmentID = 4721, CameraID = 5, GroupSeq = 12 }, ref duplication));
            Assert.Equal(12, AlarmLinkageDataManager.Instance.GetGroupSeq(4721, 5, 5, "CAM5 VMD ALARM", 0));
            Assert.Equal(0, AlarmLinkageDataManager.Instance.GetGroupSeq(4721, 6, 6, "CAM6 VMD ALARM", 0));
        }

        [Fact]
        public void AlarmOfLinkedRecorderStartsLampAndScoreBuzzer()
        {
            TcpListener device = new TcpListener(IPAddress.Loopback, 0);
            device.Start();
            try
            {
                int port = ((IPEndPoint)device.LocalEndpoint).Port;
                Assert.Equal(0, ASDBRemoteObjectWrapper.SetExDeviceSetting(new ExDeviceSetting { ExDeviceID = 1, ExDeviceUsed = true, IPAddress = "127.0.0.1", PortNo = port }));
                int duplication = 0;
                Assert.Equal(0, ASDBRemoteObjectWrapper.SetExDeviceLinkage(new ExDeviceLinkageModel
                {
                    Action = ExDeviceLinkageModel.ActionType.ExDevice,
                    EquipmentID = 4711,
                    CameraID = 0,
                    LightingType = (ExDeviceLinkageModel.LightingPattern)2,
                    LightingTime = 10,
                    BuzzerType = (ExDeviceLinkageModel.BuzzerPattern)1,
                    BuzzerTime = 5,
                    Threshold1 = 0.5,
                    BuzzerType1 = (ExDeviceLinkageModel.BuzzerPattern)3,
                }, false, ref duplication));

                ExDeviceInfoModule module = new ExDeviceInfoModule();
                Assert.Null(module.GetExDeviceAlarmInfo(4712, 3, 3, "CAM3 VMD ALARM", 0, 0, 0));
                Assert.Null(module.GetPTZPresetAlarmInfo(4711, 3, 3, "CAM3 VMD ALARM", 0, 0, 0));
                ExDeviceLinkageModel info = module.GetExDeviceAlarmInfo(4711, 3, 3, "CAM3 VMD ALARM", 0, 0, 0);
                Assert.NotNull(info);

                // a face-matching score over the first threshold takes that threshold's buzzer
                ExDeviceControl control = new ExDeviceControl();
                control.Init(info, 0.7);
                Assert.True(control.ExDeviceControlOn());
                using (TcpClient client = device.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                {
                    Assert.Equal("LAMP=2 LAMPTIME=10 BUZZER=3 BUZZERTIME=5", reader.ReadLine());
                }
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void LinkageOfAnAlarmTypeIgnoresOtherAlarms()
        {
            string definition = Path.Combine(TestPaths.NewFolder("alarmlinkage"), "alarmlinkage.xml");
            File.WriteAllText(definition, "<alarm_linkages><alarm id=\"5\" name=\"CAM1 VMD ALARM\" /></alarm_linkages>");
            AlarmLinkageManager.Instance.Load(definition);
            try
            {
                int duplication = 0;
                Assert.Equal(0, ASDBRemoteObjectWrapper.SetExDeviceLinkage(new ExDeviceLinkageModel
                {
                    Action = ExDeviceLinkageModel.ActionType.PTZPreset, EquipmentID = 4720, CameraID = 2, AlarmType = 5, PTZPreset = 3,
                }, false, ref duplication));

                ExDeviceInfoModule module = new ExDeviceInfoModule();
                Assert.Null(module.GetPTZPresetAlarmInfo(4720, 2, 2, "CAM1 TERMINAL ALARM", 0, 0, 0));
                Assert.Null(module.GetPTZPresetAlarmInfo(4720, 1, 1, "CAM1 VMD ALARM", 0, 0, 0));
                Assert.Equal(3, module.GetPTZPresetAlarmInfo(4720, 2, 2, "CAM1 VMD ALARM", 0, 0, 0).PTZPreset);
            }
            finally
            {
                AlarmLinkageManager.Instance.Load(definition + ".none");
            }
        }

        /// <summary>An alarm that NotifyAlarm receives on another (remoting) thread reaches the handler through the
        /// synchronization context that was current when it was connected (the UI thread's, in the operator client).</summary>
        [Fact]
        public void NotifiedAlarmRunsOnTheContextThatConnectedItsHandler()
        {
            var ui = new UiContext();
            SynchronizationContext handlerContext = null;
            EventHandler<AlarmEventArgs> handler = (s, e) => handlerContext = SynchronizationContext.Current;
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(ui);
            ErrorEventManager.Instance.ConnectAlarmEventHandler(handler);
            SynchronizationContext.SetSynchronizationContext(previous);
            try
            {
                new MainAPRemoteObject().NotifyAlarm(DateTime.UtcNow, 0, false, 4722, 1, "CAM1 VMD ALARM", true, false, false, false, null, 0, false, 0);
                Assert.Same(ui, handlerContext);
            }
            finally
            {
                ErrorEventManager.Instance.DisconnectAlarmEventHandler(handler);
            }
        }

        /// <summary>A UI thread's context as its handlers see it: Send runs the callback with the context current.
        /// (Mono's WindowsFormsSynchronizationContext sends to the first thread that used it, so a test cannot own one.)</summary>
        private sealed class UiContext : SynchronizationContext
        {
            public override void Send(SendOrPostCallback d, object state)
            {
                SynchronizationContext previous = Current;
                SetSynchronizationContext(this);
                try
                {
                    d(state);
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
            }
        }
    }
}
