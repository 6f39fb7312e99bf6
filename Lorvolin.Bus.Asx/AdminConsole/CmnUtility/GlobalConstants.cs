namespace Lorvolin.Bus.AdminConsole.CmnUtility
{
    /// <summary>
    /// 共通定数
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>RecProperties の処理成功（Result.ENUM_IM_OK と同じ）</summary>
        public const int SUCCESS = 0;
    }
}
