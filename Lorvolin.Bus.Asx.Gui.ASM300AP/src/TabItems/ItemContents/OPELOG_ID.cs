/*
 * Operation-log message IDs for starting and stopping a live sequence; each value is the
 * constant's own name.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 操作ログのメッセージID（LogResource の名前）
    /// </summary>
    public static class OPELOG_ID
    {
        public const string OPE_LOG_LIVE_START_SEQUENCE = "OPE_LOG_LIVE_START_SEQUENCE";
        public const string OPE_LOG_LIVE_STOP_SEQUENCE = "OPE_LOG_LIVE_STOP_SEQUENCE";
    }
}
