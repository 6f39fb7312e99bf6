/*
 * Thirteen flat constants, 27001 to 27013, assigned in alphabetical order of their names, with no
 * nested grouping and no logic.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// KndPropID: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class KndPropID
    {
        /// <summary>
        /// The numbers follow name order only, so their size says nothing about precedence between
        /// entries; compare these IDs for equality, not order.
        /// </summary>
        public const int ReceiveCamSetComp12xH264L1 = 27001;
        public const int ReceiveCamSetCompH264L1 = 27002;
        public const int ReceiveCamSetCompH264L2 = 27003;
        public const int ReceiveCamSetCompH264Semi = 27004;
        public const int ReceiveCamSetCompH2652MS = 27005;
        public const int ReceiveCamSetCompName = 27006;
        public const int ReceiveCamSetEmeAudio = 27007;
        public const int ReceiveCamSetEmeRecRate = 27008;
        public const int ReceiveCamSetEmeSdMemory = 27009;
        public const int ReceiveCamSetModelEmpty = 27010;
        public const int ReceiveCamSetModelNV200 = 27011;
        public const int ReceiveCamSetModelName = 27012;
        public const int ReceiveCamSetNormSdMemory2 = 27013;
    }
}
