namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// データベース(ASDB)呼び出しの結果
    /// </summary>
    public static class DBConnect
    {
        /// <summary>
        /// ASDBリモートオブジェクトの戻り値
        /// </summary>
        public enum DB_RESULT_STATUS
        {
            /// <summary>正常</summary>
            NORMAL = 0,
        }
    }
}
