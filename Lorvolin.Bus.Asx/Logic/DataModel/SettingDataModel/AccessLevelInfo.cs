using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// アクセスレベル情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class AccessLevelInfo
    {
    }
}
