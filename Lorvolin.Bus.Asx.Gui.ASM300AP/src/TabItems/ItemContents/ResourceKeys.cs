namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 画面テーマの色リソースのキー(テーマのResourceDictionaryが同じキーでブラシを持つ)
    /// </summary>
    public static class ResourceKeys
    {
        /// <summary>背景色(単色0)</summary>
        public static readonly string ASM_BACKGROUND_COLOR_SOLIDCOLOR_0 = "ASM_BACKGROUND_COLOR_SOLIDCOLOR_0";

        /// <summary>メニュー色(単色0)</summary>
        public static readonly string ASM_MENU_COLOR_SOLIDCOLOR_0 = "ASM_MENU_COLOR_SOLIDCOLOR_0";

        /// <summary>メニュー色(グラデーション4)</summary>
        public static readonly string ASM_MENU_COLOR_LINEARGRADIENTBRUSH_4 = "ASM_MENU_COLOR_LINEARGRADIENTBRUSH_4";

        /// <summary>文字色(単色0)</summary>
        public static readonly string ASM_TEXT_COLOR_SOLIDCOLOR_0 = "ASM_TEXT_COLOR_SOLIDCOLOR_0";

        /// <summary>ツリー表示色(単色0)</summary>
        public static readonly string ASM_TREEVIEW_COLOR_SOLIDCOLOR_0 = "ASM_TREEVIEW_COLOR_SOLIDCOLOR_0";
    }
}
