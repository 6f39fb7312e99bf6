/*
 * Serializable pair of integer HDD settings: an info-retrieval setting and a retention period,
 * whose units are not fixed here.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// HDD情報取得設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HDDGetInfoSettingModel
    {
        public int HDDGetInfo { get; set; }
        public int HDDRetentionPeriod { get; set; }
    }
}
