/*
 * Describes one CAL server with its address, port, credentials, proxy flag, display names, MAC
 * address and version.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// CALサーバー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CalServerSettingModel
    {
        public int CalServerID { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// IsProxy and PortNo are independent properties, and this type does not link them.
        /// </summary>
        public bool IsProxy { get; set; }
        public string Password { get; set; }
        public int PortNo { get; set; }
        public string UserName { get; set; }
        public string CalServerName { get; set; }
        public string DispCatalogName { get; set; }
        public string MacAddress { get; set; }
        public string VersionNo { get; set; }
    }
}
