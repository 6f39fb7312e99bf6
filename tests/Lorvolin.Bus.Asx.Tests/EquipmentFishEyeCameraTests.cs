using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>For a fish-eye camera, getuid gives the UID, stream settings and the fish-eye settings.</summary>
    public class EquipmentFishEyeCameraTests
    {
        private static LogOnInfo GetUid(DeviceServer camera)
        {
            var password = new SecureString();
            foreach (char c in "cam-pw") password.AppendChar(c);
            var connection = new HttpConnection("127.0.0.1", camera.Port, "", 0, false, "admin", password, false, HttpConnection.AuthenticationType.Basic);
            // After the connection come the stream kind and a random value; the result is cast to
            // the LogOnInfo that this CGI name's parser produces.
            return (LogOnInfo)CgiSender.Instance.CallCgi(connection, "FishEyeCameraMpegH264_Getuid_Cgi", "h264", CgiSender.GetRandomValue);
        }

        [Fact]
        public void FishEyeLogOnReadsMountingAndRefusesPtzInFourStreamMode()
        {
            using (var camera = new DeviceServer())
            {
                camera.Auth.Scheme = "Basic";
                camera.State.Users["admin"] = "cam-pw";
                camera.State.Delivery = 1;
                camera.State.UnicastPort = 32020;
                // The mount string is expected to parse to FishEyeUpsideDownType.Ceiling. No image
                // mode is set here, and the first read gets SinglePTZ.
                camera.State.FishEyeMount = "ceiling";
                camera.Start();

                LogOnInfo single = GetUid(camera);
                Assert.Equal(LogOnResult.Ok, single.Result);
                Assert.True(camera.State.HasSession(single.Uid));
                Assert.Equal(Delivery.ManualUnicast, single.Delivery);
                Assert.Equal(32020, single.UdpPort);
                Assert.Equal(FishEyeUpsideDownType.Ceiling, single.FishEyeUpsideDown);
                Assert.Equal(FishEyeImageModeType.SinglePTZ, single.FishEyeImageMode);
                Assert.Equal(FishEyePTZEnabledType.On, single.FishEyePTZEnabled);

                // The camera says PTZ is on, but four-stream mode has no PTZ.
                camera.State.FishEyeImageMode = "4stream";
                // A new getuid is required, because the LogOnInfo from the first call is not
                // updated by the state change.
                LogOnInfo four = GetUid(camera);
                Assert.Equal(FishEyeImageModeType.FourStream, four.FishEyeImageMode);
                Assert.Equal(FishEyePTZEnabledType.Off, four.FishEyePTZEnabled);
            }
        }
    }
}
