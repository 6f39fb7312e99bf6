using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// HierarchyGroupModel
    /// </summary>
    [Serializable]
    public class HierarchyGroupModel
    {
        public string GroupDetail { get; set; }
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public int ScreenCount { get; set; }
    }
}
