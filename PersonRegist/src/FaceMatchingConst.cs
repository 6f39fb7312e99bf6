/*
 * Values shared by CommonUtil, JsonUtil and InterfaceHeader: the X-Status results, the header
 * name, and the codes GetServerVersion returns (negative for certificate failures, 0 otherwise).
 */
namespace PersonRegist
{
    /// <summary>
    /// 顔照合サーバーのインターフェース定数
    /// </summary>
    public static class FaceMatchingConst
    {
        //処理結果（応答ヘッダー X-Status の値）
        public const string RES_OK = "0";
        public const string RES_NG = "1";

        //応答ヘッダー名
        public const string HEADER_STATUS = "X-Status";

        //バージョン取得の失敗（証明書の検証失敗、有効期限切れ、名前の不一致、その他）
        public const int VER_ERR_CERTIFICATE = -1;
        public const int VER_ERR_CERTIFICATE_EXPIRED = -2;
        public const int VER_ERR_CERTIFICATE_NAME_MISMATCH = -3;
        public const int VER_ERR_OTHER = 0;
    }
}
