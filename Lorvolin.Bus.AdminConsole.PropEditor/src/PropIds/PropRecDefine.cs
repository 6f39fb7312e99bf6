/*
 * Defines integer ID constants numbered 43001 to 43026, with fourteen top-level constants and
 * three nested classes holding further named values. Every value in the class and its nested
 * classes is distinct.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropRecDefine: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropRecDefine
    {
        public const int CUSTOM_FUNCTION_NET_LINKAGE_ENABLED = 43001;
        public const int OPTION_SYSTEM_SERVER_FREE_DDNS = 43002;
        public const int OPTION_SYSTEM_TR_069 = 43003;
        public const int SERVER_DDNS_RECORDER_URL = 43004;
        public const int SERVER_DDNS_SERVICE_URL = 43005;
        public const int SERVER_FREE_DDNS_INTERVAL = 43006;
        public const int SERVER_FREE_DDNS_INTERVAL_VAL = 43007;
        public const int SERVER_FREE_DDNS_RECORDER_URL = 43008;
        public const int SERVER_FREE_DDNS_SERVICE_URL = 43009;
        public const int SYSTEM_DDNS_HOST_NAME = 43010;
        public const int SYSTEM_DDNS_INTERVAL = 43011;
        /// <summary>
        /// This constant breaks the sequence with 43026, the highest value in the class, so the
        /// next unused number is 43027.
        /// </summary>
        public const int SYSTEM_DDNS_INTERVAL_VAL = 43026;
        public const int SYSTEM_DDNS_MODE = 43012;
        public const int SYSTEM_DN = 43013;

        /// <summary>
        /// The same five member names appear in SystemDdnsIntervalDefine with different values, so
        /// Hour1 here (43014) does not equal Hour1 there (43019).
        /// </summary>
        public static class ServerFreeDdnsIntervalDefine
        {
            public const int Hour1 = 43014;
            public const int Hour24 = 43015;
            public const int Hour6 = 43016;
            public const int Minute10 = 43017;
            public const int Minute30 = 43018;
        }

        public static class SystemDdnsIntervalDefine
        {
            public const int Hour1 = 43019;
            public const int Hour24 = 43020;
            public const int Hour6 = 43021;
            public const int Minute10 = 43022;
            public const int Minute30 = 43023;
        }

        /// <summary>
        /// These two values continue the numbering after the interval classes, at 43024 and 43025.
        /// </summary>
        public static class SystemDdnsModeDefine
        {
            public const int Off = 43024;
            public const int Update = 43025;
        }
    }
}
