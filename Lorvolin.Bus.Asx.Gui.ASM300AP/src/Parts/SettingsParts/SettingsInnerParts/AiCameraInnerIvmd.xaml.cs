using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AiCameraInnerIvmd.xaml の相互作用ロジック
    /// AIカメラ設定の IVMD タブ
    /// </summary>
    public partial class AiCameraInnerIvmd : Grid
    {
        public AiCameraInnerIvmd()
        {
            InitializeComponent();
        }
    }
}
