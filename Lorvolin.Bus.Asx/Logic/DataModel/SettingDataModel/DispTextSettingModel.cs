/*
 * Serializable display-text settings (on/off flag, font size and position), with PC-MOR aliases
 * that share the same storage.
 */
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
        // PC-MOR の表示文字設定は同じ項目で読み書きされる(PC-MOR用の取得/更新で別の行になる)
        public bool PcMorDispTextFlag { get { return DispTextFlag; } set { DispTextFlag = value; } }
        /// <summary>
        /// Writing either alias overwrites the base value. For example, setting
        /// PcMorDispTextPosition to 2 makes DispTextPosition read 2. Font size has no alias.
        /// </summary>
        public int PcMorDispTextPosition { get { return DispTextPosition; } set { DispTextPosition = value; } }
    }
}
