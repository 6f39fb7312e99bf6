using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムライン情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class TimeLineDataModel
    {
    }
}
