/*
 * Serializable record mapping an external-link sequence number to a sequence key and the
 * sequence's name.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部連携シーケンス番号設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExternalSequenceNumberSettingModel
    {
        public int ExternalSequenceId { get; set; }
        public string SequenceName { get; set; }
        public int SequenceSeq { get; set; }
    }
}
