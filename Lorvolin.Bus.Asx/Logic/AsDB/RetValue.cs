namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 設定クラスの戻り値（0:正常）
    /// </summary>
    public static class RetValue
    {
        /// <summary>正常</summary>
        public const int OK = 0;
        /// <summary>実行成功</summary>
        public const int EXECUTE_SUCCEED = 0;
    }
}
