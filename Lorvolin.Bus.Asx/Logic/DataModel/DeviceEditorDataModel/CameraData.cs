/*
 * Serializable record of one model entry (numeric ID, name, compression text); each is 0 or null
 * until assigned.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 録画機設定ファイルの映像機種データ
    /// </summary>
    [Serializable]
    public class CameraData
    {
        public int ModelID { get; set; }
        public string ModelName { get; set; }
        public string Compression { get; set; }
    }
}
