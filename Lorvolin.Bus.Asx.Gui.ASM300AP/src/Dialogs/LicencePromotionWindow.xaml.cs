/*
 * Window with the licence registration caption and message that returns true through
 * ContinueButton_Click and false through CloseButton_Click.
 */
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 起動時のライセンス確認(App.CheckMainLicence)から表示する: 仮ライセンス(登録促進キー)で動作中である旨の案内。OK は登録済みの仮ライセンスのまま起動を続ける(true)、閉じると登録説明へ進む(false)。
    /// </summary>
    public partial class LicencePromotionWindow : Window
    {
        public LicencePromotionWindow()
        {
            InitializeComponent();
            Title = MainAPResource.COM_MSG_CAPTION_REGISTKEY_ENTRY;
            MessageText.Text = MainAPResource.AF_ETC_LICENCEREGIST_MESSAGE;
        }

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and returns this value
            // to the caller.
            DialogResult = true;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
