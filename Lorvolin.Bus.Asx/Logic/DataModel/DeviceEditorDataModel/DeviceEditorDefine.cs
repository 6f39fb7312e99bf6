using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// DeviceEditorDefine
    /// </summary>
    public static class DeviceEditorDefine
    {
    }
}
