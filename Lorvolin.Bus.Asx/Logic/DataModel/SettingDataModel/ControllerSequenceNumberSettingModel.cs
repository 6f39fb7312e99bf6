/*
 * Serializable pair linking a controller sequence number to a sequence by its sequence key.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// コントローラーシーケンス番号設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ControllerSequenceNumberSettingModel
    {
        public int ControllerSequenceId { get; set; }
        public int SequenceSeq { get; set; }
    }
}
