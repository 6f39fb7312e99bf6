/*
 * Runs a radar channel's live, log-on, internet-mode and PTZ/preset paths against a local
 * DeviceServer on loopback, then checks what the server recorded (sessions, camera settings,
 * direct-control commands, presets) and what the video control ended up holding. Radar builds the
 * component with one channel under key 1 (camera 611), and Control builds a matching
 * WebMediaActiveX without a window. Each test then hands these objects to a LiveComponent, to the
 * component's LogOn/InternetModeSet, or to the pan/tilt and preset components. Process-wide
 * settings that the tests change (CgiSender's secure setting, ConstantManager strings, a
 * CapabilityInfoManager entry) are put back in finally blocks so later tests do not inherit them.
 */
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Radar;
using StandInDevice;
using Xunit;
using RadarLogOnInfo = Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera.LogOnInfo;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Radar camera (034): live display of a channel, from the camera log-on to the video control's stream.</summary>
    public class RadarCameraTests
    {
        private static RadarComponent Radar(DeviceServer camera)
        {
            var password = new SecureString();
            foreach (char c in "cam-pw") password.AppendChar(c);
            // Equipment id 61 is the same id that Control sets on the video control.
            var radar = new RadarComponent { EquipmentId = 61, HostName = "127.0.0.1", HttpPort = camera.Port, UserName = "admin", Password = password, Authentication = HttpConnection.AuthenticationType.Digest };
            ((IndependEquipment)radar).EquipmentType = EquipmentManager.Instance.GetEquipmentType("RADAR_CAMERA");
            // カメラ611: チャンネル1、H.264(3)、ストリーム1(2)
            var channel = new RadarChInfo(1, (int)CompressType.H264, 15, 611, (int)ResolutionType.Vga, (int)StreamType.Stream2);
            channel.LogOnRetry = new LogOnRetry(radar, 1);
            channel.AudioStatus = new AudioStatusComponent(radar, 1);
            // A fresh RadarLogOnInfo is where log-on leaves the Result and Uid that the tests read
            // back.
            channel.LogOnInfo = new RadarLogOnInfo();
            // Key 1 is the channel number that StartLive(…, 1) and the tests'
            // EncoderChDictionary[1] use.
            radar.EncoderChDictionary.Add(1, channel);
            return radar;
        }

        /// <summary>
        /// GetUninitializedObject skips the constructor, so no window is created; the same
        /// WEBMEDIALib object is then put into both WebMediaActiveX._control and the base
        /// AxWebMedia.ocx field so both layers reach one control.
        /// </summary>
        private static WebMediaActiveX Control(int cameraId)
        {
            // 映像コントロールはウィンドウを作らずに作る(EquipmentLiveTests と同じ)
            var activeX = (WebMediaActiveX)FormatterServices.GetUninitializedObject(typeof(WebMediaActiveX));
            var control = new WEBMEDIALib.WebMediaClass();
            typeof(WebMediaActiveX).GetField("_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
            typeof(AxWEBMEDIALib.AxWebMedia).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
            activeX.EquipmentId = 61;
            activeX.CameraId = cameraId;
            return activeX;
        }

        /// <summary>Live display: the channel logs on to the camera and the control gets the camera's H.264 stream with that UID.</summary>
        [Fact]
        public void LiveLogsOnAndGivesTheControlTheCamerasStream()
        {
            // Digest scheme plus the admin/cam-pw user lets the channel's log-on succeed.
            using (var camera = new DeviceServer())
            {
                camera.Auth.Scheme = "Digest";
                camera.State.Users["admin"] = "cam-pw";
                camera.Start();
                RadarComponent radar = Radar(camera);
                WebMediaActiveX activeX = Control(611);
                var live = new LiveComponent(radar);

                Assert.True(live.StartLive(new IVideoActiveX[] { activeX }, 1));

                RadarChInfo channel = radar.EncoderChDictionary[1];
                Assert.Equal(LogOnResult.Ok, channel.LogOnInfo.Result);
                // The UID from log-on must be an open session on the server, not just a non-empty
                // string.
                Assert.True(camera.State.HasSession(channel.LogOnInfo.Uid));
                Assert.Equal(1, activeX.ChannelNo);
                Assert.Equal(VideoActiveXStatus.Live, activeX.Status);
                // The URL carries the host without a port; the port reaches the control separately
                // through HttpPort, checked on the next line.
                Assert.Equal("http://127.0.0.1/cgi-bin/h264?connect=start&protocol=rtp&UID=" + channel.LogOnInfo.Uid + "&stream=1", activeX.H264StartUrl);
                Assert.Equal(camera.Port, activeX.HttpPort);
                // Starting live also sends the camera a streammode h264 setting.
                Assert.True(camera.CameraSettings.ContainsKey("streammode h264"));

                live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                // StopLive clears the channel's UID to an empty string.
                Assert.Equal(string.Empty, channel.LogOnInfo.Uid);
            }
        }

        /// <summary>SSL live with the secure setting's certificate check on: the control does not ignore certificate errors.</summary>
        [Fact]
        public void SslLiveChecksTheCertificateWhenTheSecureSettingAsks()
        {
            // 起動しない装置(ポート0): HTTPSのCGIはすぐ失敗し、映像コントロールの設定だけを見る
            using (var camera = new DeviceServer())
            {
                RadarComponent radar = Radar(camera);
                // Ssl makes the control's start URL use https, which the test checks below.
                radar.Ssl = true;
                // ログオン済みのUIDを持つチャンネル(ログオンCGIは送らない)
                radar.EncoderChDictionary[1].LogOnInfo.Uid = "1234";
                WebMediaActiveX activeX = Control(611);
                var live = new LiveComponent(radar);
                // The first argument turns on the certificate check; this setting is static in
                // CgiSender, so it is reset in the finally block or later tests would still see
                // it.
                CgiSender.SetSecureSettingInfo(true, false, false, false, null);
                try
                {
                    Assert.True(live.StartLive(new IVideoActiveX[] { activeX }, 1));

                    Assert.StartsWith("https://", activeX.H264StartUrl);
                    Assert.Equal((int)IgnoreSSLErrorMode.NOTIgnore, activeX.IgnoreSSLError);
                }
                finally
                {
                    CgiSender.SetSecureSettingInfo(false, false, false, false, null);
                    // StopLive runs in finally so the control is stopped even when an assertion
                    // fails.
                    live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                }
            }
        }

        /// <summary>Internet mode on an H.265 channel: the camera's H.265 RTSP mode asks for it, so the setting reaches the camera.</summary>
        [Fact]
        public void InternetModeOnH265ChannelFollowsTheH265RtspMode()
        {
            using (var camera = new DeviceServer())
            {
                camera.Auth.Scheme = "Digest";
                camera.State.Users["admin"] = "cam-pw";
                camera.Start();
                RadarComponent radar = Radar(camera);
                // The internet-mode switch is a private field with no public setter, so it is set
                // by reflection.
                typeof(RadarComponent).GetField("_internetModeSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(radar, true);
                // This H.265 channel replaces the one from Radar and gets only a LogOnInfo, which
                // is all LogOn and InternetModeSet use here.
                var channel = new RadarChInfo(1, (int)CompressType.H265, 15, 611, (int)ResolutionType.Vga, (int)StreamType.Stream2);
                channel.LogOnInfo = new RadarLogOnInfo();
                radar.EncoderChDictionary[1] = channel;
                radar.LogOn(channel);
                // Set after LogOn, so this value replaces whatever log-on stored and decides
                // whether InternetModeSet sends the H.265 setting.
                channel.LogOnInfo.RtspMode_h265_1 = 2;

                radar.InternetModeSet(channel);

                Assert.Equal(LogOnResult.Ok, channel.LogOnInfo.Result);
                // A key starting with "internetmode h265" shows the setting reached the camera.
                Assert.Contains(camera.CameraSettings.Keys, k => k.StartsWith("internetmode h265"));
            }
        }

        /// <summary>A camera that refuses the user: the channel's log-on ends with the user error and holds no UID.</summary>
        [Fact]
        public void RefusedUserGivesTheUserErrorAndNoUid()
        {
            using (var camera = new DeviceServer())
            {
                camera.Auth.Scheme = "Digest";
                // The server's password for admin differs from cam-pw, so Digest authentication
                // fails.
                camera.State.Users["admin"] = "other";
                camera.Start();
                RadarComponent radar = Radar(camera);
                RadarChInfo channel = radar.EncoderChDictionary[1];

                radar.LogOn(channel);

                Assert.Equal(LogOnResult.UserAttestationError, channel.LogOnInfo.Result);
                // The UID must be empty or a negative number; a non-numeric UID makes int.Parse
                // throw and fails the test.
                Assert.True(string.IsNullOrEmpty(channel.LogOnInfo.Uid) || int.Parse(channel.LogOnInfo.Uid) < 0);
                // No session may have been opened on the server.
                Assert.Equal(0, camera.State.SessionCount);
            }
        }

        /// <summary>
        /// PTZ and preset: with the model's camera-control and preset capability, a pan/tilt step, a preset
        /// registration and its recall reach the camera as direct-control commands.
        /// </summary>
        [Fact]
        public void PanTiltAndPresetsReachTheCamera()
        {
            // The model name is used only by this test, so the temporary capability entry cannot
            // clash with a real one.
            const string model = "RADAR-TEST-PTZ";
            string[] names = { "CapabilityCamCtrl", "CapabilityPreset", "CapabilityPresetNum" };
            using (var camera = new DeviceServer())
            {
                camera.Auth.Scheme = "Digest";
                camera.State.Users["admin"] = "cam-pw";
                camera.Start();
                RadarComponent radar = Radar(camera);
                // The catalog name and Version select the capability entry added below by model
                // and "1.00".
                typeof(IndependEquipment).GetField("_dispCatalogName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(radar, model);
                radar.Version = "1.00";
                // The capability text holds key=value lines separated by CRLF; preset_num=16
                // leaves room for preset 3.
                CapabilityInfoManager.Instance.AddTemp(model, "1.00", "camctrl=1\r\npreset=1\r\npreset_num=16\r\n");
                // The ConstantManager strings name the keys of that text for camera control,
                // preset support and preset count, in the order of names.
                ConstantManager.Instance.SetAsString(names[0], "camctrl");
                ConstantManager.Instance.SetAsString(names[1], "preset");
                ConstantManager.Instance.SetAsString(names[2], "preset_num");
                try
                {
                    var panTilt = new CameraPanTiltComponent(radar);
                    // Up(1, 0) followed by End(1) on channel 1 should reach the server as a
                    // "1:pan=0&tilt=…" direct-control command.
                    panTilt.Up(1, 0);
                    panTilt.End(1);
                    // Registers preset 3 on channel 1; the cast gives access to the entry's
                    // Result.
                    var entry = (PresetEntryInfoCommon)new CameraPresetEntryComponent(radar).PresetEntry(1, 3, 0, "");
                    new CameraPresetSetComponent(radar).PresetSet(1, 3, 0);

                    Assert.Contains(camera.State.CameraCommands, c => c.StartsWith("1:pan=0&tilt="));
                    Assert.Equal(PresetEntryResult.OK, entry.Result);
                    // Presets and CurrentPreset are indexed by channel number.
                    Assert.Contains(3, camera.State.Presets[1]);
                    Assert.Equal(3, camera.State.CurrentPreset[1]);
                }
                finally
                {
                    // Blanking the constants and deleting the capability entry restores the state
                    // the other tests expect.
                    foreach (string name in names) ConstantManager.Instance.SetAsString(name, "");
                    CapabilityInfoManager.Instance.Delete(model, "1.00");
                }
            }
        }
    }
}
