namespace Lorvolin.Bus.Asx.FW.Exceptions
{
    /// <summary>
    /// 例外の処理結果
    /// </summary>
    public enum ExceptionHandleResult
    {
		/// <summary>
		/// 機器固有で対応した
		/// </summary>
        Normal = 0,
        /// <summary>
        /// 共通では回復不能
        /// </summary>
        Critical,
        /// <summary>
        /// プログラムとして許可しない例外
        /// </summary>
        Illegal,
        /// <summary>
        /// 運用クライアントの呼び名: 再起動する / 再インストールが必要 / データベース異常（値は製品の値ではない）
        /// </summary>
        None,
        Reinstall,
        DBMalfunction,
    }
}
