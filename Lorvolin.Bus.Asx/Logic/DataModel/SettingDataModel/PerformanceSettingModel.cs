/*
 * Serializable performance setting: the receive frame rate and a management sequence key, both
 * plain ints.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 性能設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class PerformanceSettingModel
    {
        public int ReceptionFrameRate { get; set; }
        public int ManagementSeq { get; set; }
    }
}
