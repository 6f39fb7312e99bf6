using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// マップ設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MapSettingModel
    {
    }
}
