using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ExternalSequenceNumberSettingModel
    /// </summary>
    [Serializable]
    public class ExternalSequenceNumberSettingModel
    {
        public int ExternalSequenceId { get; set; }
        public string SequenceName { get; set; }
        public int SequenceSeq { get; set; }
    }
}
