/*
 * Keeps the map tab's operation panel in step with a switch on the map view settings menu. Init
 * must be called once after construction to attach the handler. After that, each check change
 * compares the switch with the visibility stored in RegistryAssistant. Only when the two differ
 * does it pass the switch state to the map tab content.
 */
using System;
using System.Windows;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public class MapMenuControl
    {
        #region Member

        MasterWindow _masterWindow;
        MenuFlyoutWindow _menuFlyout;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="masterWindow">メインウィンドウ</param>
        /// <param name="menuFlyout">メニューフライアウト</param>
        public MapMenuControl(MasterWindow masterWindow, MenuFlyoutWindow menuFlyout)
        {
            this._masterWindow = masterWindow;
            this._menuFlyout = menuFlyout;
        }

        #endregion

        #region Method

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            //メニュー
            this._menuFlyout.MapViewSettingFlyout.MenuPanel.CheckChanged += new RoutedEventHandler(MenuPanel_CheckChanged);
        }

        /// <summary>
        /// メニューのチェックが切り替わった
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MenuPanel_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The handler reads IsChecked from the cast result directly, so it relies on the
            // sender being a SwitchButton.
            var switchButton = sender as SwitchButton;

            // When the switch already matches the stored visibility nothing is called, so an
            // echoed check change does no work.
            if (switchButton.IsChecked == RegistryAssistant.Instance.MapData.MapFormOperationPanelVisible)
            {
                //処理なし
            }
            else
            {
                //操作パネル表示状態を切り替える
                try
                {
                    // Any exception from this call is caught and discarded without logging, so a
                    // failure here does not escape the handler.
                    _masterWindow.MapTabItem.MapTabItemContent.MapCtrlPanelCloseFlag(switchButton.IsChecked);
                }
                catch (Exception)
                { }
            }
        }

        #endregion
    }
}
