/*
 * Page moves over the log list, with implicit values from START at 0 to BOTTOM at 4.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SDメモリカード録画ログ一覧のページ操作
    /// </summary>
    public enum SD_PAGE_CONTROL
    {
        START,
        TOP,
        PAGE_BACK,
        PAGE_NEXT,
        BOTTOM,
    }
}
