/*
 * Declares the msi.dll calls needed to open an installer database, run a query through a view,
 * fetch records and read their string fields. Every handle is passed as a uint.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    public partial class PluginRegisterInnerInstall
    {
        /// <summary>
        /// msiのデータベースを読むためのP/Invoke宣言（GetMsiInfoが使う）
        /// </summary>
        internal static class NativeMethods
        {
            /// <summary>
            /// A persist mode of 0 opens the database read-only.
            /// </summary>
            [DllImport("msi.dll", CharSet = CharSet.Unicode)]
            internal static extern uint MsiOpenDatabase(string szDatabasePath, uint szPersist, out uint phDatabase);

            [DllImport("msi.dll")]
            internal static extern uint MsiCreateRecord(uint cParams);

            [DllImport("msi.dll", CharSet = CharSet.Unicode)]
            internal static extern uint MsiDatabaseOpenViewW(uint hDatabase, string szQuery, out uint phView);

            [DllImport("msi.dll")]
            internal static extern uint MsiViewExecute(uint hView, uint hRecord);

            [DllImport("msi.dll")]
            internal static extern uint MsiViewFetch(uint hView, out uint hRecord);

            /// <summary>
            /// pcchValueBuf passes in the buffer size in characters and returns the string length.
            /// </summary>
            [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordGetStringW")]
            internal static extern uint MsiRecordGetString(uint hRecord, uint iField, StringBuilder szValueBuf, ref int pcchValueBuf);

            /// <summary>
            /// Releases the database, view and record handles that the calls above return.
            /// </summary>
            [DllImport("msi.dll")]
            internal static extern uint MsiCloseHandle(uint hAny);
        }
    }
}
