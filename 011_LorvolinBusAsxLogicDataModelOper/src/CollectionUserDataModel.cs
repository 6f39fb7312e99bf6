using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// CollectionUserDataModel
    /// </summary>
    [Serializable]
    public class CollectionUserDataModel
    {
    }
}
