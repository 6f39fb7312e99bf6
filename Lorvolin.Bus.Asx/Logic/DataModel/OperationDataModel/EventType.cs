using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインのイベント種別
    /// </summary>
    [Serializable]
    public enum EventType
    {

    }
}
