using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部アクセスログのデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExternalAccessLogModel
    {
    }
}
