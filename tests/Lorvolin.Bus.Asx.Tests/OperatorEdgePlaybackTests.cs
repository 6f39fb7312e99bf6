using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>
    /// Playback of a camera's SD card recording (007 SdControl/HddControl -> EdgeCommonManager -> the
    /// SvEdgeRecordingCtlNty that asm300liveIP's ImageAreaUC.PlayControlForEdge reads).
    /// </summary>
    public class OperatorEdgePlaybackTests
    {
        /// <summary>
        /// The skip buttons go to the nearest recorded time after/before the play time (a jump with that
        /// time), and the jump buttons shift by the chosen interval (5 minutes is index 2).
        /// </summary>
        [Fact]
        public void SkipAndJumpMessagesFromSdRecordTimes()
        {
            var t0 = new DateTime(2026, 5, 17, 10, 0, 0);
            EdgeCommonManager.Instance.SDDataList = new List<DateTime> { t0, t0.AddMinutes(10), t0.AddMinutes(20) };

            DateTime next;
            Assert.True(EdgeCommonManager.Instance.GetNextDateTime(t0.AddMinutes(5), out next));
            Assert.Equal(t0.AddMinutes(10), next);
            DateTime prev;
            Assert.True(EdgeCommonManager.Instance.GetPrevDateTime(t0.AddMinutes(5), out prev));
            Assert.Equal(t0, prev);
            Assert.False(EdgeCommonManager.Instance.GetNextDateTime(t0.AddMinutes(20), out next));

            SvEdgeRecordingCtlNtyData skip = EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                3, EdgeCommonManager.CameraSDPalyModeType.Forward2, -1, 0, new AsDateTime(t0.AddMinutes(10), 0, false));
            Assert.Equal(3, skip.areaNo);
            Assert.Equal(6, skip.ctrlType);
            Assert.Equal(t0.AddMinutes(10), skip.playTime);

            SvEdgeRecordingCtlNtyData back = EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                1, EdgeCommonManager.CameraSDPalyModeType.ReverseJump, -1, 2);
            Assert.Equal(5, back.ctrlType);
            Assert.Equal(-300, back.addSeconds);

            SvEdgeRecordingCtlNtyData stop = EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                1, EdgeCommonManager.CameraSDPalyModeType.NotPlaying);
            Assert.Equal(0, stop.ctrlType);
        }
    }
}
