using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// LevelSettingModel
    /// </summary>
    [Serializable]
    public class LevelSettingModel
    {
        public List<string> CategoryCollection { get; set; } = new List<string>();
    }
}
