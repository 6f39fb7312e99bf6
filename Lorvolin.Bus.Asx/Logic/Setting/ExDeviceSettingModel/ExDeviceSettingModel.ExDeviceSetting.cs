/*
 * Serializable holder for five settings values: an integer ID, a used flag, an integer type, an
 * address string and a port number.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel
{
    /// <summary>
    /// 外部機器設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExDeviceSetting
    {
        public int ExDeviceID { get; set; }
        public bool ExDeviceUsed { get; set; }
        public int ExDeviceType { get; set; }
        public string IPAddress { get; set; }
        public int PortNo { get; set; }
    }
}
