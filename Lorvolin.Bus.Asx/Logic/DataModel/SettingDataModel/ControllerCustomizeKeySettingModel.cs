/*
 * Serializable holder for one controller customize key: a string command key plus two integer
 * shift-key codes, none validated.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// コントローラーカスタマイズキー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ControllerCustomizeKeySettingModel
    {
        public string CommandKey { get; set; }
        public int ShiftDownKey { get; set; }
        public int ShiftUpKey { get; set; }
    }
}
