/*
 * Receives camera-control notifications from the operation screen for pan-tilt, zoom, focus and
 * auxiliary output, and applies them to the matching area of this monitor's image area. Each
 * handler wraps its work in a lambda and passes it to OperateSelectedArea. That method queues the
 * work onto the UI thread, converts the sender's full-screen area number to this layout's number,
 * and runs the lambda only when the area is shown here. The handlers return before the operation
 * runs, and any exception inside it is logged rather than thrown to the caller.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Reflection;
using System.Windows.Forms;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 運用画面のカメラ操作欄（パンチルト・ズーム・フォーカス・補助出力）の通知
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// パンチルト通知（X: -1 左 / 1 右、Y: -1 下 / 1 上。END で停止）
        /// </summary>
        public void SvCamPantiltNtyEvent(SvCamPantiltNtyData.PantiltPantiltType type, SvCamPantiltNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // END stops the movement whatever X and Y hold.
                if (type == SvCamPantiltNtyData.PantiltPantiltType.END)
                {
                    uiaImageArea.OperatesCameraPanTiltEnd(areaNo);
                    return;
                }
                // [X+1, Y+1] の向き（X: -1 左 / 1 右、Y: -1 下 / 1 上）
                PanTiltType[,] direction =
                {
                    { PanTiltType.LeftDown, PanTiltType.Left, PanTiltType.LeftUp },
                    { PanTiltType.Down, PanTiltType.Non, PanTiltType.Up },
                    { PanTiltType.RightDown, PanTiltType.Right, PanTiltType.RightUp },
                };
                // Math.Sign folds any magnitude into -1, 0 or 1, and adding 1 turns that into an
                // index: X 5 and Y -3 give [2, 0], RightDown; X 0 and Y 0 give Non.
                uiaImageArea.OperatesCameraPanTilt(areaNo, direction[Math.Sign(data.X) + 1, Math.Sign(data.Y) + 1]);
            });
        }

        /// <summary>
        /// ズーム通知
        /// </summary>
        public void SvCamZoomNtyEvent(SvCamZoomNtyData.ZoomType type, SvCamZoomNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // Zoom types outside these four do nothing.
                switch (type)
                {
                    case SvCamZoomNtyData.ZoomType.TELE: uiaImageArea.OperatesCameraZoomPlus(areaNo); break;
                    case SvCamZoomNtyData.ZoomType.WIDE: uiaImageArea.OperatesCameraZoomMinus(areaNo); break;
                    case SvCamZoomNtyData.ZoomType.STOP: uiaImageArea.OperatesCameraZoomEnd(areaNo); break;
                    case SvCamZoomNtyData.ZoomType.RESET: uiaImageArea.OperatesCameraZoomReset(areaNo); break;
                }
            });
        }

        /// <summary>
        /// フォーカス通知
        /// </summary>
        public void SvCamFocusNtyEvent(SvCamFocusNtyData.FocusType type, SvCamFocusNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // Focus types other than NEAR, FAR and STOP do nothing.
                switch (type)
                {
                    case SvCamFocusNtyData.FocusType.NEAR: uiaImageArea.OperatesCameraFocusNear(areaNo); break;
                    case SvCamFocusNtyData.FocusType.FAR: uiaImageArea.OperatesCameraFocusFar(areaNo); break;
                    case SvCamFocusNtyData.FocusType.STOP: uiaImageArea.OperatesCameraFocusEnd(areaNo); break;
                }
            });
        }

        /// <summary>
        /// 補助出力通知
        /// </summary>
        public void SvCamAuxNtyEvent(SvCamAuxNtyData.AuxType type, SvCamAuxNtyData data)
        {
            OperateSelectedArea(data.areaMode, data.selectArea, areaNo =>
            {
                // Any type other than ON closes the output.
                if (type == SvCamAuxNtyData.AuxType.ON)
                {
                    uiaImageArea.OperatesCameraAuxOpen(areaNo, data.auxtId);
                }
                else
                {
                    uiaImageArea.OperatesCameraAuxClose(areaNo, data.auxtId);
                }
            });
        }

        /// <summary>
        /// 運用画面の選択エリアをこのプロセスのエリア番号にして、UI スレッドで操作する（受け持ち外は何もしない）
        /// </summary>
        private void OperateSelectedArea(int areaMode, int selectArea, Action<int> operate)
        {
            APLog.RnoteOverLIVEIP();
            // BeginInvoke returns at once, so the notifying thread is not blocked, and queued
            // operations run in posting order on the UI thread.
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The int mode from the message is cast straight to AreaModeType; an area
                    // outside this layout yields -1 and the operation is skipped.
                    int areaNo = FullAreaNoToChildLayoutNo((AreaModeType)areaMode, selectArea);
                    if (areaNo != -1)
                    {
                        operate(areaNo);
                    }
                }
                catch (Exception err)
                {
                    // Only the message is logged, at DETAIL level; the exception does not
                    // propagate.
                    APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] " + MethodBase.GetCurrentMethod().Name + " " + err.Message);
                }
            }));
        }
    }
}
