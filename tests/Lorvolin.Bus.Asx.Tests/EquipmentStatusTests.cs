using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Job 2: recorder status polling against the stand-in recorder on 127.0.0.1.</summary>
    public class EquipmentStatusTests
    {
        private static string LogOn(DeviceServer device)
        {
            var password = new SecureString();
            foreach (char c in "pw") password.AppendChar(c);
            string uid = null;
            Assert.Equal(LogOnResult.OK, RecorderLogOnCgiSender.Instance.AcquireRecorderUId("127.0.0.1", device.Port, "operator", password, false, "", 0, false, ref uid));
            return uid;
        }

        [Fact]
        public void StatusReportsRecordingAlarmChangeAndNetworkError()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw";
                device.State.Recording[2] = true;
                device.Start();
                string uid = LogOn(device);
                var connection = new HttpConnection("127.0.0.1", device.Port, "", 0, false, false, true);

                StatusInfoData first = StatusCgiSender.SendStatusCgi(uid, connection, "NX300");
                Assert.Equal(StatusResultInfo.OK, first.StatusResultInfo);
                Assert.Equal(1, first.RecordChannelAll);
                Assert.Equal(0, first.RecordChannel[1]);
                Assert.Equal(1, first.RecordChannel[2]);
                Assert.Equal(0, first.Alarm);

                device.State.Alarm = true;
                device.State.Recording[2] = false;
                StatusInfoData second = StatusCgiSender.SendStatusCgi(uid, connection, "NX300");
                Assert.Equal(1, second.Alarm);
                Assert.Equal(0, second.RecordChannelAll);

                // A UID the recorder does not know is no status.
                Assert.Equal(StatusResultInfo.STATUS_NG, StatusCgiSender.SendStatusCgi("1", connection, "NX300").StatusResultInfo);

                device.Stop();
                StatusInfoData down = StatusCgiSender.SendStatusCgi(uid, connection, "NX300");
                Assert.Equal(StatusResultInfo.HTTP_ERROR_NG, down.StatusResultInfo);
            }
        }
    }
}
