using System.Net.Security;

namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    /// <summary>
    /// SSL ポリシー エラー 独自定義の列挙体
    /// </summary>
    public enum SslPolicyErrorsCustom
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        None = 0x00,
        /// <summary>
        /// サーバー証明書が利用できません。
        /// </summary>
        CertificateErrors = 0x01,
        /// <summary>
        /// 証明書の有効期間が切れました。
        /// </summary>
        ExpiredDate = 0x02,
        /// <summary>
        /// 証明書のホスト名がリクエストで指定したホスト名と異なります。
        /// </summary>
        NameMismatch = 0x04,
        /// <summary>
        /// ホスト名にIPアドレス以外を利用された場合に利用できません。
        /// </summary>
        ExclusionIpAddressType = 0x08,
        /// <summary>
        /// セキュアポート(443番)の接続を拒否されて、SSL通信ができませんでした。
        /// </summary>
        HttpsConnectionRefused = 0x10
    }
}
