namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ラインナップ（ConstantManager.Lineup と比べる値）
    /// </summary>
    public static class LINEUP
    {
        public const ConstantManager.LineupValue ASM300 = ConstantManager.LineupValue.ASM300;
    }
}
