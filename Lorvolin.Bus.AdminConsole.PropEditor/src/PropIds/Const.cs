/*
 * Thirteen int constants whose values equal the number in their names, running without gaps from
 * 27 to 39.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Const: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// The _S_ run (27–31) and the _E_ run (32–36) use the same suffix order Y, MO, D, H, M, so
        /// a suffix sits at the same offset within both runs.
        /// </summary>
        public const int PROP_ITEMNO27_SUMIE_S_Y = 27;
        public const int PROP_ITEMNO28_SUMIE_S_MO = 28;
        public const int PROP_ITEMNO29_SUMIE_S_D = 29;
        public const int PROP_ITEMNO30_SUMIE_S_H = 30;
        public const int PROP_ITEMNO31_SUMIE_S_M = 31;
        public const int PROP_ITEMNO32_SUMIE_E_Y = 32;
        public const int PROP_ITEMNO33_SUMIE_E_MO = 33;
        public const int PROP_ITEMNO34_SUMIE_E_D = 34;
        public const int PROP_ITEMNO35_SUMIE_E_H = 35;
        public const int PROP_ITEMNO36_SUMIE_E_M = 36;
        public const int PROP_ITEMNO37_SUMIE_START = 37;
        public const int PROP_ITEMNO38_SUMIE_END = 38;
        public const int PROP_ITEMNO39_SUMIE = 39;
    }
}
