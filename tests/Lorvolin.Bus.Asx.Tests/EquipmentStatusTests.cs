using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Job 2: recorder status polling (StatusComponent) against the stand-in recorder on 127.0.0.1.</summary>
    public class EquipmentStatusTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 150 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        [Fact]
        public void StatusComponentReportsStateChangeAndNetworkError()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw";
                device.State.Recording[2] = true;
                device.Start();
                var password = new SecureString();
                foreach (char c in "pw") password.AppendChar(c);
                var recorder = new briveBexComponent
                {
                    HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = password, ProxyName = "",
                };
                recorder.Load(7001, new EquipmentType("NX300", null), "1.00");
                var errors = new List<NetworkErrorEventArgs>();
                EventHandler<NetworkErrorEventArgs> handler = (s, e) => { lock (errors) errors.Add(e); };
                ErrorEventManager.Instance.ConnectNetworkErrorEventHandler(handler);
                try
                {
                    recorder.StartStatus(LogOnResult.NOT);
                    Assert.True(WaitFor(() => recorder.Status.Data.StatusResultInfo == StatusResultInfo.OK));
                    Assert.Equal(1, recorder.Status.Data.RecordChannel[2]);
                    Assert.Equal(0, recorder.Status.Data.Alarm);

                    device.State.Alarm = true;
                    Assert.True(WaitFor(() => recorder.Status.Data.Alarm == 1));

                    device.Stop();
                    Assert.True(WaitFor(() => { lock (errors) return errors.Exists(e => e.EquipmentId == 7001 && e.NetworkErrorInfo == NetworkErrorStatus.RECORVERED); }));
                }
                finally
                {
                    recorder.Status.StopStatusCgi();
                    ErrorEventManager.Instance.DisconnectNetworkErrorEventHandler(handler);
                }
            }
        }
    }
}
