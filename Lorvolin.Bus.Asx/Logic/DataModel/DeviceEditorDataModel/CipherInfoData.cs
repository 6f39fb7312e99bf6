using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// CipherInfoData
    /// </summary>
    [Serializable]
    public class CipherInfoData
    {
        public string CipherKey { get; set; }
    }
}
