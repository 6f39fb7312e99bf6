namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 自動追尾の倍率(0 はOff。FW換算の1倍・2倍モード)
        /// </summary>
        public enum AutoTracking
        {
            /// <summary>
            /// The values are explicit, so reordering or adding members cannot shift them.
            /// </summary>
            Off = 0,
            AutotrackingNormal = 1,
            Autotracking2times = 2,
        }
    }
}
