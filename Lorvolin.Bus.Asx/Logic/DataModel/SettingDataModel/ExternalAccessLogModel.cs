using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ExternalAccessLogModel
    /// </summary>
    [Serializable]
    public class ExternalAccessLogModel
    {
    }
}
