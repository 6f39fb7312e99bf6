/*
 * Shows a plugin's always-displayed alarm in the alarm notification popup without adding it to the
 * alarm log.
 */
using ASM300PluginSDK;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public partial class AlarmEventControl
    {
        /// <summary>
        /// プラグインの常時表示アラームをアラーム発生通知ポップアップに出す（アラームログには書かない）
        /// </summary>
        /// <param name="alarmData">ポップアップ対象のアラーム情報</param>
        public void PluginEventPopup(AlarmDataModel alarmData)
        {
            // The device text is built only when a camera is set, as the equipment name and camera
            // name joined by a space; CameraId 0 leaves it empty.
            string device = (alarmData.CameraId != 0)
                ? DisplayControl.GetEquipmentName(alarmData.EquipmentId) + " " + DisplayControl.GetCameraName(alarmData.CameraId)
                : string.Empty;
            // The last argument turns the sound on for every SoundType except None.
            ShowAlarmDialog(alarmData.Title, device, string.Empty, alarmData.SourceName, alarmData.SoundType != PopupSoundType.None);
        }
    }
}
