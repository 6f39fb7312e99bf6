/*
 * Map tab whose constructor only points every callback slot of the base tab at the embedded map
 * content. It reacts to the device, map and user settings types. Unlike the live tabs, it starts
 * no live IP.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Windows.Controls;

    /// <summary>
    /// MapTabItem.xaml の相互作用ロジック
    /// </summary>
    public partial class MapTabItem : AsmTabItem
    {
        //-------------------------------------------
        // 設定値
        //-------------------------------------------
        /// <summary>
        /// コンストラクタが本オブジェクトのデフォルト値
        /// </summary>
        private static readonly List<SettingsType> SETTINGS_LIST = new List<SettingsType>
        {
            SettingsType.Device,
            SettingsType.Map,
            SettingsType.User
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MapTabItem(bool isWindowable) : base(SETTINGS_LIST, isWindowable)
        {
            // The map content is created from the markup by this call, so the wiring below must
            // come after it.
            this.InitializeComponent();

            //-------------------------
            // デリゲート型設定
            //-------------------------
            this.TabDragStarted = this.MapTabItemContent.ItemTabDragStarted;
            this.TabDragCompleted = this.MapTabItemContent.ItemTabDragCompleted;
            this.ParentMoving = this.MapTabItemContent.ItemParentMoving;
            this.ParentSizing = this.MapTabItemContent.ItemParentSizing;
            this.ParentScaling = this.MapTabItemContent.ItemParentScaling;
            this.ParentClosing = this.MapTabItemContent.ItemParentClosing;
            this.TabClosing = this.MapTabItemContent.ItemTabClosing;
            this.SettingsChanged = this.MapTabItemContent.ItemSettingsChanged;
            this.Selected += this.MapTabItemContent.ItemTabSelectedChange;
            // Selection and deselection go to one content handler.
            this.Unselected += this.MapTabItemContent.ItemTabSelectedChange;
        }
    }
}
