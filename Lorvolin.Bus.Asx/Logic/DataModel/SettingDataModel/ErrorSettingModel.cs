/*
 * Serializable error-display settings: whether troubles are shown, a sound output status code, and
 * a management sequence key.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// エラー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ErrorSettingModel
    {
        public bool TroubleDispFlag { get; set; }
        public int TroubleSoundOutStatus { get; set; }
        public int ManagementSeq { get; set; }
    }
}
