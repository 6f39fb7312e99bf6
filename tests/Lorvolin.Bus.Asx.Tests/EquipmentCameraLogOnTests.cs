/*
 * Logs on to a local DeviceServer camera through LogOnCgiSender.SendCgi three times: once per
 * compression type, then once with a bad password. Before Start, the server is set up with Basic
 * authentication, one user, delivery mode 1 and a unicast port. Each returned LogOnInfo is then
 * checked against that server state, including that its UID is a live session on the device.
 */
using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera;
using StandInDevice;
using Xunit;
using MultiLogOnResult = Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera.LogOnResult;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Camera log on (H.264 and JPEG) against the stand-in camera on 127.0.0.1.</summary>
    public class EquipmentCameraLogOnTests
    {
        /// <summary>
        /// Copies a plain test password into a SecureString one char at a time, because the log-on
        /// calls here take the password as a SecureString.
        /// </summary>
        private static SecureString Secure(string text)
        {
            var s = new SecureString();
            foreach (char c in text) s.AppendChar(c);
            return s;
        }

        [Fact]
        public void CameraLogOnReadsUidAndStreamSettings()
        {
            using (var camera = new DeviceServer())
            {
                camera.Auth.Scheme = "Basic";
                camera.State.Users["admin"] = "cam-pw";
                // Device-side delivery 1 and port 32010 are expected back on the client side as
                // Delivery.ManualUnicast and UdpPort 32010.
                camera.State.Delivery = 1;
                camera.State.UnicastPort = 32010;
                camera.Start();

                LogOnInfo h264 = LogOnCgiSender.SendCgi(LogOnCgiSender.RetryState.NotRetry, "127.0.0.1", camera.Port, "admin", Secure("cam-pw"),
                    CompressType.H264, ResolutionType.Vga, StreamType.First, 1, "", 0, false, false, false, HttpConnection.AuthenticationType.Basic, 0);
                Assert.Equal(MultiLogOnResult.Ok, h264.Result);
                Assert.True(camera.State.HasSession(h264.Uid));
                Assert.Equal(Delivery.ManualUnicast, h264.Delivery);
                Assert.Equal(32010, h264.UdpPort);

                LogOnInfo jpeg = LogOnCgiSender.SendCgi(LogOnCgiSender.RetryState.NotRetry, "127.0.0.1", camera.Port, "admin", Secure("cam-pw"),
                    CompressType.JPEG, ResolutionType.Vga, StreamType.First, 1, "", 0, false, false, false, HttpConnection.AuthenticationType.Basic, 0);
                Assert.Equal(MultiLogOnResult.Ok, jpeg.Result);
                // A second log-on to the same camera gets its own session UID and does not reuse
                // the H.264 one.
                Assert.NotEqual(h264.Uid, jpeg.Uid);

                // Same user with a wrong password: the reply maps to UserAttestationError and does
                // not count as Ok.
                LogOnInfo wrong = LogOnCgiSender.SendCgi(LogOnCgiSender.RetryState.NotRetry, "127.0.0.1", camera.Port, "admin", Secure("bad"),
                    CompressType.H264, ResolutionType.Vga, StreamType.First, 1, "", 0, false, false, false, HttpConnection.AuthenticationType.Basic, 0);
                Assert.Equal(MultiLogOnResult.UserAttestationError, wrong.Result);
            }
        }
    }
}
