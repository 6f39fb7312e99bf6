/*
 * Selects whether failover is off, on or automatic, as 0, 1 and 2.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// フェールオーバーモード
    /// </summary>
    public enum FailOverMode
    {
        Off = 0,
        On = 1,
        Auto = 2
    }
}
