using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// CroppingInfoModel
    /// </summary>
    [Serializable]
    public class CroppingInfoModel
    {
    }
}
