using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 詳細設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class AdvancedSettingsDataModel
    {
    }
}
