using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera;
using StandInDevice;
using Xunit;
using MultiLogOnResult = Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera.LogOnResult;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>At the camera component, a channel keeps its camera UID until a retry drops it.</summary>
    public class EquipmentMultiSensorCameraTests
    {
        [Fact]
        public void ChannelLogOnReusesItsUidUntilRetry()
        {
            using (var camera = new DeviceServer())
            {
                camera.Auth.Scheme = "Digest";
                camera.State.Users["admin"] = "cam-pw";
                camera.Start();
                var password = new SecureString();
                foreach (char c in "cam-pw") password.AppendChar(c);
                var component = new MultiSensorCameraComponent
                {
                    HostName = "127.0.0.1", HttpPort = camera.Port, UserName = "admin", Password = password,
                    Authentication = HttpConnection.AuthenticationType.Digest, EquipmentType = new EquipmentType("MULTISENSOR_CAMERA", null),
                };
                // Channel 1 with H.264 at VGA on the first stream; the enum values are passed as
                // ints.
                MultiSensorCameraChInfo channel = component.AddChannel(1, (int)CompressType.H264, 15, 901, (int)ResolutionType.Vga, (int)StreamType.First);

                component.LogOn(channel);
                Assert.Equal(MultiLogOnResult.Ok, channel.LogOnInfo.Result);
                string uid = channel.LogOnInfo.Uid;
                Assert.True(camera.State.HasSession(uid));

                component.LogOn(channel);
                Assert.Equal(uid, channel.LogOnInfo.Uid);
                // SessionCount stays 1, so the second LogOn created no new session on the camera.
                Assert.Equal(1, camera.State.SessionCount);

                // A retry with result Ok drops the stored UID, so the next LogOn asks the camera
                // for a fresh one.
                component.StartLogOnRetry(MultiLogOnResult.Ok, channel);
                component.LogOn(channel);
                Assert.Equal(MultiLogOnResult.Ok, channel.LogOnInfo.Result);
                Assert.NotEqual(uid, channel.LogOnInfo.Uid);
            }
        }
    }
}
