using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// NetworkMicInfoItemData
    /// </summary>
    [Serializable]
    public class NetworkMicInfoItemData
    {
    }
}
