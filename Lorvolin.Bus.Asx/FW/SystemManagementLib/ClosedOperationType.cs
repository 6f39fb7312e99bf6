/*
 * Names the operation to take when the application closes; Nothing is 0 and the others follow from
 * 1 in declaration order.
 */
namespace Lorvolin.Bus.Asx.FW.SystemManagementLib
{
    /// <summary>
    /// アプリケーション終了時の操作
    /// </summary>
    public enum ClosedOperationType
    {
        Nothing = 0,
        AppClose, ApplicationShutdown, ClosedException, ClosedNormal, ReSpring, Restart, Shutdown,
        SystemRestart, SystemShutdown, WarningConditionNone,
    }
}
