/*
 * Connects each switch on the operation view settings flyout to the matching display method and
 * passes on the switch's checked state. The constructor keeps the main window and menu flyout.
 * Init runs on each start or restart of the operation screen; it stores the current controls and
 * re-attaches every handler. Most switches go to DisplayControl, while the MOR frame switch goes
 * to MORControl. The face-frame switch has its own Disable and Enable pair, so code can set that
 * switch without its handler firing.
 */
using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Flyouts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// オペレーション表示設定メニューのスイッチを運用画面の各制御へつなぐ
    /// </summary>
    public class SystemMenuControl
    {
        #region Member

        /// <summary>
        /// Set by the constructor and kept for the life of the instance.
        /// </summary>
        private MasterWindow _masterWindow;
        private MenuFlyoutWindow _menuFlyout;

        /// <summary>
        /// Replaced on each Init; until the first Init they are null, and the null-conditional
        /// calls in the handlers then do nothing.
        /// </summary>
        private LiveIpProcessAssistant _liveIPAssist;
        private OperationContent _owner;
        private DisplayControl _displayControl;
        private CameraControl _cameraControl;
        private HddControl _hddControl;
        private SdControl _sdControl;
        private MORControl _morControl;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="masterWindow">メインウィンドウ</param>
        /// <param name="menuFlyout">メニューフライアウト</param>
        public SystemMenuControl(MasterWindow masterWindow, MenuFlyoutWindow menuFlyout)
        {
            _masterWindow = masterWindow;
            _menuFlyout = menuFlyout;
        }

        #endregion

        #region Method

        /// <summary>
        /// 初期化（運用画面の起動・再起動のたびに呼ばれる）
        /// </summary>
        public void Init(LiveIpProcessAssistant liveIPAssist, bool reboot, OperationContent owner, DisplayControl displayControl,
            CameraControl cameraControl, HddControl hddControl, SdControl sdControl, MORControl morControl)
        {
            APLog.Print("SystemMenuControl", APLog.LogLevel.Debug, "Init() reboot=" + reboot);

            _liveIPAssist = liveIPAssist;
            _owner = owner;
            _displayControl = displayControl;
            _cameraControl = cameraControl;
            _hddControl = hddControl;
            _sdControl = sdControl;
            _morControl = morControl;

            // All switches live on the one settings flyout held by the menu flyout. On every Init
            // the handlers attach to the same switch objects, while the controls those handlers
            // call are the fields just replaced.
            OperationViewSettingFlyoutWindow flyout = _menuFlyout.OpeViewSettingFlyout;

            // 再初期化で二重に登録しないよう、一度外してから登録する
            flyout.MenuPanel.CheckChanged -= MenuPanel_CheckChanged;
            flyout.MenuPanel.CheckChanged += MenuPanel_CheckChanged;
            flyout.OperationPanel.CheckChanged -= OperationPanel_CheckChanged;
            flyout.OperationPanel.CheckChanged += OperationPanel_CheckChanged;
            flyout.CameraTimeDate.CheckChanged -= CameraTimeDate_CheckChanged;
            flyout.CameraTimeDate.CheckChanged += CameraTimeDate_CheckChanged;
            flyout.SoundCollectionPosition.CheckChanged -= SoundCollectionPosition_CheckChanged;
            flyout.SoundCollectionPosition.CheckChanged += SoundCollectionPosition_CheckChanged;
            flyout.DisplayCroppingFrame.CheckChanged -= DisplayCroppingFrame_CheckChanged;
            flyout.DisplayCroppingFrame.CheckChanged += DisplayCroppingFrame_CheckChanged;
            flyout.DisplayMorFrame.CheckChanged -= DisplayMorFrame_CheckChanged;
            flyout.DisplayMorFrame.CheckChanged += DisplayMorFrame_CheckChanged;
            flyout.DisplayFrameBeforeAfter.CheckChanged -= DisplayFrameBeforeAfter_CheckChanged;
            flyout.DisplayFrameBeforeAfter.CheckChanged += DisplayFrameBeforeAfter_CheckChanged;
            flyout.DisplayFrameAfter.CheckChanged -= DisplayFrameAfter_CheckChanged;
            flyout.DisplayFrameAfter.CheckChanged += DisplayFrameAfter_CheckChanged;
            flyout.DisplayTrajectory.CheckChanged -= DisplayTrajectory_CheckChanged;
            flyout.DisplayTrajectory.CheckChanged += DisplayTrajectory_CheckChanged;
            // Disable followed by Enable leaves exactly one face-frame handler attached, the same
            // outcome as the remove-then-add pairs above.
            DisplayFaceFrame_CheckChanged_Disable();
            DisplayFaceFrame_CheckChanged_Enable();
        }

        /// <summary>
        /// 顔枠スイッチの変更通知を止める（プログラムからスイッチを合わせる間）
        /// </summary>
        public void DisplayFaceFrame_CheckChanged_Disable()
        {
            // Between this call and DisplayFaceFrame_CheckChanged_Enable, changing the face-frame
            // switch does not reach OpeFaceFrameDisplay, so code can set the switch without
            // re-applying the setting.
            _menuFlyout.OpeViewSettingFlyout.DisplayFaceFrame.CheckChanged -= DisplayFaceFrame_CheckChanged;
        }

        /// <summary>
        /// 顔枠スイッチの変更通知を再開する
        /// </summary>
        public void DisplayFaceFrame_CheckChanged_Enable()
        {
            // Removing first means a call made while the handler is already attached still leaves
            // a single attachment.
            _menuFlyout.OpeViewSettingFlyout.DisplayFaceFrame.CheckChanged -= DisplayFaceFrame_CheckChanged;
            _menuFlyout.OpeViewSettingFlyout.DisplayFaceFrame.CheckChanged += DisplayFaceFrame_CheckChanged;
        }

        #endregion

        #region Event

        /// <summary>
        /// Anything other than a SwitchButton whose IsChecked is exactly true counts as off,
        /// including a null or indeterminate state.
        /// </summary>
        private static bool IsChecked(object sender)
        {
            return (sender as SwitchButton)?.IsChecked == true;
        }

        private void MenuPanel_CheckChanged(object sender, RoutedEventArgs e)
        {
            _displayControl?.MainFormPanelVisible(IsChecked(sender));
        }

        private void OperationPanel_CheckChanged(object sender, RoutedEventArgs e)
        {
            _displayControl?.MainFormOperationPanelVisible(IsChecked(sender));
        }

        private void CameraTimeDate_CheckChanged(object sender, RoutedEventArgs e)
        {
            _displayControl?.CameraSelectDisplayMode(IsChecked(sender));
        }

        private void SoundCollectionPosition_CheckChanged(object sender, RoutedEventArgs e)
        {
            _displayControl?.ExtractionAudioIconMode(IsChecked(sender));
        }

        private void DisplayCroppingFrame_CheckChanged(object sender, RoutedEventArgs e)
        {
            _displayControl?.CroppingRectDisplayMode(IsChecked(sender));
        }

        private void DisplayMorFrame_CheckChanged(object sender, RoutedEventArgs e)
        {
            _morControl?.mnuPCMOR_CheckedChanged(IsChecked(sender));
        }

        private void DisplayFaceFrame_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Only this handler can be detached through Disable; the other handlers stay attached
            // after Init.
            _displayControl?.OpeFaceFrameDisplay(IsChecked(sender));
        }

        private void DisplayFrameBeforeAfter_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The before-and-after frame switch and the after-only frame switch each pass only
            // their own state; neither handler changes the other switch.
            _displayControl?.DisplayFrameBeforeAfter_CheckChanged(IsChecked(sender));
        }

        private void DisplayFrameAfter_CheckChanged(object sender, RoutedEventArgs e)
        {
            _displayControl?.DisplayFrameAfter_CheckChanged(IsChecked(sender));
        }

        private void DisplayTrajectory_CheckChanged(object sender, RoutedEventArgs e)
        {
            _displayControl?.OpeTraceDisplay(IsChecked(sender));
        }

        #endregion
    }
}
