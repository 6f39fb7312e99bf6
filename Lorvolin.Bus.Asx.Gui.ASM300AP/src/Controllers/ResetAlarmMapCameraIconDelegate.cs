namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// マップのカメラアイコンのアラーム表示を戻す（MapContent.ResetAlarm）
    /// </summary>
    /// <param name="cameraId">カメラID</param>
    public delegate void ResetAlarmMapCameraIconDelegate(int cameraId);
}
