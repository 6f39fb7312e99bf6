/*
 * Ten flat IDs, 39001 to 39010, in alphabetical name order.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropId: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropId
    {
        /// <summary>
        /// Because the order is by name, HostStart (39009) is larger than HostEnd (39004), so these
        /// values cannot serve as range bounds.
        /// </summary>
        public const int CamPartId = 39001;
        public const int CamPartTblAryNum = 39002;
        public const int HostCamPart = 39003;
        public const int HostEnd = 39004;
        public const int HostLevel = 39005;
        public const int HostPriority = 39006;
        public const int HostSetInfo = 39007;
        public const int HostStMonitor = 39008;
        public const int HostStart = 39009;
        public const int HostSubNet = 39010;
    }
}
