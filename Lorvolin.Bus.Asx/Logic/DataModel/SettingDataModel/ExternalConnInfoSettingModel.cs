/*
 * Serializable external-connection settings: enable and close-permission flags, port, SSL,
 * authentication type, a user-authentication flag, and the user ID and password. The flags are
 * ints rather than bools, and nothing range-checks Port.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部連携接続情報設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExternalConnInfoSettingModel
    {
        public int Authentication { get; set; }
        public int ClosePermissionFlg { get; set; }
        public int ExternalConnectionFlg { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public int Ssl { get; set; }
        public int UserAuthenticationFlg { get; set; }
        public string UserId { get; set; }
    }
}
