/*
 * Maps service-type enum values to the Windows service name used for each. Groups of alias members
 * are folded onto one member whose enum name is the real service name, and any member not listed
 * in the switch is its own service name. It also supplies a start/stop wait time that is the same
 * for every service.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ASMServiceTypeの拡張メソッド
    /// </summary>
    public static class ASMServiceTypeExtensions
    {
        /// <summary>サービスの開始・停止を待つ秒数</summary>
        private const int START_STOP_TIMEOUT_SECONDS = 60;

        /// <summary>
        /// Windowsサービス名を返す（列挙子の名前がサービス名。別名は元のサービス名）
        /// </summary>
        public static string ServiceName(this ASMServiceType type)
        {
            // Stacked case labels share one result. For example, AutoDelete and AutoDeleterName
            // both return the text of AutoDeleter. The target members such as AutoDeleter are not
            // listed, so they reach default and return the same name.
            switch (type)
            {
                case ASMServiceType.AutoDelete:
                case ASMServiceType.AutoDeleterName:
                    return ASMServiceType.AutoDeleter.ToString();
                case ASMServiceType.AlarmReceiver:
                case ASMServiceType.SyteTixName:
                    return ASMServiceType.SyteTix.ToString();
                case ASMServiceType.TimeLine:
                case ASMServiceType.TimeSeriesDataName:
                    return ASMServiceType.ASM300TimeLineService.ToString();
                case ASMServiceType.HTTPReceive:
                case ASMServiceType.ASM300_HttpReceive:
                    return ASMServiceType.ASM300HTTPReceiveService.ToString();
                case ASMServiceType.HDDSMART:
                case ASMServiceType.ASMHDDInfo:
                    return ASMServiceType.ASM300HDDSMARTInfoService.ToString();
                // All four ASDB-related members, both remote-service variants and both
                // ASM300-prefixed ones, resolve to the single ASDB service name.
                case ASMServiceType.ASDBRemoteService:
                case ASMServiceType.ASDBRemoteObjectManager:
                case ASMServiceType.ASM300_ASDB_Service:
                case ASMServiceType.ASM300_ASDB_RemoteObjectService:
                    return ASMServiceType.ASDB.ToString();
                case ASMServiceType.ASMServiceManagerName:
                    return ASMServiceType.ASMServiceManager.ToString();
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// サービスの開始・停止を待つ秒数を返す
        /// </summary>
        public static int GetStartStopTimeOutValue(this string serviceName)
        {
            // The service name is not used, so every service waits the same 60 seconds.
            return START_STOP_TIMEOUT_SECONDS;
        }
    }
}
