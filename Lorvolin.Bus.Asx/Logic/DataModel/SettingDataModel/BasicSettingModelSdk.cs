using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// プラグインSDK向け基本設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class BasicSettingModelSdk
    {
    }
}
