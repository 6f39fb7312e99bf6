namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// タブの番号（OperationContent.TabId の値: 0 操作タブ、1～4 ライブタブ）
    /// </summary>
    public enum TabID : short
    {
        live = 1,
    }
}
