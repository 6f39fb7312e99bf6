/*
 * Code-behind for a XAML-defined view that tells a named inner element to refresh its information
 * whenever a tab item is selected.
 */
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// FaceMatchingPart.xaml の相互作用ロジック
    /// </summary>
    public partial class FaceMatchingPart
    {
        public FaceMatchingPart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 本人照合設定タブが選択され時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabItem_Selected(object sender, RoutedEventArgs e)
        {
            // Refreshing on each selection keeps that element's shown information current every
            // time the tab is reopened.
            FaceInnerBehaviorSetting.UpdateInformation();
        }
    }
}
