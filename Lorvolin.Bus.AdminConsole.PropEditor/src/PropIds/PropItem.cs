/*
 * Ten flat IDs, 40001 to 40010, numbered in alphabetical name order.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropItem: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropItem
    {
        /// <summary>
        /// AdminVisiualMax is simply the fifth value, 40005. It is smaller than the five constants
        /// after it, so it is no upper bound for this set.
        /// </summary>
        public const int AdminTableNum = 40001;
        public const int AdminTableVisiualName = 40002;
        public const int AdminVisiualCamPart = 40003;
        public const int AdminVisiualLevel = 40004;
        public const int AdminVisiualMax = 40005;
        public const int AdminVisiualName = 40006;
        public const int AdminVisiualNum = 40007;
        public const int AdminVisiualPriority = 40008;
        public const int AdminVisiualStartMonitor = 40009;
        public const int VisiualPasswd = 40010;
    }
}
