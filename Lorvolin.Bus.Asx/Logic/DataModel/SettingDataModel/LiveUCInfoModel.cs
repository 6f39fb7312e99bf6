using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ライブ表示領域情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class LiveUCInfoModel
    {
    }
}
