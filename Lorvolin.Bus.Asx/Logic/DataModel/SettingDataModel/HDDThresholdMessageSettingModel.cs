/*
 * Serializable per-item HDD message settings: an ID, an item name and two threshold message
 * strings.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// HDDしきい値メッセージ設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HDDThresholdMessageSettingModel
    {
        public int ID { get; set; }
        public string ItemName { get; set; }
        public string ThresholdMessage1 { get; set; }
        public string ThresholdMessage2 { get; set; }
    }
}
