namespace Lorvolin.Bus.Asx.FW.APLogLib
{
    /// <summary>
    /// ログの定数
    /// </summary>
    public static class APLogConstant
    {
        /// <summary>ログのアプリケーション名（運用クライアントのログ名）</summary>
        public const string APPLICATIONNAME = "ASM300";
    }
}
