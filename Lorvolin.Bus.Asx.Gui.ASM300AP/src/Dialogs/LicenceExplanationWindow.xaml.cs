/*
 * Window that shows the licence registration caption and message and can only close with a false
 * result.
 */
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 起動時のライセンス確認(App.CheckMainLicence)から表示する: ライセンス登録の説明。登録は設定画面のライセンス登録で行うため、ここでは起動を続けない(常に false で閉じる)。
    /// </summary>
    public partial class LicenceExplanationWindow : Window
    {
        public LicenceExplanationWindow()
        {
            InitializeComponent();
            // The caption and message are the same resources LicencePromotionWindow uses; only the
            // buttons differ.
            Title = MainAPResource.COM_MSG_CAPTION_REGISTKEY_ENTRY;
            MessageText.Text = MainAPResource.AF_ETC_LICENCEREGIST_MESSAGE;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
