namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// グループライブの日時表示モード（DisplayControl.StartGroupLive の mode。NONE は既定の 0）
    /// </summary>
    public static class DATEMD
    {
        public const int NONE = 0;
    }
}
