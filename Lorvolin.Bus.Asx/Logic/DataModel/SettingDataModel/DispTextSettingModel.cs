using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// DispTextSettingModel
    /// </summary>
    [Serializable]
    public class DispTextSettingModel
    {
        public bool DispTextFlag { get; set; }
        public int DispTextFontSize { get; set; }
        public int DispTextPosition { get; set; }
    }
}
