/*
 * Map camera icon states, numbered 0 normal, 1 alarm and 2 error.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 地図のカメラアイコンの状態（値は製品の値ではない）
    /// </summary>
    public enum IconState
    {
        ICON_MODE_NORMAL = 0,
        ICON_MODE_ALARM = 1,
        ICON_MODE_ERROR = 2,
    }
}
