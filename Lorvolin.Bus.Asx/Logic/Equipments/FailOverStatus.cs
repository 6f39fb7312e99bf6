/*
 * Names the failover states a unit can report, starting from NoOperation as 0.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// フェールオーバー状態
    /// </summary>
    public enum FailOverStatus
    {
        NoOperation = 0,
        /// <summary>
        /// Members after NoOperation take implicit values counting up by one, so inserting a member
        /// renumbers every later one.
        /// </summary>
        Off,
        Standby,
        StandbyCoherent,
        Active,
        Alt,
        AltSpareRec,
        Critical,
        DegradationExtend,
        Disabled,
        EmbeddedUnit,
        EmbeddedWorking,
        ExtendRestoreWaiting,
        PairUnitNonWorking,
        PairUnitWorkingConfirmed,
        Stop,
        UR200,
        V210_200
    }
}
