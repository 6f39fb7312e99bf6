/*
 * Camera SD download states: NG is 0, then OK, Start and Running, up to NoData at 4.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラ(SD)ダウンロード状態
    /// </summary>
    public enum CameraDownloadStatus
    {
        NG = 0,
        OK = 1,
        Start = 2,
        Running = 3,
        NoData = 4
    }
}
