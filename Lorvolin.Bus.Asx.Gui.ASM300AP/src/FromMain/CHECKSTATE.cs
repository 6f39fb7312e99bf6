/*
 * UNCHECK and CHECK are stored as these ints in DOWNLOADCAMERA.CheckState.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ダウンロード対象の選択状態
    /// </summary>
    public enum CHECKSTATE
    {
        UNCHECK = 0,
        CHECK = 1,
    }
}
