using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// PropEditorCameraData
    /// </summary>
    [Serializable]
    public class PropEditorCameraData
    {
    }
}
