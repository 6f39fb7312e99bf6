namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ラインナップ（ConstantManager.Lineup と比べる値。WJ_NX は製品の値ではない。README）
    /// </summary>
    public static class LU
    {
        /// <summary>WJ-NX ラインナップ</summary>
        public const ConstantManager.LineupValue WJ_NX = ConstantManager.LineupValue.WJ_NX;
    }
}
