/*
 * Lays the live display process's windows over the image area and asks that process to redraw its
 * split frames. Both methods reach the process only through LiveIP_Assist and do nothing while it
 * is null, so calling them before the process is attached has no effect.
 */
using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 表示設定（ライブ表示プロセスの配置）
    /// </summary>
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// ライブ表示プロセスのウィンドウを映像エリアの大きさと現在の画面分割に合わせて配置する
        /// </summary>
        public void liveMainFormIP_resize()
        {
            // The mode is logged before the null check, so the log records each request even when
            // no resize happens.
            APLog.Print("MainForm", APLog.LogLevel.DEBUG, "liveMainFormIP_resize() areaMode=" + _G._areaMode);
            // Window.GetWindow finds the top-level window hosting _owner; the child process is
            // fitted to ImageAreaGrid with the screen count that AreaModeToScreenCnt returns for
            // the current split mode.
            LiveIP_Assist?.ResizeChildProcess(Window.GetWindow(_owner), _owner.ImageAreaGrid, AreaModeToScreenCnt(_G._areaMode));
        }

        /// <summary>
        /// 分割エリアの枠を描き直す（ライブ表示プロセスへエリア再描画を通知）
        /// </summary>
        public void drawWindowSubArea()
        {
            // If either LiveIP_Assist or its WcfCtl is null, the notice is skipped.
            LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);
        }
    }
}
