/*
 * Holds only constants: twelve IDs under the nested RecId class, numbered 22001 to 22012 in
 * alphabetical name order.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Cm: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class Cm
    {
        public static class RecId
        {
            /// <summary>
            /// Being const, each value is copied into calling code at compile time, so a change
            /// here reaches other assemblies only after they are rebuilt.
            /// </summary>
            public const int RID_CAM_NAME = 22001;
            public const int RID_PROGRAM_EVENT_REC_POST_TIME = 22002;
            public const int RID_PROGRAM_EVENT_REC_PRE_TIME = 22003;
            public const int RID_PROGRAM_EVENT_REC_QUALITY = 22004;
            public const int RID_PROGRAM_EVENT_REC_RATE = 22005;
            public const int RID_PROGRAM_NAME = 22006;
            public const int RID_PROGRAM_REC_QUALITY = 22007;
            public const int RID_PROGRAM_REC_RATE = 22008;
            public const int RID_PROGRAM_RESOLUTION_PRESET = 22009;
            public const int RID_PROGRAM_SCHEDULE_REC_QUALITY = 22010;
            public const int RID_PROGRAM_SCHEDULE_REC_RATE = 22011;
            public const int RID_PROGRAM_WEEK = 22012;
        }
    }
}
