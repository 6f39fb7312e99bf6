namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 再生継続のモード（定数定義 PlayContinueMode の値。製品の値ではない）
    /// </summary>
    public enum PlayContinueMode
    {
        Mode2 = 2,
    }
}
