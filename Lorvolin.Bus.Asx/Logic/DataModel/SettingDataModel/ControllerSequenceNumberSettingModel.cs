using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ControllerSequenceNumberSettingModel
    /// </summary>
    [Serializable]
    public class ControllerSequenceNumberSettingModel
    {
        public int ControllerSequenceId { get; set; }
    }
}
