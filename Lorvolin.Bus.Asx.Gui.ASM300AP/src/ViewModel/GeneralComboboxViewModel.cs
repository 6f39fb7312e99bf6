namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// 設定画面のコンボボックス（Text/Value の表）で共通に使う値
    /// (-1 は「不明」行、0/1 は Off/On 行の Value。DeviceSettingAssistant の表と同じ)
    /// </summary>
    public static class GeneralComboboxViewModel
    {
        /// <summary>未選択（「不明」行）</summary>
        public const int UnSelected = -1;

        /// <summary>Off</summary>
        public const int OffCode = 0;

        /// <summary>On</summary>
        public const int OnCode = 1;
    }
}
