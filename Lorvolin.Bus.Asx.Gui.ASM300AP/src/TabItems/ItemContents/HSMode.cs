namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 定数定義 HSMode の値（App も 1 と比べる）
    /// </summary>
    public enum HSMode
    {
        MODE_HS = 1,
    }
}
