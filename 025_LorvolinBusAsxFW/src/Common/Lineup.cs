namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ラインナップ（ConstantManager.Lineup と比べる値）
    /// </summary>
    public static class Lineup
    {
        public const ConstantManager.LineupValue ARK = ConstantManager.LineupValue.ARK;
    }
}
