namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 設定ロジックの定数
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// ログ出力のモジュール名
        /// </summary>
        public const string ModuleName = "Setting";
    }
}
