/*
 * Nine IDs under the nested RecId class, 30001 to 30009, in alphabetical name order; the file
 * holds no logic.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// NVPropRec: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class NVPropRec
    {
        /// <summary>
        /// Members are reached as NVPropRec.RecId.&lt;name&gt;; the outer class has no members of
        /// its own.
        /// </summary>
        public static class RecId
        {
            public const int CamPart = 30001;
            public const int CamPartTbl = 30002;
            public const int ConnMode = 30003;
            public const int HostIpAdr = 30004;
            public const int HostTbl = 30005;
            public const int Level = 30006;
            public const int Priority = 30007;
            public const int StartMonitor = 30008;
            public const int Used = 30009;
        }
    }
}
