using System;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// タイムラインサーバー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class TimelineServerSettingModel
    {
    }
}
