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
        Illegal
    }
}
