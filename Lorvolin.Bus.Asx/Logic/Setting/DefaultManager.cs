namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 処理結果の既定値
    /// </summary>
    public static class DefaultManager
    {
        /// <summary>正常</summary>
        public const int NOMAL = 0;
        /// <summary>成功</summary>
        public const int SUCCESS = 0;
    }
}
