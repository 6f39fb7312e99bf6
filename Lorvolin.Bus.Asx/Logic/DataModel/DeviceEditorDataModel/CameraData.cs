using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// CameraData
    /// </summary>
    [Serializable]
    public class CameraData
    {
        public int ModelID { get; set; }
        public string ModelName { get; set; }
    }
}
