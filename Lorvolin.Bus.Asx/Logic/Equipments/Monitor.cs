namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像を表示するモニタ(IVideoActiveX.Monitor)
    /// </summary>
    public enum Monitor
    {
        /// <summary>
        /// メインのモニタ(カメラ操作ができる)
        /// </summary>
        LiveMonitor_Camera = 0,
    }
}
