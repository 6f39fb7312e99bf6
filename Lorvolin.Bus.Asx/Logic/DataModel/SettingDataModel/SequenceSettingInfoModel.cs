/*
 * One sequence step. It inherits a full group (cameras, name, screen count, key) and adds detail
 * text and a step order.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// シーケンス設定内項目のデータモデルクラス
    /// </summary>
    [Serializable]
    public class SequenceSettingInfoModel : GroupSettingModel
    {
        public string GroupDetail { get; set; }
        public int OrderSeq { get; set; }
    }
}
