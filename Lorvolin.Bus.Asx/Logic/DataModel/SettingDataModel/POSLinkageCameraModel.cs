using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// POSLinkageCameraModel
    /// </summary>
    [Serializable]
    public class POSLinkageCameraModel
    {
        public int CameraID { get; set; }
        public int POSNumber { get; set; }
    }
}
