/*
 * Handles loading, resizing and clicks on the split areas of the image area control. A single
 * click is only recorded in _clickSender and _clickE; ClickTimer_Tick later takes those values and
 * runs the selection and pan-tilt handling, while a double click passes straight to
 * Area_DoubleClickDelay. Load creates the timer once and lays out the areas for the current mode,
 * and Resize recalculates the layout and applies it again.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像エリアユーザコントロール（ロード・リサイズ・エリアのクリック）
    /// </summary>
    public partial class ImageAreaUC
    {
        /// <summary>
        /// ロード：シングルクリック判定タイマーを用意し、現在の分割形態でエリアを配置する
        /// </summary>
        private void ImageAreaUC_Load(object sender, EventArgs e)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "ImageAreaUC_Load()");

            if (_clickTimer == null)
            {
                // Created with the components container so it is disposed together with the
                // control; the null check keeps a second Load from attaching another Tick handler.
                _clickTimer = new Timer(this.components);
                _clickTimer.Tick += new EventHandler(ClickTimer_Tick);
            }
            ChangesAreaMode();
        }

        /// <summary>
        /// リサイズ：エリアサイズを算出し直して配置を調整する
        /// </summary>
        private void ImageAreaUC_Resize(object sender, EventArgs e)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "ImageAreaUC_Resize()");

            // Sizes and positions are computed first so that ReSizeArea has the new values to
            // apply.
            CalculateAreaSizeAndPosition();
            ReSizeArea();
        }

        /// <summary>
        /// ビデオ領域：エリア クリック（ダブルクリック時間が過ぎてからタイマーで処理する）
        /// </summary>
        private void Area_Click(object sender, EventArgs e)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "Area_Click()");

            _clickSender = sender;
            _clickE = e;
        }

        /// <summary>
        /// ビデオ領域：エリア ダブルクリック
        /// </summary>
        private void Area_DoubleClick(object sender, EventArgs e)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "Area_DoubleClick()");

            Area_DoubleClickDelay(sender, e);
        }

        /// <summary>
        /// シングルクリック判定タイマー：ダブルクリックにならなかったクリックを処理する
        /// </summary>
        private void ClickTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so that one recorded click is handled by one tick.
            _clickTimer.Stop();

            // The recorded click is copied and cleared before dispatch, so a click recorded while
            // this one is handled waits for the next tick and is not run twice.
            object clickSender = _clickSender;
            EventArgs clickE = _clickE;
            MouseEventArgs mouseClickE = _mouseClickE;
            _clickSender = null;
            _clickE = null;
            _mouseClickE = null;

            if (clickSender == null)
            {
                return;
            }
            Area_Click_ForTimer(clickSender, clickE);
            // Pan-tilt handling runs only when mouse arguments were recorded along with the click.
            if (mouseClickE != null)
            {
                Area_PanTiltClick_ForTimer(clickSender, mouseClickE);
            }
        }

        /// <summary>
        /// ビデオ領域：エリア クリック処理（クリックしたエリアを選択する）
        /// </summary>
        private void Area_Click_ForTimer(object sender, EventArgs e)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.TRACE, "Area_Click_ForTimer()");

            Control ctrl = sender as Control;
            // The area index is taken from the control's Tag only when it holds an int; AreaClick
            // is raised in either case.
            if (ctrl != null && ctrl.Tag is int)
            {
                SelectPositon = (int)ctrl.Tag;
            }

            if (AreaClick != null)
            {
                AreaClick(sender, e);
            }
        }
    }
}
