/*
 * Supplies the map control-panel menu icons. Both properties return one shared blank 1x1 Bgra32
 * bitmap, built once when the type initializes, with stride 4 for one four-byte pixel.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties
{
    public partial class SettingResource
    {
        /// <summary>空白のアイコン（アイコン画像はリポジトリにない）</summary>
        private static readonly ImageSource BLANK_ICON = BitmapSource.Create(1, 1, 96, 96, PixelFormats.Bgra32, null, new byte[4], 4);

        /// <summary>マップのコントロールパネル表示メニューのアイコン</summary>
        public static ImageSource MONITOR_ICON_MAP_32PX_CTRL
        {
            // Returns the same instance as the selected icon, so the two states look identical.
            get { return BLANK_ICON; }
        }

        /// <summary>マップのコントロールパネル表示メニューのアイコン（選択中）</summary>
        public static ImageSource MONITOR_ICON_MAP_32PX_CTRL_SEL
        {
            get { return BLANK_ICON; }
        }
    }
}
