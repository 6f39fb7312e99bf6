/*
 * Defines the integer property IDs for HD600 host and user settings as constants numbered
 * consecutively from 28101 to 28106, one per setting kind.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD600
{
    /// <summary>
    /// HD600 ホスト・ユーザー設定のプロパティID
    /// </summary>
    public static class PropCategry
    {
        public const int HOST_SET = 28101;
        public const int VIEW_LEVEL = 28102;
        public const int VIEW_PRIORITY = 28103;
        public const int START_MONITOR = 28104;
        public const int CAM_PART = 28105;
        /// <summary>カメラ分割の配列（長さ＝カメラ分割の最大数）</summary>
        public const int CAM_PARTMAX = 28106;
    }
}
