using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ControllerBasicSettingModel
    /// </summary>
    [Serializable]
    public class ControllerBasicSettingModel
    {
        public string ConnectionKey { get; set; }
        public int ConnectionMode { get; set; }
        public string IPAddress { get; set; }
    }
}
