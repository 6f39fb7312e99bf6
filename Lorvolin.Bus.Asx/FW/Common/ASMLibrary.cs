namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ASM 共通定義(他の版の呼び名)
    /// </summary>
    public static class ASMLibrary
    {
        /// <summary>
        /// ラインナップ（ConstantManager.Lineup と比べる値）
        /// </summary>
        public static class AsmLineup
        {
            public const ConstantManager.LineupValue ASM400 = ConstantManager.LineupValue.ASM400;
        }
    }
}
