using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// コントローラー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ControllerSettingModel
    {
    }
}
