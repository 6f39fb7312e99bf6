namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// マップのカメラアイコンをアラーム表示にする（MapContent.SetAlarm）
    /// </summary>
    /// <param name="cameraId">カメラID</param>
    /// <param name="map">マップ連動するアラームか</param>
    /// <param name="autoMapChange">アラームのマップへ自動で切り替えるか</param>
    public delegate void SetAlarmMapCameraIconDelegate(int cameraId, bool map, bool autoMapChange);
}
