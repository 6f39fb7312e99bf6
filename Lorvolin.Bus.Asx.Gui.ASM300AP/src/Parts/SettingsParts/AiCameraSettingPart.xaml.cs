/*
 * Builds the AI camera settings grid and shows the audio files item only when the configured
 * destination is CG_JAPAN; for any other destination that item keeps its XAML visibility.
 */
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    public partial class AICameraSettingPart : Grid
    {
        public AICameraSettingPart()
        {
            this.InitializeComponent();

            // 案件別で表示制御
            if (ConstantManager.Destination == ConstantManager.DestinationType.CG_JAPAN)
            {
                this.audioFilesItem.Visibility = Visibility.Visible;
            }
        }
    }
}
