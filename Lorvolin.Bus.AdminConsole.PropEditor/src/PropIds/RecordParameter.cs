/*
 * Ten values in two nested classes: COM_OPT holds 48001 and 48002, and VAL_TYPE continues from
 * 48003 to 48010.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// RecordParameter: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class RecordParameter
    {
        public static class COM_OPT
        {
            public const int CONTINUE = 48001;
            public const int STOP = 48002;
        }

        /// <summary>
        /// Because numbering continues across the two classes, a COM_OPT value never equals a
        /// VAL_TYPE value; within each class the order follows the names.
        /// </summary>
        public static class VAL_TYPE
        {
            public const int COMPLT_COPY_DISK = 48003;
            public const int COMPLT_EVENT_DISK = 48004;
            public const int DISC_ALL_DELECT = 48005;
            public const int DISC_REMAINDER_COPY = 48006;
            public const int DISC_REMAINDER_EVENT = 48007;
            public const int DISC_REMAINDER_NORMAL = 48008;
            public const int EVENT_NORMAL_REC = 48009;
            public const int HD_HOURMETER_WARMING = 48010;
        }
    }
}
