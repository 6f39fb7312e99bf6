namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// データベースアクセスクラスの戻り値
    /// </summary>
    public static class ErrorCodeManager
    {
        /// <summary>
        /// 戻り値コード
        /// </summary>
        public enum Code
        {
            /// <summary>正常</summary>
            Success = 0,
        }
    }
}
