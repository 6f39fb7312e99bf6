namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// データベース共通処理
    /// </summary>
    public static class DBCommon
    {
        /// <summary>
        /// 文字列中のシングルクォートを SQL のエスケープ('')にする
        /// </summary>
        /// <param name="value">文字列</param>
        /// <returns>変換後の文字列（null はそのまま）</returns>
        public static string ConvertSingleQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
