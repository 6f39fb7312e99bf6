/*
 * Code-behind for a settings tab item; the constructor only loads the markup, and the class adds
 * no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// FaceDialogInnerTabItemPart.xaml の相互作用ロジック
    /// </summary>
    public partial class FaceDialogInnerTabItemPart : TabItem
    {
        public FaceDialogInnerTabItemPart()
        {
            InitializeComponent();
        }
    }
}
