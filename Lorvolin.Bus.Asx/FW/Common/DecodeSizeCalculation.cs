/*
 * Works out the size at which a video stream is decoded, which decoder type to use, and how many
 * buffer steps and how long a receive wait to allow. It takes these from the screen split count,
 * dot-by-dot mode, layout, orientation and codec. Both size getters go through GetDecSize, and the
 * receive wait is built on the buffer count, so changing those private rules moves every public
 * result. Two checks ask the WebMedia control whether QSV or H.265 DXVA decoding is available.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 画面分割数と表示形態からデコードサイズ・デコーダ種別・バッファ段数を決める
    /// </summary>
    public static class DecodeSizeCalculation
    {
        /// <summary>
        /// 等倍表示
        /// </summary>
        public enum DotByDot
        {
            /// <summary>H.265カメラの版の呼び名(FitImageSize:等倍表示しない、DotByDotMode:等倍表示)</summary>
            FitImageSize = 0,
            /// <summary>
            /// Members share values: None, FitImageSize and NoDotByDot are all 0, and DotByDot,
            /// DotByDotMode and DotByDotOn are all 1, so comparing with None or DotByDot also
            /// matches every alias.
            /// </summary>
            DotByDotMode = 1,
            None = 0,
            DotByDot,
            /// <summary>他の版の呼び名(等倍表示しない)</summary>
            NoDotByDot = None,
            DotByDotOn = DotByDot,
        }

        /// <summary>
        /// 画像形式
        /// </summary>
        public enum ImageFormat
        {
            /// <summary>H.265カメラの版の呼び名(JPEG: H.265以外)</summary>
            JPEG = 0,
            /// <summary>
            /// JPEG, H264_MPEG4, H264 and ImageModeMPEG4 are all 0, and H265 and ImageModeJpeg2000
            /// are both 1, so only the value 1 takes the H.265 paths below.
            /// </summary>
            H264_MPEG4 = 0,
            H265,
            /// <summary>他の版の呼び名(H.265以外)</summary>
            H264 = H264_MPEG4,
            ImageModeMPEG4 = H264_MPEG4,
            ImageModeJpeg2000 = H265,
        }

        /// <summary>QueryFunction に渡す QSV デコードの機能番号（製品の値ではない、README）</summary>
        private const int QSV_DECODE_FUNCTION = 1;

        /// <summary>
        /// 映像コントロール（WebMedia）の API で QSV デコードが使えるか（QueryFunction が 0 以外を返せば使える）
        /// </summary>
        public static bool CheckUseActiveXApiEnableQsv()
        {
            // A new control instance is created on each call, so every check asks the control
            // again rather than reusing an earlier answer.
            return 0 != new WEBMEDIALib.WebMediaClass().QueryFunction(QSV_DECODE_FUNCTION);
        }

        /// <summary>
        /// 映像コントロール（WebMedia）の API で H.265 の DXVA デコードが使えるか
        /// </summary>
        public static bool CheckUseActiveXApiEnableH265Dxva()
        {
            return 0 != new WEBMEDIALib.WebMediaClass().QueryHevcDXVADecode();
        }

        private const int FULL_WIDTH = 1920;
        private const int FULL_HEIGHT = 1080;

        /// <summary>
        /// デコード幅
        /// </summary>
        public static int GetDecWidth(int screenNumber, DotByDot dotByDot, AreaLayoutType layoutType, AreaQuoridorType quoridorType, ImageFormat format)
        {
            int width;
            int height;
            GetDecSize(screenNumber, dotByDot, layoutType, quoridorType, format, out width, out height);
            return width;
        }

        /// <summary>
        /// デコード高さ
        /// </summary>
        public static int GetDecHeight(int screenNumber, DotByDot dotByDot, AreaLayoutType layoutType, AreaQuoridorType quoridorType, ImageFormat format)
        {
            int width;
            int height;
            GetDecSize(screenNumber, dotByDot, layoutType, quoridorType, format, out width, out height);
            return height;
        }

        private static void GetDecSize(int screenNumber, DotByDot dotByDot, AreaLayoutType layoutType, AreaQuoridorType quoridorType, ImageFormat format, out int width, out int height)
        {
            // 等倍表示・1画面・ポップアップは全画面サイズ、分割数が増えるほど小さくデコードする
            int divide = 1;
            if (dotByDot == DotByDot.None && screenNumber > 1 && layoutType != AreaLayoutType.Popup)
            {
                // Split counts 2 to 4 give divide 2, 5 to 9 give 3, and 10 or more give 4. For
                // example, 9 screens without dot-by-dot give 1920/3 × 1080/3 = 640 × 360, and 16
                // screens give 480 × 270. A count of 1 or less keeps divide at 1.
                divide = screenNumber <= 4 ? 2 : (screenNumber <= 9 ? 3 : 4);
            }
            // Doubling applies only to H.265 in dot-by-dot mode, where divide is always 1, giving
            // 3840 × 2160; other formats in dot-by-dot mode stay at 1920 × 1080.
            int scale = format == ImageFormat.H265 && dotByDot == DotByDot.DotByDot ? 2 : 1;
            width = FULL_WIDTH * scale / divide;
            height = FULL_HEIGHT * scale / divide;
            // The swap comes after scaling and dividing, so a 4-screen portrait tile becomes 540
            // wide × 960 high.
            if (quoridorType == AreaQuoridorType.QuoridorType)
            {
                // 縦長表示は幅と高さを入れ替える
                int work = width;
                width = height;
                height = work;
            }
        }

        /// <summary>
        /// H.264デコーダ種別(1:高解像度用 0:通常)
        /// </summary>
        public static int GetH264DecoderType(string dispCatalogName, int screenNumber, AreaLayoutType layoutType, string baseCatalogName = null)
        {
            // The high-resolution type for H.264 needs both a full-size tile (one screen or a
            // popup) and a 4K catalog name; a 4K camera in a 4-screen split still gets 0.
            bool large = screenNumber == 1 || layoutType == AreaLayoutType.Popup;
            return large && IsHighResolution(dispCatalogName, baseCatalogName) ? 1 : 0;
        }

        /// <summary>
        /// H.265デコーダ種別(1:高解像度用 0:通常)
        /// </summary>
        public static int GetH265DecoderType(string dispCatalogName, string baseCatalogName = null)
        {
            // Unlike H.264, screen count and layout play no part here.
            return IsHighResolution(dispCatalogName, baseCatalogName) ? 1 : 0;
        }

        private static bool IsHighResolution(string dispCatalogName, string baseCatalogName)
        {
            // Null names count as empty, and the test is a case-sensitive substring match on
            // either name, so "4k" in lower case does not match.
            return (dispCatalogName ?? "").Contains("4K") || (baseCatalogName ?? "").Contains("4K");
        }

        /// <summary>
        /// デコードバッファの段数
        /// </summary>
        public static int GetDecodeBufferCount(int screenNumber, int fluctionCtrl, int decoderType, bool internetMode)
        {
            // Passing H264_MPEG4 means only a nonzero decoderType can add the extra step in this
            // overload.
            return GetDecodeBufferCount(screenNumber, fluctionCtrl, decoderType, internetMode, ImageFormat.H264_MPEG4);
        }

        /// <summary>
        /// デコードバッファの段数
        /// </summary>
        public static int GetDecodeBufferCount(int screenNumber, int fluctionCtrl, int decoderType, bool internetMode, ImageFormat format)
        {
            // 揺らぎ制御・インターネットモードでは段数を増やす
            int count = fluctionCtrl != 0 ? 5 : 3;
            // Starting from 3 steps, or 5 with fluctuation control, internet mode doubles the
            // count and H.265 or a nonzero decoder type adds one: at most 5 × 2 + 1 = 11, at least
            // 3.
            if (internetMode)
            {
                count *= 2;
            }
            if (format == ImageFormat.H265 || decoderType != 0)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// 受信待ち時間(ms)
        /// </summary>
        public static int GetReceiveWaitTime(int screenNumber, int fluctionCtrl, int decoderType, bool internetMode)
        {
            // Goes through the H.264 overload, so the codec never changes the wait; each buffer
            // step is worth 100 ms, so 3 steps give 300 ms and the largest result is 11 × 100 =
            // 1100 ms.
            return GetDecodeBufferCount(screenNumber, fluctionCtrl, decoderType, internetMode) * 100;
        }
    }
}
