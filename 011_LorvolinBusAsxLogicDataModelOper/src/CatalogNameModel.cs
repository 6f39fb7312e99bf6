using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// CatalogNameModel
    /// </summary>
    [Serializable]
    public class CatalogNameModel
    {
    }
}
