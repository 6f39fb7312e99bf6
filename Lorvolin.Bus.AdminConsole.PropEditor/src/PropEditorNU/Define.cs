namespace Lorvolin.Bus.AdminConsole.PropEditorNU
{
    /// <summary>
    /// NU 系エディタの定義
    /// </summary>
    public static class Define
    {
        /// <summary>起動元の種類</summary>
        public enum ActionMode
        {
            /// <summary>
            /// Members take the default values 0 to 3 in this order.
            /// </summary>
            Offline,    ///< オフライン（PSS設定ツール）
            PSICT,      ///< PSI記録カメラ設定
            ASM,        ///< ASM
            Debug,      ///< デバッグ
        }
    }
}
