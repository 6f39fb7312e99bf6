/*
 * Moves the electronic zoom of the selected image area up or down one level when the mouse wheel
 * turns over that area. It does this by calling the same handlers used for one, two, four and
 * eight times zoom, so the wheel and those handlers always leave the zoom in the same state.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブメイン画面（マウスホイールによる電子ズーム）
    /// </summary>
    public partial class LiveMainFormIP
    {
        /// <summary>
        /// ホイール回転時の処理
        /// 選択エリアの電子ズームを1段階（等倍・2倍・4倍・8倍）上げ下げする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiaImageArea_AreaMouseWheel(object sender, MouseEventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.TRACE, "uiaImageArea_AreaMouseWheel() Delta = " + e.Delta);

            // 画像表示領域からの相対位置（枠の2ピクセルはズーム対象外）
            Point pos = uiaImageArea.PointToClient(Cursor.Position);
            // The cursor's screen position is first converted to the area's client coordinates.
            // With a width of 200, X values from 2 to 198 pass, while X = 199 returns without
            // zooming.
            if (pos.X < 2 || uiaImageArea.Width - 2 < pos.X || pos.Y < 2 || uiaImageArea.Height - 2 < pos.Y)
            {
                return;
            }

            // Nothing changes unless the image area control judges that the area at the selected
            // position has an image.
            if (!uiaImageArea.JudgeAcquireImage(uiaImageArea.SelectPositon))
            {
                return;
            }

            // A positive Delta zooms in one step. At eight times, the default case leaves the zoom
            // unchanged.
            if (e.Delta > 0)
            {
                switch (uiaImageArea.SelectAreaElectronicZoom)
                {
                    case ImageAreaUC.ElectronicZoomType.OneTimes:
                        cmnElectronicZoom2_Click(sender, e);
                        break;
                    case ImageAreaUC.ElectronicZoomType.TwoTimes:
                        cmnElectronicZoom4_Click(sender, e);
                        break;
                    case ImageAreaUC.ElectronicZoomType.FourTimes:
                        cmnElectronicZoom8_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // A zero or negative Delta zooms out one step. At one time, the default case
                // leaves the zoom as it is.
                switch (uiaImageArea.SelectAreaElectronicZoom)
                {
                    case ImageAreaUC.ElectronicZoomType.TwoTimes:
                        cmnElectronicZoom1_Click(sender, e);
                        break;
                    case ImageAreaUC.ElectronicZoomType.FourTimes:
                        cmnElectronicZoom2_Click(sender, e);
                        break;
                    case ImageAreaUC.ElectronicZoomType.EightTimes:
                        cmnElectronicZoom4_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
