/*
 * Tab that hosts an add-on's content: the constructor routes every callback slot of the base tab
 * to the embedded content control, then starts and initializes the live IP in plugin mode for the
 * given tab id. The callbacks only reach the content after the constructor has finished, because
 * the slots are set there. The icon in the tab header can be replaced later from path markup text.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

    /// <summary>
    /// AnyAddOnTabItem.xaml の相互作用ロジック
    /// </summary>
    public partial class AnyAddOnTabItem : AsmTabItem
    {
        //-------------------------------------------
        // 設定値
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
            SettingsType.RebootChild,
            SettingsType.TerminateChild
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AnyAddOnTabItem(bool isWindowable, int tabId = -1) : base(SETTINGS_LIST, isWindowable)
        {
            // The content control used below is created from the XAML markup by this call, so it
            // has to run before any delegate is wired to it.
            this.InitializeComponent();

            //-------------------------
            // デリゲート型設定
            //-------------------------
			// アドオンからのデリゲート型設定
			TabDragStarted =new DelegateDragStarted(this.AnyAddOnTabItemContent.ItemTabDragStarted);
			TabDragCompleted =new DelegateDragCompleted(this.AnyAddOnTabItemContent.ItemTabDragCompleted);
			ParentMoving = new DelegateParentMoving(this.AnyAddOnTabItemContent.ItemParentMoving);
			ParentSizing =new DelegateParentSizing(this.AnyAddOnTabItemContent.ItemParentSizing);
			ParentScaling = new DelegateParentScaling(this.AnyAddOnTabItemContent.ItemParentScaling);
			ParentClosing = new DelegateParentClosing(this.AnyAddOnTabItemContent.ItemParentClosing);
			TabClosing = new DelegateTabClosing(this.AnyAddOnTabItemContent.ItemTabClosing);
			SettingsChanged = new DelegateSettingsChanged(this.AnyAddOnTabItemContent.ItemSettingsChanged);
			// One handler serves both selection and deselection, so it has to work out the new
			// state itself.
			Selected += this.AnyAddOnTabItemContent.ItemTabSelectedChange;
			Unselected += this.AnyAddOnTabItemContent.ItemTabSelectedChange;

			//-------------------------
			// 設定値変更(リアルタイムIP)
			//-------------------------
			// リアルタイムIP起動
			this.AnyAddOnTabItemContent.CreateLiveIPAny(OperationContent.TabNameType.PLUGIN, false, 0, tabId);

            // リアルタイムIP初期化
            this.AnyAddOnTabItemContent.LiveTabInitialize(false);
        }

        /// <summary>
        /// SetIconPathData
        /// </summary>
        public void SetIconPathData(string IconPathData)
        {
            // Any exception from parsing is swallowed, so markup that cannot be parsed leaves the
            // icon's previous geometry unchanged.
            try
            {
                this.IconPath.Data = Geometry.Parse(IconPathData);
            }
            catch { }
        }

    }
}
