/*
 * Holds one process-wide flag, GetAlarmLog, which is false until something sets it.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    public static class ProhibitClass
    {
        public static bool GetAlarmLog { get; set; }
    }
}
