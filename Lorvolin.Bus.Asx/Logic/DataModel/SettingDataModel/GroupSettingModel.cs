using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// GroupSettingModel
    /// </summary>
    [Serializable]
    public class GroupSettingModel
    {
        public object[] CameraGroupSeq { get; set; }
        public int ScreenCount { get; set; }
        public Collection<GroupSettingInfoModel> SettingInfoCollection { get; set; } = new Collection<GroupSettingInfoModel>();
        public string GroupName { get; set; }
    }
}
