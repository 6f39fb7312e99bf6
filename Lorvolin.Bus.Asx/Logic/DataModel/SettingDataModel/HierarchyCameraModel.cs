using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// HierarchyCameraModel
    /// </summary>
    [Serializable]
    public class HierarchyCameraModel
    {
        public int CameraID { get; set; }
    }
}
