/*
 * Operation monitor tab. It can always be dragged out, because the constructor passes true to the
 * base class. It routes every callback of the base tab to its content control. Then it creates the
 * live IP, sets the tree and waits for the live IP, all with tab id 0. After that it starts the
 * content's status and log timers. Last, it changes the header caption for one lineup value.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems
{
    using Lorvolin.Bus.Asx.FW.Common;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

    /// <summary>
    /// OperationTabItem.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationTabItem : AsmTabItem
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
            SettingsType.Folder,
            SettingsType.User,
            SettingsType.RebootChild,
            SettingsType.Controller,
            SettingsType.Pos,
            SettingsType.TerminateChild,
            SettingsType.Decoder,
            SettingsType.FaceSearch,
            SettingsType.IndividualGroup
        };

        private const int TAB_GRPID = 0;
        private const string TAB_NAME = "操作モニター";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OperationTabItem() : base(SETTINGS_LIST, true)
        {
            // This call creates the operation content and the header text block used below, so it
            // must come first.
            this.InitializeComponent();

            //-------------------------
            // デリゲート型設定
            //-------------------------
            this.TabDragStarted = this.OperationTabItemContent.ItemTabDragStarted;
            this.TabDragCompleted = this.OperationTabItemContent.ItemTabDragCompleted;
            this.ParentMoving = this.OperationTabItemContent.ItemParentMoving;
            this.ParentSizing = this.OperationTabItemContent.ItemParentSizing;
            this.ParentScaling = this.OperationTabItemContent.ItemParentScaling;
            this.ParentClosing = this.OperationTabItemContent.ItemParentClosing;
            this.TabClosing = this.OperationTabItemContent.ItemTabClosing;
            this.SettingsChanged = this.OperationTabItemContent.ItemSettingsChanged;
            this.Selected += this.OperationTabItemContent.ItemTabSelectedChange;
            this.Unselected += this.OperationTabItemContent.ItemTabSelectedChange;

            //-------------------------
            // 設定値変更(リアルタイムIP)
            //-------------------------
            // リアルタイムIP起動
            this.OperationTabItemContent.CreateLiveIP(OperationContent.TabNameType.OPE, false, 0);
            // Unlike the live tab, this tab always uses the fixed tab id 0 rather than a
            // caller-supplied one.
            this.OperationTabItemContent.SetTree(OperationContent.TabNameType.OPE, false, 0);
            this.OperationTabItemContent.WaitLiveIP(OperationContent.TabNameType.OPE, false, 0);

            //-------------------------
            // タイマー開始
            //-------------------------
            this.OperationTabItemContent.StatusTimer.Start();
            // The timers start only after the live IP wait has returned.
            this.OperationTabItemContent.LogTimer.Start();

            // The lineup is read once at construction; a later change does not update the header.
            int lineup = (int)ConstantManager.Lineup;
            if(lineup == 290)
            {
                // Any other lineup value keeps the caption set in the markup.
                TabHeaderText.Text = Properties.Resources.TAB_LIVE_0001;
            }
           
        }
    }
}
