/*
 * Settings tab that can never be dragged out, because the constructor always passes false to the
 * base class. Its constructor only points every callback slot of the base tab at the embedded
 * settings content. It reacts to the system, update check, maintenance and controller settings
 * types.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems
{
    using System.Collections.Generic;

    /// <summary>
    /// SettingTabItem.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingTabItem : AsmTabItem
    {
        //-------------------------------------------
        // 初期値
        //-------------------------------------------
        /// <summary>
        /// コンストラクタが本オブジェクトのデフォルト値
        /// </summary>
        private static readonly List<SettingsType> SETTINGS_LIST = new List<SettingsType>
        {
            SettingsType.System,
            SettingsType.SystemUpdateCheck,
            SettingsType.Maintenance,
            SettingsType.Controller
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingTabItem() : base(SETTINGS_LIST, false)
        {
            // The settings content is created from the markup by this call, so the wiring below
            // must follow it.
            this.InitializeComponent();

            //-------------------------
            // デリゲート型設定
            //-------------------------
            this.TabDragStarted = this.SettingContent.ItemTabDragStarted;
            this.TabDragCompleted = this.SettingContent.ItemTabDragCompleted;
            this.ParentMoving = this.SettingContent.ItemParentMoving;
            this.ParentSizing = this.SettingContent.ItemParentSizing;
            this.ParentScaling = this.SettingContent.ItemParentScaling;
            this.ParentClosing = this.SettingContent.ItemParentClosing;
            this.TabClosing = this.SettingContent.ItemTabClosing;
            this.SettingsChanged = this.SettingContent.ItemSettingsChanged;
            this.Selected += this.SettingContent.ItemTabSelectedChange;
            // Selection and deselection share one content handler, so the content is told of each
            // change of tab focus.
            this.Unselected += this.SettingContent.ItemTabSelectedChange;

        }
	}
}
