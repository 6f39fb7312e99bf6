/*
 * Checks that LiveComponent, built on a briveBexComponent logged on to a DeviceServer, fills a
 * WebMediaActiveX with what the video control needs. Each test prepares camera 3 of the recorder
 * through reflection and the recorder's per-camera dictionaries, then builds the control wrapper
 * without its constructor and calls StartLive. One test checks the H.264 URL, UID and ports; the
 * other turns on the certificate check in the secure setting and checks the SSL values on the
 * control. Each test ends by stopping the live video and the status thread.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using StandInDevice;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>The recorder's live component gives the video control its stream URL and port.</summary>
    public class EquipmentLiveTests
    {
        /// <summary>
        /// Builds a new SecureString character by character for each password that is passed.
        /// </summary>
        private static SecureString Secure(string text)
        {
            var s = new SecureString();
            foreach (char c in text) s.AppendChar(c);
            return s;
        }

        [Fact]
        public void RecorderLiveGivesTheControlTheH264StreamUrlWithTheDevicesUid()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw-1234";
                device.Start();
                // URLのパラメータは暗号化しない(HSMode 0)
                ConstantManager.Instance.SetAsString(HsSecurity.HSMOD, "0");

                // EquipmentId 7 must match the control's EquipmentId for the live component to
                // pair them.
                var recorder = new briveBexComponent();
                recorder.EquipmentId = 7;
                recorder.HostName = "127.0.0.1";
                recorder.HttpPort = device.Port;
                recorder.UserName = "operator";
                recorder.Password = Secure("pw-1234");
                // カメラ3はレコーダー経由(1)、H.264(3)
                typeof(briveBexComponent).GetField("_displayImage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(recorder, new Dictionary<int, int> { { 3, 1 } });
                // The per-camera dictionaries are keyed by camera id 3, the same id the control's
                // CameraId carries.
                recorder.ImageFormat[3] = 3;
                recorder.CameraDispCatalogName[3] = "WV-TEST";
                recorder.CameraBaseCatalogName[3] = "WV-TEST";
                recorder.CameraCatalogName[3] = "CAMERA";

                // 映像コントロールはウィンドウを作らずに作る: Monoでは最初にコントロールを作ったスレッドが
                // Windows Formsのスレッドになり、他のテストのフォームのタイマーが動かなくなるため
                var activeX = (WebMediaActiveX)FormatterServices.GetUninitializedObject(typeof(WebMediaActiveX));
                var control = new WEBMEDIALib.WebMediaClass();
                // Because no constructor ran, the wrapper's own field and the AxWebMedia base
                // field are both pointed at the one WebMediaClass instance.
                typeof(WebMediaActiveX).GetField("_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
                typeof(AxWEBMEDIALib.AxWebMedia).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
                activeX.EquipmentId = 7;
                activeX.CameraId = 3;
                // ChannelNo is 2 and differs from CameraId 3, so the URL check can tell which one
                // goes into CAM.
                activeX.ChannelNo = 2;
                var live = new LiveComponent(recorder);

                // StartLive must log on to the recorder, which is why the recorder's Uid is
                // checked against the device's sessions next.
                Assert.True(live.StartLive(new IVideoActiveX[] { activeX }, 1));

                Assert.True(device.State.HasSession(recorder.Uid));
                Assert.StartsWith("http://127.0.0.1:" + device.Port + "/cgi-bin/", activeX.H264StartUrl);
                Assert.Contains("UID=" + recorder.Uid, activeX.H264StartUrl);
                // CAM takes the channel number 2, not the camera id 3.
                Assert.Contains("CAM=2", activeX.H264StartUrl);
                Assert.Equal(device.Port, activeX.HttpPort);
                // Any nonzero UDP port passes; the exact value is not checked.
                Assert.NotEqual(0, activeX.UDPPort);

                live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                // ステータス取得のスレッドを止める(閉じた装置のポートに再ログオンし続けないように)
                recorder.Status.StopStatusCgi();
            }
        }

        /// <summary>With the secure setting's certificate check on, a camera's SSL video does not ignore certificate errors.</summary>
        [Fact]
        public void SslCameraVideoChecksTheCertificateWhenTheSecureSettingAsks()
        {
            using (var device = new DeviceServer())
            {
                device.State.Users["operator"] = "pw-1234";
                device.Start();
                ConstantManager.Instance.SetAsString(HsSecurity.HSMOD, "0");
                // ChildType Camera, together with SslList for camera 3, selects the camera SSL
                // path for the video.
                var recorder = new briveBexComponent { EquipmentId = 7, HostName = "127.0.0.1", HttpPort = device.Port, UserName = "operator", Password = Secure("pw-1234"), ChildType = "Camera" };
                typeof(briveBexComponent).GetField("_displayImage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(recorder, new Dictionary<int, int> { { 3, 1 } });
                recorder.ImageFormat[3] = 3;
                recorder.CameraDispCatalogName[3] = recorder.CameraBaseCatalogName[3] = "WV-TEST";
                recorder.CameraCatalogName[3] = "CAMERA";
                recorder.SslList[3] = true;
                var activeX = (WebMediaActiveX)FormatterServices.GetUninitializedObject(typeof(WebMediaActiveX));
                var control = new WEBMEDIALib.WebMediaClass();
                typeof(WebMediaActiveX).GetField("_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
                typeof(AxWEBMEDIALib.AxWebMedia).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(activeX, control);
                activeX.EquipmentId = 7;
                activeX.CameraId = 3;
                activeX.ChannelNo = 2;
                var live = new LiveComponent(recorder);
                // The secure setting is process-wide state, so the finally block sets it back to
                // all false before the live video stops.
                CgiSender.SetSecureSettingInfo(true, false, false, false, null);
                try
                {
                    Assert.True(live.StartLive(new IVideoActiveX[] { activeX }, 1));

                    // The control values are read directly from the WebMediaClass instance, which
                    // shows that StartLive wrote them through the wrapper.
                    Assert.Equal(1, control.RTSPScheme);
                    Assert.Equal((int)IgnoreSSLErrorMode.NOTIgnore, control.IgnoreSSLError);
                }
                finally
                {
                    CgiSender.SetSecureSettingInfo(false, false, false, false, null);
                    live.StopLive(new IVideoActiveX[] { activeX }, NetworkErrorStatus.Normal);
                    recorder.Status.StopStatusCgi();
                }
            }
        }
    }
}
