using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// PCMORSettingModel
    /// </summary>
    [Serializable]
    public class PCMORSettingModel
    {
        public int CameraID { get; set; }
    }
}
