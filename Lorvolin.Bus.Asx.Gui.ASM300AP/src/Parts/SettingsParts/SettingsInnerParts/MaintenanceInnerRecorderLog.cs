/*
 * Builds the date formatter from the date format and time format values stored in the registry
 * settings.
 */
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 録画機ログ（保守）
    /// </summary>
    public partial class MaintenanceInnerRecorderLog
    {
        /// <summary>
        /// 日時フォーマット（設定の日付・時刻フォーマット）
        /// </summary>
        /// <returns>日時フォーマット</returns>
        public static AsDateFormatter GetAsDateFormatter()
        {
            // 日付フォーマットの取得
            AsDateFormat dateFormat = (AsDateFormat)RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DateFormatSetting");

            // 時刻フォーマットの取得（0 以外は 12時制）
            int timeFormat = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "TimeFormatSetting");
            // Example: a time format value of 1 gives a formatter with the 12-hour flag set to
            // true, while 0 gives false; the date format value is passed through as its
            // AsDateFormat member.
            return new AsDateFormatter(dateFormat, timeFormat != 0);
        }
    }
}
