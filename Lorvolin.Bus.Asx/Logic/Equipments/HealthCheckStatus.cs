/*
 * Health check states; Ok, Good, NORMAL and NO_ERROR equal OK (1), while Bad and Error equal NG
 * (2).
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ヘルスチェック状態
    /// </summary>
    public enum HealthCheckStatus
    {
        None = 0,
        OK = 1,
        NG = 2,
        Ok = OK,
        Good = OK,
        NORMAL = OK,
        NO_ERROR = OK,
        Bad = NG,
        Error = NG,
        Stop = 3
    }
}
