/*
 * Tests that a LiveComponent playing a multi-sensor camera logs on to a local DeviceServer and
 * hands the video control its stream settings. Each test builds a camera with one channel (channel
 * 2) through Camera and a windowless WebMediaActiveX through Control, then calls StartLive on
 * both. The tests then check the device's sessions and the control's status, H.264 URL or SSL
 * options. The device needs its user registered and must be started before StartLive, or the logon
 * cannot succeed.
 */
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Live display of a multi-sensor camera: each sensor's live logs on to the camera and gives the video control its stream.</summary>
    public class MultiSensorLiveTests
    {
        /// <summary>
        /// Copies each character into a SecureString, because the component's Password property
        /// takes one.
        /// </summary>
        private static SecureString Secure(string text)
        {
            var s = new SecureString();
            foreach (char c in text) s.AppendChar(c);
            return s;
        }

        /// <summary>
        /// The password given here is compared with the device's Users entry, so passing a
        /// different one produces the refused-logon case.
        /// </summary>
        private static MultiSensorCameraComponent Camera(DeviceServer device, string password)
        {
            var camera = new MultiSensorCameraComponent
            {
                EquipmentId = 51, HostName = "127.0.0.1", ConvertedHostName = "127.0.0.1", HttpPort = device.Port, UserName = "admin",
                Password = Secure(password), Authentication = HttpConnection.AuthenticationType.Digest, EquipmentType = new EquipmentType("MULTISENSOR_CAMERA", null),
            };
            // Channel 2 is the key the tests later read from EncoderChDictionary, and it matches
            // Control's ChannelNo.
            camera.AddChannel(2, (int)CompressType.H264, 15, 512, (int)ResolutionType.Vga, (int)StreamType.First);
            return camera;
        }

        /// <summary>The video control is made without a window (see EquipmentLiveTests).</summary>
        private static WebMediaActiveX Control()
        {
            // GetUninitializedObject skips the constructor, so no window is created. The COM
            // object is then stored in both the wrapper's _control and the AxWebMedia base's ocx
            // field, so property reads and writes through either one reach it.
            var activeX = (WebMediaActiveX)FormatterServices.GetUninitializedObject(typeof(WebMediaActiveX));
            var control = new WEBMEDIALib.WebMediaClass();
            typeof(WebMediaActiveX).GetField("_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
            typeof(AxWEBMEDIALib.AxWebMedia).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
            // These ids match the equipment (51) and channel (2) that Camera sets up.
            activeX.EquipmentId = 51;
            activeX.CameraId = 512;
            activeX.ChannelNo = 2;
            return activeX;
        }

        [Fact]
        public void SensorLiveGivesTheControlTheH264StreamWithTheSensorsUid()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["admin"] = "cam-pw";
                device.Start();
                MultiSensorCameraComponent camera = Camera(device, "cam-pw");
                WebMediaActiveX activeX = Control();
                var live = new LiveComponent(camera);

                live.StartLive(new IVideoActiveX[] { activeX }, 4);

                // The logon stores its UID on the channel; the device must hold a session for it,
                // and the start URL must carry it.
                string uid = camera.EncoderChDictionary[2].LogOnInfo.Uid;
                Assert.True(device.State.HasSession(uid));
                Assert.Equal(VideoActiveXStatus.Live, activeX.Status);
                // The URL has no port; the device's port reaches the control separately through
                // HttpPort.
                Assert.StartsWith("http://127.0.0.1/cgi-bin/h264?connect=start", activeX.H264StartUrl);
                Assert.Contains("UID=" + uid, activeX.H264StartUrl);
                Assert.Equal(device.Port, activeX.HttpPort);

                // After StopLive, the control must no longer report Live.
                live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                Assert.NotEqual(VideoActiveXStatus.Live, activeX.Status);
            }
        }

        /// <summary>SSL live with the secure setting's certificate check on: the control does not ignore certificate errors.</summary>
        [Fact]
        public void SslLiveChecksTheCertificateWhenTheSecureSettingAsks()
        {
            // 起動しない装置(ポート0)とログオン済みのUID: HTTPSのCGIはすぐ失敗し、映像コントロールの設定だけを見る
            using (var device = new DeviceServer())
            {
                MultiSensorCameraComponent camera = Camera(device, "cam-pw");
                camera.SslFlag = true;
                camera.EncoderChDictionary[2].LogOnInfo.Uid = "1234";
                WebMediaActiveX activeX = Control();
                var live = new LiveComponent(camera);
                // The secure setting is static, so the finally block resets it; otherwise later
                // tests would run with the certificate check on.
                CgiSender.SetSecureSettingInfo(true, false, false, false, null);
                try
                {
                    live.StartLive(new IVideoActiveX[] { activeX }, 4);

                    // Only the control's scheme and SSL options are checked, since no stream can
                    // start.
                    Assert.Equal(1, activeX.RTSPScheme);
                    Assert.Equal((int)IgnoreSSLErrorMode.NOTIgnore, activeX.IgnoreSSLError);
                }
                finally
                {
                    // The setting is reset before StopLive so that even a failed assertion leaves
                    // it off.
                    CgiSender.SetSecureSettingInfo(false, false, false, false, null);
                    live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                }
            }
        }

        [Fact]
        public void RefusedLogOnGivesTheControlNoStream()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["admin"] = "cam-pw";
                device.Start();
                MultiSensorCameraComponent camera = Camera(device, "wrong");
                WebMediaActiveX activeX = Control();

                // The wrong password makes the device refuse the logon.
                new LiveComponent(camera).StartLive(new IVideoActiveX[] { activeX }, 4);

                Assert.NotEqual(Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera.LogOnResult.Ok, camera.EncoderChDictionary[2].LogOnInfo.Result);
                Assert.True(string.IsNullOrEmpty(activeX.H264StartUrl));
                // A refused logon leaves no session on the device and gives the control no URL.
                Assert.Equal(0, device.State.SessionCount);
            }
        }
    }
}
