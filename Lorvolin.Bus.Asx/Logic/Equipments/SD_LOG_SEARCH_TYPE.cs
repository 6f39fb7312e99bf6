/*
 * The values are implicit: ALL_LOG is 0, ALARM_LOG is 1 and MANUAL_LOG is 2.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SDメモリカード録画ログの検索種別(全ログ/アラームログ/ローカルログ)
    /// </summary>
    public enum SD_LOG_SEARCH_TYPE
    {
        ALL_LOG,
        ALARM_LOG,
        MANUAL_LOG,
    }
}
