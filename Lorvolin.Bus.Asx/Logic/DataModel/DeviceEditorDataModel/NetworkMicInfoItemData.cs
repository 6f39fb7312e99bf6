/*
 * Holds one network microphone entry as plain settable values, including address, port, channel
 * numbers and IDs; nothing is checked, and IPAddress starts null.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// ネットワークマイク情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class NetworkMicInfoItemData
    {
        public bool AvTiming { get; set; }
        public int CameraId { get; set; }
        public string IPAddress { get; set; }
        public int Port { get; set; }
        public int Ch { get; set; }
        public int LinkageCh { get; set; }
        public int ID { get; set; }
    }
}
