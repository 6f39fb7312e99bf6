/*
 * Serializable per-item HDD monitoring settings keyed by ID, holding an item and model name, two
 * integer thresholds and two warning flags, with no checks on their values.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// HDD詳細設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HDDAdvancedSettingModel
    {
        public int ID { get; set; }
        public string ItemName { get; set; }
        public string ModelName { get; set; }
        public int Threshold1 { get; set; }
        public int Threshold2 { get; set; }
        public bool Warning1 { get; set; }
        public bool Warning2 { get; set; }
    }
}
