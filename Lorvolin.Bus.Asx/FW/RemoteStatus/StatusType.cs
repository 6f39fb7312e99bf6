/*
 * Progress steps for remote status notifications. Each member's value is its percentage, and 100
 * marks the end of database loading.
 */
namespace Lorvolin.Bus.Asx.FW.RemoteStatus
{
    /// <summary>
    /// リモート状態通知の進捗（値は進捗率）
    /// </summary>
    public enum StatusType
    {
        STATUS_0 = 0,
        STATUS_10 = 10,
        STATUS_20 = 20,
        STATUS_30 = 30,
        STATUS_40 = 40,
        STATUS_50 = 50,
        STATUS_60 = 60,
        STATUS_70 = 70,
        STATUS_75 = 75,
        STATUS_80 = 80,
        STATUS_90 = 90,
        /// <summary>ロードデータベース終了</summary>
        STATUS_LOADDBFINISH = 100,
    }
}
