/*
 * Serializable secure-connection checks as four independent flags: certificate, expiry date, FQDN
 * and IP exclusion confirmation. All are false on a new object.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// セキュア通信設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class SecureSettingModel
    {
        public bool CertificateConfirmation { get; set; }
        public bool ExpirationDateConfirmation { get; set; }
        public bool FqdnConfirmation { get; set; }
        public bool IpExclusionConfirmation { get; set; }
    }
}
