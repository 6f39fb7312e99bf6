using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties
{
    /// <summary>
    /// 設定画面の色（コンテキストメニュー）
    /// </summary>
    public static class SettingColorResource
    {
        /// <summary>コンテキストメニューの背景</summary>
        public static Brush CONTEXTMENU_TOPLEVEL_BG { get; } = Brushes.White;

        /// <summary>コンテキストメニューの枠</summary>
        public static Brush CONTEXTMENU_TOPLEVEL_BORDER { get; } = Brushes.Gray;
    }
}
