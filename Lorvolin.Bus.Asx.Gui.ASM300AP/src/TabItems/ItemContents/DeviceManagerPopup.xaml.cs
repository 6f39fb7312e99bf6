/*
 * Window code-behind whose only work is building its XAML-defined content when it is constructed.
 */
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 機器管理のポップアップ（設定画面の機器管理タブから開き、設定方法を選ぶ）
    /// </summary>
    public partial class DeviceManagerPopup : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceManagerPopup()
        {
            // Must stay first in the constructor, since named XAML elements are null until it
            // runs.
            InitializeComponent();
        }
    }
}
