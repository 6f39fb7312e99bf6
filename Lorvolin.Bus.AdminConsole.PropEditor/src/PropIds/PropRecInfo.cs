/*
 * Thirteen IDs under the nested PropKind class, 44001 to 44013, in alphabetical name order; the
 * file holds no logic.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// PropRecInfo: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class PropRecInfo
    {
        public static class PropKind
        {
            /// <summary>
            /// Pre and post variants of one kind are separate IDs, such as EventPreTime 44006 and
            /// EventPostTime 44004, so no arithmetic links a pair.
            /// </summary>
            public const int CamCompress = 44001;
            public const int CamModel = 44002;
            public const int EventPostRate = 44003;
            public const int EventPostTime = 44004;
            public const int EventPreRate = 44005;
            public const int EventPreTime = 44006;
            public const int LiveRate = 44007;
            public const int ManualRate = 44008;
            public const int Mic = 44009;
            public const int ProgramAudio = 44010;
            public const int ScheduleRate = 44011;
            public const int SdMemRate = 44012;
            public const int SdMemRateH264 = 44013;
        }
    }
}
