using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 表示文字設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class DispTextSettingModel
    {
        public bool DispTextFlag { get; set; }
        public int DispTextFontSize { get; set; }
        public int DispTextPosition { get; set; }
        public bool PcMorDispTextFlag { get; set; }
        public int PcMorDispTextPosition { get; set; }
    }
}
