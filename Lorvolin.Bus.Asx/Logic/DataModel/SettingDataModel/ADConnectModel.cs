/*
 * Holds one directory-server (LDAP) connection setting: the server IP and port, base DN, schema,
 * logon user and password, and an enable flag.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// ディレクトリサーバー(LDAP)接続設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ADConnectModel
    {
        public int ActiveDirectoryID { get; set; }
        public bool DirectroryServiceFlag { get; set; }
        public int Schema { get; set; }
        public string BaseDN { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// LogonPassword is held as plain text in a serializable field.
        /// </summary>
        public string LogonPassword { get; set; }
        public string LogonUser { get; set; }
        public int Port { get; set; }
    }
}
