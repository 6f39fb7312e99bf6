/*
 * Serializable sequence definition: name, key, detail text and its steps, each one a
 * SequenceSettingInfoModel.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// シーケンス設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class SequenceSettingModel
    {
        public string SequenceName { get; set; }
        public int SequenceSeq { get; set; }
        /// <summary>
        /// Empty by default. The list keeps the order callers add items in; nothing here sorts it
        /// by OrderSeq.
        /// </summary>
        public List<SequenceSettingInfoModel> ColSequenceSetting { get; set; } = new List<SequenceSettingInfoModel>();
        public string SequenceDetail { get; set; }
    }
}
