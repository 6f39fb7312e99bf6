/*
 * Search tab whose constructor only points every callback slot of the base tab at the embedded
 * search content. Whether it can be dragged out is up to the caller. No live IP is started here;
 * its settings list also includes the folder and map types.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems
{
    using System.Collections.Generic;

    /// <summary>
    /// SearchTabItem.xaml の相互作用ロジック
    /// </summary>
    public partial class SearchTabItem : AsmTabItem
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
            SettingsType.Device,
            SettingsType.Group,
            SettingsType.Sequence,
            SettingsType.User,
            SettingsType.Folder,
            SettingsType.Map,
            SettingsType.IndividualGroup
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchTabItem(bool isWindowable) : base(SETTINGS_LIST, isWindowable)
        {
            // The search content is created from the markup by this call, so the delegate wiring
            // must come after it.
            this.InitializeComponent();

            //-------------------------
            // デリゲート型設定
            //-------------------------
            this.TabDragStarted = this.SearchContent.ItemTabDragStarted;
            this.TabDragCompleted = this.SearchContent.ItemTabDragCompleted;
            this.ParentMoving = this.SearchContent.ItemParentMoving;
            this.ParentSizing = this.SearchContent.ItemParentSizing;
            this.ParentScaling = this.SearchContent.ItemParentScaling;
            this.ParentClosing = this.SearchContent.ItemParentClosing;
            this.TabClosing = this.SearchContent.ItemTabClosing;
            this.SettingsChanged = this.SearchContent.ItemSettingsChanged;
            this.Selected += this.SearchContent.ItemTabSelectedChange;
            // One handler takes both selection and deselection, and nothing else runs in the
            // constructor after this.
            this.Unselected += this.SearchContent.ItemTabSelectedChange;

        }
    }
}
