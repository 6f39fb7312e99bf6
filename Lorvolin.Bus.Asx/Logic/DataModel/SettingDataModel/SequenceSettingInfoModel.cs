using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// SequenceSettingInfoModel
    /// </summary>
    [Serializable]
    public class SequenceSettingInfoModel
    {
        public int CameraGroupSeq { get; set; }
        public string GroupDetail { get; set; }
        public string GroupName { get; set; }
        public int OrderSeq { get; set; }
        public int ScreenCount { get; set; }
        public List<GroupSettingInfoModel> SettingInfoCollection { get; set; } = new List<GroupSettingInfoModel>();
    }
}
