using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// PresetInfoModel
    /// </summary>
    [Serializable]
    public class PresetInfoModel
    {
        public string PresetName { get; set; }
        public int PresetID { get; set; }
    }
}
