using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// タイムラインサーバー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class TimelineServerSettingModel
    {
    }
}
