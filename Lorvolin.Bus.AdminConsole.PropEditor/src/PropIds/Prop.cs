/*
 * Twenty IDs split over two nested classes. AspectRatio takes 32001 and 32002, and index continues
 * from 32003 to 32020, so no value repeats between them.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Prop: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class Prop
    {
        /// <summary>
        /// Prop.AspectRatio names this class, while Prop.index.AspectRatio is the int 32003. The
        /// two are unrelated and must not be mixed up.
        /// </summary>
        public static class AspectRatio
        {
            public const int V_ARATIO_16_9 = 32001;
            public const int V_ARATIO_4_3 = 32002;
        }

        public static class index
        {
            /// <summary>
            /// Numbering continues from the AspectRatio block instead of restarting, so a value
            /// from one nested class never equals a value from the other.
            /// </summary>
            public const int AspectRatio = 32003;
            public const int NWCamCompression = 32004;
            public const int NWCamQuality = 32005;
            public const int NWCamRate = 32006;
            public const int NWCamResolve = 32007;
            public const int NWCamTimeOffset = 32008;
            public const int NwCamAddr = 32009;
            public const int NwCamDispTitle = 32010;
            public const int NwCamEntry = 32011;
            public const int NwCamGroup = 32012;
            public const int NwCamIndex = 32013;
            public const int NwCamInfNo = 32014;
            public const int NwCamMaker = 32015;
            public const int NwCamModel = 32016;
            public const int NwCamPassword = 32017;
            public const int NwCamPort = 32018;
            public const int NwCamType = 32019;
            public const int NwCamUserName = 32020;
        }
    }
}
