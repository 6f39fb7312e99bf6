using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// SecureInfoData
    /// </summary>
    [Serializable]
    public class SecureInfoData
    {
        public bool SecConnectionBool { get; set; }
        public int SecHttpsPort { get; set; }
        public int TotalLicenses { get; set; }
    }
}
