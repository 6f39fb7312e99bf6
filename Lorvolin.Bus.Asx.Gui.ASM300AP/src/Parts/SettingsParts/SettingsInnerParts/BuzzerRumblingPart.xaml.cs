/*
 * Code-behind that only loads this panel's XAML layout; the class defines no event handlers or
 * state of its own.
 */
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// BuzzerRumblingPart.xaml の相互作用ロジック
    /// ブザー鳴動のサウンドファイル選択とテスト(処理は連動登録画面が持つ)
    /// </summary>
    public partial class BuzzerRumblingPart : Grid
    {
        public BuzzerRumblingPart()
        {
            InitializeComponent();
        }
    }
}
