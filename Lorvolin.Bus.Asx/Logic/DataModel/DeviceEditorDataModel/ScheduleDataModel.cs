using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// ScheduleDataModel
    /// </summary>
    [Serializable]
    public class ScheduleDataModel
    {
        public int EventRecordingTime { get; set; }
        public bool IsNXSeries { get; set; }
        public bool IsScheInput { get; set; }
        public int PreRecordingTime { get; set; }
    }
}
