using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部機器設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExDeviceSettingModel
    {
    }
}
