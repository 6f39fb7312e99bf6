/*
 * Keeps the cropping state for the video view: one crop type shared by the whole screen and a
 * remembered crop rectangle per camera. CreateCroppingArea gets the camera's rectangle from
 * GetRect, switches the video control into cropping mode and shows that source region scaled to
 * the full view, drawing the frame if asked. ClearCroppingMode switches the control back.
 * SelectedRectInitialize forgets a camera's rectangle so the next display is centred again.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 切り出し表示(クロッピング)の状態を扱う
    /// 切り出しの種類(CroppingMode)は画面全体で1つ、切り出し枠はカメラごとに保持する
    /// </summary>
    public class CroppingComponent
    {
        /// <summary>
        /// 切り出しの種類
        /// </summary>
        public enum CroppingType
        {
            /// <summary>切り出しなし</summary>
            CROPPING_TYPE_OFF = -1,
            /// <summary>1M(4:3)</summary>
            CROPPING_TYPE_1M_4_3 = 0,
            /// <summary>2M(16:9)</summary>
            CROPPING_TYPE_2M_16_9 = 1,
            /// <summary>他の版の呼び名</summary>
            NONE = CROPPING_TYPE_OFF,
            /// <summary>
            /// The aliases share the underlying values: Normal and NONE equal CROPPING_TYPE_OFF
            /// (-1), and the two CROPPING_1 names equal rows 0 and 1 of CROPPING_SIZE.
            /// </summary>
            Normal = CROPPING_TYPE_OFF,
            CROPPING_1_TYPE1 = CROPPING_TYPE_1M_4_3,
            CROPPING_1_TYPE5 = CROPPING_TYPE_2M_16_9,
        }

        /// <summary> 切り出し枠の幅と高さ(CroppingTypeごと) </summary>
        private static readonly int[,] CROPPING_SIZE = { { 1280, 960 }, { 1920, 1080 } };

        private static readonly CroppingComponent _instance = new CroppingComponent();

        /// <summary> カメラごとの切り出し枠(x, y, 幅, 高さ) </summary>
        private readonly Dictionary<int, int[]> _selectedRect = new Dictionary<int, int[]>();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static CroppingComponent Instance
        {
            get { return _instance; }
        }

        private CroppingComponent()
        {
            // Starts with no cropping; the value is stored as an int so it can be passed straight
            // to CreateCroppingArea as the type.
            CroppingMode = (int)CroppingType.CROPPING_TYPE_OFF;
        }

        /// <summary> 切り出しの種類(CroppingTypeの値、-1:切り出しなし) </summary>
        public int CroppingMode { get; set; }

        /// <summary> 切り出し枠の表示(0:表示しない 1:表示する) </summary>
        public int CroppingRectDisplayMode { get; set; }

        /// <summary> 切り出し枠をクリックしたときの処理 </summary>
        public Action ClickEvent { get; set; }

        /// <summary>
        /// カメラの切り出し枠を初期化する(画像の中央)
        /// </summary>
        public void SelectedRectInitialize(int cameraId)
        {
            // Locks the same dictionary as GetRect, so removal and lookup from different threads
            // do not interleave.
            lock (_selectedRect)
            {
                _selectedRect.Remove(cameraId);
            }
        }

        /// <summary>
        /// 映像の情報(デコードサイズ)があり切り出しができるか
        /// </summary>
        public bool CheckImageInfo(IVideoActiveX activeX)
        {
            // A decode size of 0 on either axis means the control has reported no image size, so a
            // crop box cannot be placed.
            return activeX != null && activeX.ImageDecodeWidth > 0 && activeX.ImageDecodeHeight > 0;
        }

        /// <summary>
        /// 切り出しを表示する
        /// </summary>
        /// <param name="activeX">映像コントロール</param>
        /// <param name="type">切り出しの種類</param>
        public int CreateCroppingArea(IVideoActiveX activeX, int type)
        {
            // The type also indexes CROPPING_SIZE, so only 0 and 1 pass; -1 (off) or a larger
            // value returns -1 without touching the control.
            if (activeX == null || type < 0 || type >= CROPPING_SIZE.GetLength(0))
            {
                return -1;
            }
            int[] rect = GetRect(activeX, type);
            activeX.CroppingMode = true;
            activeX.SetCroppingMode(1);
            // Scales the source rectangle of the image into the whole view, from 0,0 to ViewWidth
            // by ViewHeight; the return value becomes this method's result.
            int ret = activeX.CroppingView(0, rect[0], rect[1], rect[2], rect[3], 0, 0, activeX.ViewWidth, activeX.ViewHeight, 0, 0, 0);
            // The frame is drawn only when the display mode is 1; any other value shows the crop
            // without its outline.
            if (CroppingRectDisplayMode == 1)
            {
                activeX.DrawCroppingRect(0, rect[0], rect[1], rect[2], rect[3], 0, 2, 0, 0, 0, 0);
            }
            APLog.Print("CroppingComponent", APLog.LogLevel.Info, "CreateCroppingArea() cameraId=" + activeX.CameraId + " type=" + type + " ret=" + ret);
            return ret;
        }

        /// <summary>
        /// 前回の切り出し枠で切り出しを表示する
        /// </summary>
        public void setPrevCroppingArea(IVideoActiveX activeX, int type)
        {
            CreateCroppingArea(activeX, type);
        }

        /// <summary>
        /// 切り出しを解除する
        /// </summary>
        /// <param name="activeX">映像コントロール</param>
        /// <param name="imageCount">親の画面数</param>
        public void ClearCroppingMode(IVideoActiveX activeX, int imageCount)
        {
            if (activeX == null)
            {
                return;
            }
            activeX.CroppingMode = false;
            activeX.SetCroppingMode(0);
            activeX.UpdateCroppingView(0);
            APLog.Print("CroppingComponent", APLog.LogLevel.Info, "ClearCroppingMode() cameraId=" + activeX.CameraId + " imageCount=" + imageCount);
        }

        /// <summary>
        /// 切り出し枠の表示を切り替える
        /// </summary>
        public void ChangeCroppingRectDisplayMode(IVideoActiveX activeX)
        {
            // Redraws with the current shared crop type, so after the caller changes
            // CroppingRectDisplayMode the frame appears or disappears; with cropping off it does
            // nothing.
            if (activeX != null && CroppingMode != (int)CroppingType.CROPPING_TYPE_OFF)
            {
                CreateCroppingArea(activeX, CroppingMode);
            }
        }

        /// <summary>
        /// カメラの切り出し枠(保持がなければ画像中央)
        /// </summary>
        private int[] GetRect(IVideoActiveX activeX, int type)
        {
            lock (_selectedRect)
            {
                int[] rect;
                // A stored rectangle is reused only while its width matches the requested type, so
                // switching type recentres it.
                if (!_selectedRect.TryGetValue(activeX.CameraId, out rect) || rect[2] != CROPPING_SIZE[type, 0])
                {
                    int width = CROPPING_SIZE[type, 0];
                    int height = CROPPING_SIZE[type, 1];
                    // Centres the box in the decoded image: a 1920x1080 image with type 0
                    // (1280x960) gives x = 320, y = 60. An image smaller than the box clamps the
                    // offset to 0.
                    rect = new int[] { Math.Max(0, (activeX.ImageDecodeWidth - width) / 2), Math.Max(0, (activeX.ImageDecodeHeight - height) / 2), width, height };
                    _selectedRect[activeX.CameraId] = rect;
                }
                return rect;
            }
        }
    }
}
