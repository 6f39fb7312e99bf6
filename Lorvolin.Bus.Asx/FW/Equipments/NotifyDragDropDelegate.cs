namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// ドラッグドロップ通知
    /// </summary>
    /// <param name="sender">通知元</param>
    public delegate void NotifyDragDropDelegate(object sender);
}
