/*
 * Tests that a camera's Live command starts, or refuses to start, a stream on a video control,
 * using a local DeviceServer that checks Digest logons. Each test builds the camera component with
 * Camera, a control wrapper with Control, and takes the LiveComponent from QueryCommand("Live").
 * It then calls StartLive and reads back what the WebMediaClass recorded: its URL, format, port,
 * SSL fields and call list. The SSL test sets the logon result by hand and changes the CgiSender
 * secure setting, turning it back off in finally.
 */
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.CameraH265;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using StandInDevice;
using StreamType = Lorvolin.Bus.Asx.Logic.Equipments.CameraH265.StreamType;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>Live display of a camera registered directly (H.265 camera): the camera's stream reaches the area's video control.</summary>
    public class CameraH265LiveTests
    {
        private static CameraH265Component Camera(DeviceServer device, string password)
        {
            // The component takes its password only as a SecureString, so the plain test password
            // is copied in one char at a time.
            var secure = new SecureString();
            foreach (char c in password) secure.AppendChar(c);
            return new CameraH265Component
            {
                EquipmentId = 21,
                ChildId = 2101,
                EquipmentType = new EquipmentType("CAMERA_H265", null),
                HostName = "127.0.0.1",
                HttpPort = device.Port,
                UserName = "admin",
                Password = secure,
                Authentication = HttpConnection.AuthenticationType.Digest,
                ImageFormat = CompressType.MPEG4_VGA_HD,
                BaseStreamType = StreamType.STREAM2,
                StreamType = StreamType.STREAM2,
            };
        }

        // 映像コントロールはウィンドウを作らずに作る(EquipmentLiveTestsと同じ)
        private static WebMediaActiveX Control(out WEBMEDIALib.WebMediaClass control)
        {
            // GetUninitializedObject skips every constructor, so no field is set and the control
            // fields below must be filled in by reflection.
            var activeX = (WebMediaActiveX)FormatterServices.GetUninitializedObject(typeof(WebMediaActiveX));
            control = new WEBMEDIALib.WebMediaClass();
            typeof(WebMediaActiveX).GetField("_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
            // Private fields of a base class are not found through the derived type, so "ocx" is
            // looked up on AxWebMedia itself. Both fields get the same WebMediaClass, so calls
            // through either path land on the object the test reads.
            typeof(AxWEBMEDIALib.AxWebMedia).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
            // These ids are the same as the EquipmentId and ChildId that Camera gives the
            // component.
            activeX.EquipmentId = 21;
            activeX.CameraId = 2101;
            return activeX;
        }

        [Fact]
        public void CameraLiveGivesTheControlTheH265StreamOfItsStreamWithTheCamerasUid()
        {
            using (var device = new DeviceServer())
            {
                device.Auth.Scheme = "Digest";
                device.State.Users["admin"] = "cam-pw";
                device.Start();
                ConstantManager.Instance.SetAsString(HsSecurity.HSMOD, "0");
                CameraH265Component camera = Camera(device, "cam-pw");
                WEBMEDIALib.WebMediaClass control;
                WebMediaActiveX activeX = Control(out control);
                var live = (LiveComponent)camera.QueryCommand("Live", null).Command;

                // StartLive returns true even when the logon fails (see
                // RefusedLogOnStartsNoStream), so the assertions that follow are the real check.
                Assert.True(live.StartLive(new IVideoActiveX[] { activeX }, 1));

                string uid = camera.LogOnInfo.Uid;
                // The UID counts only if the device holds a session for it, which shows the logon
                // reached the device.
                Assert.True(device.State.HasSession(uid));
                // The URL has the host but no port, which goes through HttpPort. "stream=2"
                // follows StreamType.STREAM2, and the UID is the one from the logon.
                Assert.Equal("http://127.0.0.1/cgi-bin/h265?connect=start&protocol=rtp&UID=" + uid + "&stream=2", control.H264StartUrl);
                Assert.Equal(3, control.ImageFormat);
                Assert.Equal(device.Port, control.HttpPort);
                Assert.Contains("StartLive()", control.Calls);

                live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                Assert.Contains("StopLive()", control.Calls);
            }
        }

        /// <summary>SSL live with the secure setting's certificate check on: the control does not ignore certificate errors.</summary>
        [Fact]
        public void SslLiveChecksTheCertificateWhenTheSecureSettingAsks()
        {
            // 起動しない装置(ポート0)とログオン済みのUID: HTTPSのCGIはすぐ失敗し、映像コントロールの設定だけを見る
            using (var device = new DeviceServer())
            {
                CameraH265Component camera = Camera(device, "cam-pw");
                camera.SslFlag = true;
                camera.LogOnInfo.Uid = "1234";
                camera.LogOnInfo.Result = LogOnResult.Ok;
                WEBMEDIALib.WebMediaClass control;
                WebMediaActiveX activeX = Control(out control);
                var live = (LiveComponent)camera.QueryCommand("Live", null).Command;
                // Sets the secure setting that the summary calls the certificate check. The
                // setting is shared, so the finally block turns it back off for later tests.
                CgiSender.SetSecureSettingInfo(true, false, false, false, null);
                try
                {
                    Assert.True(live.StartLive(new IVideoActiveX[] { activeX }, 1));

                    Assert.Equal(1, control.RTSPScheme);
                    Assert.Equal((int)IgnoreSSLErrorMode.NOTIgnore, control.IgnoreSSLError);
                }
                finally
                {
                    CgiSender.SetSecureSettingInfo(false, false, false, false, null);
                    live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                }
            }
        }

        [Fact]
        public void RefusedLogOnStartsNoStream()
        {
            using (var device = new DeviceServer())
            {
                device.Auth.Scheme = "Digest";
                device.State.Users["admin"] = "cam-pw";
                device.Start();
                ConstantManager.Instance.SetAsString(HsSecurity.HSMOD, "0");
                // The device only knows "cam-pw" for admin, so this Digest logon is refused.
                CameraH265Component camera = Camera(device, "wrong");
                WEBMEDIALib.WebMediaClass control;
                WebMediaActiveX activeX = Control(out control);
                var live = (LiveComponent)camera.QueryCommand("Live", null).Command;

                Assert.True(live.StartLive(new IVideoActiveX[] { activeX }, 1));

                Assert.NotEqual(LogOnResult.Ok, camera.LogOnInfo.Result);
                // The control never received a start URL, so no stream was set up.
                Assert.Null(control.H264StartUrl);
                Assert.DoesNotContain("StartLive()", control.Calls);
            }
        }
    }
}
