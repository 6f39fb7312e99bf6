/*
 * Checks how RecorderBinFileComponent turns recorder properties into a ScheduleDataModel. The
 * NX300 case writes a settings file with DataFileNx30v20x and reads it back with ReadBinFile. The
 * ND400 case builds its properties in memory. Each test sets a few values through SetValue and
 * traces them to the schedule fields they should reach.
 */
using System.Collections.Generic;
using System.IO;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    /// <summary>007's detailed setup reads a recorder's schedule from its settings .BIN (035 RecorderBinFileComponent.SettingsRead.cs).</summary>
    public class DeviceDetailedSetupTests
    {
        [Fact]
        public void NxScheduleIsReadFromSettingsFile()
        {
            // A fixed name in the shared temp folder, so every run writes to the same path.
            string file = Path.Combine(Path.GetTempPath(), "settings2_nx300.BIN");
            var prop = new RecPropertiesNx3V20x();
            prop.InitFuncs(true);
            prop.SetValue((int)RecProperties.PropRecKind.Regular, 0, 2, 1);       // Wednesday on
            prop.SetValue((int)RecProperties.PropRecKind.Regular, 0, 3, 7);       // neither 0 nor 1: shown on, schedule not input
            prop.SetValue((int)RecProperties.PropRecKind.TimerEndHour, 0, 4, 18); // slot 4 = event range 2
            prop.SetValue((int)RecProperties.PropRecKind.PostRecTime, 0, 0, 14);
            Assert.True(new DataFileNx30v20x().Save(1, file, prop));

            var component = new RecorderBinFileComponent();
            bool ok;
            // The out flag reports whether the read succeeded; model.BinProperties then carries
            // the values set above into GetSchedule.
            RecorderBinModel model = component.ReadBinFile("NX300", "2.00", file, out ok);
            Assert.True(ok);
            // GetSchedule fills sch through its ref parameter, so it may start as null.
            ScheduleDataModel sch = null;
            var audio = new Dictionary<int, bool>();
            Assert.True(component.GetSchedule((int)SetCommandPortType.NX300, ref sch, model.BinProperties, ref audio));
            Assert.True(sch.IsNXSeries);
            Assert.False(sch.IsScheInput);
            // Day index i of the Regular kind lands in RecordingDay[i + 1]. Index 2 gives
            // RecordingDay[3] and index 3 gives RecordingDay[4], while the unset index 0 leaves
            // RecordingDay[1] off.
            Assert.False(sch.RecordingDay[1]);
            Assert.True(sch.RecordingDay[3]);
            Assert.True(sch.RecordingDay[4]);
            Assert.Equal(18, sch.EventRecordRange[1].EdTime.Hour);
            Assert.Equal(14, sch.EventRecordingTime);
        }

        /// <summary>An ND400 camera with post-recording but no pre-recording keeps its post-recording time.</summary>
        [Fact]
        public void Nd400PostRecordingTimeIsReadWithoutPreRecording()
        {
            var prop = new RecPropertiesNd4V61x();
            prop.InitFuncs(true);
            prop.SetValue((int)RecProperties.PropRecKind.CamRegistered, 0, 0, 1);
            prop.SetValue((int)RecProperties.PropRecKind.NExtraRecStart, 1, 0, 1);   // pre-recording (PreExtraRecStart) stays 0: off
            prop.SetValue((int)RecProperties.PropRecKind.NExtraRecStartDay, 1, 0, 3);
            ScheduleDataModel sch = null;
            var audio = new Dictionary<int, bool>();
            Assert.True(new RecorderBinFileComponent().GetSchedule((int)Lorvolin.Bus.Asx.FW.Common.ConstantManager.RecorderModelID.ND400, ref sch, prop, ref audio));
            // The 3 set as NExtraRecStartDay becomes the event recording time even though
            // pre-recording is off.
            Assert.Equal(3, sch.EventRecordingTime);
        }
    }
}
