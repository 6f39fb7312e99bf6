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

        /// <summary>
        /// 保存されているパスワードを入力できる文字列にする
        /// （このデータベースはパスワードを入力された文字列のまま保持する（ファイル自体が暗号化されている）ので、保存値がそのまま文字列）
        /// </summary>
        /// <param name="stored">保存されているパスワード</param>
        /// <param name="value">パスワード文字列（nullは空文字）</param>
        public static void TDesToString(string stored, out string value)
        {
            value = stored ?? string.Empty;
        }

        /// <summary>
        /// 定数定義xml（aplxml/constant.xml）から、名前の配列の指定位置の名前の値を文字列で取得する
        /// </summary>
        /// <param name="names">定数名の配列</param>
        /// <param name="index">配列の位置</param>
        /// <returns>値</returns>
        public static string GetStringValueFromXml(string[] names, int index)
        {
            return Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsString(names[index]);
        }
    }
}
