/*
 * Serializable network settings: an FTP mode flag, FTP and HTTP proxy addresses and ports, and a
 * management sequence key. Ports are unchecked ints.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 通信設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class NetworkSettingModel
    {
        public bool FtpMode { get; set; }
        public string FtpProxyAddress { get; set; }
        public int FtpProxyPortNo { get; set; }
        public int HttpProxyPortNo { get; set; }
        public int ManagementSeq { get; set; }
        public string HttpProxyAddress { get; set; }
    }
}
