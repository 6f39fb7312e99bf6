/*
 * Pushes the stored face-frame and EV-mode display settings into the menu check marks and the
 * image area, so both show the same state.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブメイン画面（顔検知枠・EVモードの表示状態をメニューに反映）
    /// </summary>
    public partial class LiveMainFormIP
    {
        /// <summary>
        /// 顔検知枠表示状態を取得し、メニューと画像エリアに反映する
        /// </summary>
        private void SetFaceFrame()
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.TRACE, "SetFaceFrame()");

            // Only a stored value of exactly 1 means shown; 0 or any other value hides the frame.
            bool display = MaintenanceData.Instance.LiveFaceFrameDisplay == 1;

            // 起動時の反映ではクライアントへ通知しないため、ハンドラを外してチェックを設定する
            mnuFaceFrame.CheckedChanged -= mnuFaceFrame_CheckedChanged;
            mnuFaceFrame.Checked = display;
            mnuFaceFrame.CheckedChanged += mnuFaceFrame_CheckedChanged;
            uiaImageArea.FaceFrameValid = display ? 1 : 0;
        }

        /// <summary>
        /// EVモード表示状態を取得し、メニューと画像エリアに反映する
        /// </summary>
        private void SetEvMode()
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.TRACE, "SetEvMode()");

            bool display = MaintenanceData.Instance.LiveEvModeDisplay == 1;

            // 起動時の反映ではクライアントへ通知しないため、ハンドラを外してチェックを設定する
            mnuEvMode.CheckedChanged -= mnuEvMode_CheckedChanged;
            mnuEvMode.Checked = display;
            mnuEvMode.CheckedChanged += mnuEvMode_CheckedChanged;
            // Same rule as SetFaceFrame: the menu is checked with its handler detached, and the
            // image area gets 1 for shown or 0 for hidden.
            uiaImageArea.EvModeValid = display ? 1 : 0;
        }
    }
}
