namespace Lorvolin.Bus.Asx.FW.APLogLib
{
    /// <summary>
    /// アプリケーションログの定数
    /// </summary>
    public static class APLogConstant
    {
        /// <summary>
        /// 運用画面のログ出力のアプリケーション名（APLog.PrintEx の第1引数。他の呼び出しと同じ "ASM300"）
        /// </summary>
        public const string APPLICATIONNAME = "ASM300";
    }
}
