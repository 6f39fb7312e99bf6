/*
 * Enums that select the caller kind and the NX recorder model and version; the file holds no
 * logic.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditorNX
{
    /// <summary>
    /// NX 系エディタの定義
    /// </summary>
    public static class Define
    {
        /// <summary>起動元の種類</summary>
        public enum ActionMode
        {
            Offline,    ///< オフライン（PSS設定ツール）
            PSICT,      ///< PSI記録カメラ設定
            ASM,        ///< ASM
            Debug,      ///< デバッグ
        }

        /// <summary>NX 系レコーダーの機種</summary>
        public enum NvRecType
        {
            /// <summary>
            /// Implicit values run from 0 to 3 in declared order.
            /// </summary>
            NX100,
            NX200,
            NX300,
            NX400,
        }

        /// <summary>NX 系レコーダーのバージョン（値の大小で機能の有無を判定する）</summary>
        public enum NvRecVersion
        {
            /// <summary>
            /// An NvRecVersion property that was never set reads as 0, which is below both named
            /// versions.
            /// </summary>
            Nx4V400 = 4,
            Nx4V450 = 5,
        }
    }
}
