/*
 * Gives the LityeEdition lineup value a second constant name, BusasxLx, for lineup comparisons.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// アプリケーションID（他の版の呼び名: ConstantManager.Lineup と比べる値）
    /// </summary>
    public static class AppId
    {
        public const ConstantManager.LineupValue BusasxLx = ConstantManager.LineupValue.LityeEdition;
    }
}
