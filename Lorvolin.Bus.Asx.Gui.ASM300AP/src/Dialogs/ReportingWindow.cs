/*
 * Reporting window opened from an operation screen. It keeps the OperationContent that opened it
 * and gives that screen two calls: StopImageArea only writes a debug log line, and Refresh asks
 * WPF to draw the window again.
 */
using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 報告画面（運用画面のレポートボタンから開く）
    /// </summary>
    public class ReportingWindow : Window
    {
        /// <summary>開いた運用画面</summary>
        private readonly OperationContent _owner;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">開いた運用画面</param>
        public ReportingWindow(OperationContent owner)
        {
            _owner = owner;
            this.Title = "Reporting";
            // With no taskbar button, the window is reached only through the application, not as a
            // separate taskbar entry.
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// 画像エリアの再生を止める（運用画面で再生が始まったとき）
        /// この画面は画像エリアを持たないため止める再生はない。
        /// </summary>
        public void StopImageArea()
        {
            APLog.Print("ReportingWindow", APLog.LogLevel.Debug, "StopImageArea()");
        }

        /// <summary>
        /// 表示倍率の変更後に描き直す
        /// </summary>
        public void Refresh()
        {
            // InvalidateVisual makes WPF run render again on its next pass, so a new zoom factor
            // is drawn without rebuilding the window.
            InvalidateVisual();
        }
    }
}
