namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 運用画面のタブ番号（TabId: 0 は監視タブ、1 からライブタブ）
    /// </summary>
    public enum TabID : short
    {
        live = 1,
    }
}
