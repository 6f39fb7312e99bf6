/*
 * Holds only constants and no logic: sixteen IDs under RecProperty, numbered 20001 to 20016 in
 * alphabetical order of their names.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// AcPropRec: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class AcPropRec
    {
        public static class RecProperty
        {
            /// <summary>
            /// These are const, so code in other assemblies has the number compiled in and only
            /// picks up a renumbering after it is rebuilt.
            /// </summary>
            public const int AdmCamPart = 20001;
            public const int AdmIsEmpty = 20002;
            public const int AdmLevel = 20003;
            public const int AdmPassword = 20004;
            public const int AdmPriority = 20005;
            public const int AdmStartMonitor = 20006;
            public const int AdmUserName = 20007;
            public const int SetUserPassword = 20008;
            public const int SetUserUsername = 20009;
            public const int SetUsrIsEmpty = 20010;
            public const int UsrCamPart = 20011;
            public const int UsrCamTbl = 20012;
            public const int UsrEnable = 20013;
            public const int UsrLevel = 20014;
            public const int UsrPriority = 20015;
            public const int UsrStartMonitor = 20016;
        }
    }
}
