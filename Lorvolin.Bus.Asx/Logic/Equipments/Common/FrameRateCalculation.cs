/*
 * Stateless helpers that split a total frame rate across the screen layout and choose the MPEG-4
 * decode mode for cameras, recorders and multisensor cameras. Every rate goes through
 * GetRecorderLiveRate, which divides by the number of screens and clamps the result to 1..30. The
 * camera variants then cap that value by the device's own rate and return it in hundredths of a
 * frame per second.
 */
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 画面分割数からライブのフレームレートとデコードモードを決める
    /// </summary>
    public static class FrameRateCalculation
    {
        /// <summary>
        /// This is the upper bound for every per-screen rate, so a layout of 1 screen with 60 fps
        /// overall still gets 30.
        /// </summary>
        private const int MAX_FRAME_RATE = 30;

        /// <summary>
        /// カメラのMPEG4デコードモード(0:全フレーム 1:Iフレームのみ)
        /// 1～4画面・ポップアップは全フレーム、それより多い分割は横幅1280以上の画像をIフレームのみにする
        /// </summary>
        public static int GetMpeg4DecModeForCamera(int screenNumber, int resolution, AreaLayoutType layoutType, AreaQuoridorType quoridorType)
        {
            if (screenNumber <= 4 || layoutType == AreaLayoutType.Popup)
            {
                return 0;
            }
            // With 9 screens, a width of 1920 gives 1 (I-frames only) and a width of 640 gives 0.
            return resolution >= 1280 ? 1 : 0;
        }

        /// <summary>
        /// カメラのJPEGライブ表示レート(1/100 fps単位): 全体レートを分割数で分け、カメラの設定レート(fps)を上限にする
        /// </summary>
        public static int GetCameraLiveRate(int screenNumber, int allFrameRate, int resolution, int cameraFrameRate)
        {
            // For example, an overall rate of 60 on 4 screens gives 15; with a camera set to 10
            // fps the rate becomes 10, and the method returns 1000.
            int rate = GetRecorderLiveRate(screenNumber, allFrameRate);
            if (cameraFrameRate > 0 && rate > cameraFrameRate)
            {
                rate = cameraFrameRate;
            }
            return rate * 100;
        }

        /// <summary>
        /// レコーダーのライブ表示レート(全体レートを分割数で分ける)
        /// </summary>
        public static int GetRecorderLiveRate(int screenNumber, int allFrameRate)
        {
            // A zero or negative screen count uses the whole rate. Integer division truncates, so
            // 30/16 gives 1 and 30/32 gives 0, which becomes 1 below.
            int rate = screenNumber > 0 ? allFrameRate / screenNumber : allFrameRate;
            if (rate < 1)
            {
                return 1;
            }
            return rate > MAX_FRAME_RATE ? MAX_FRAME_RATE : rate;
        }

        /// <summary>
        /// 解像度変更が描画の間引き(フルHDを超える画像を全フレームでなくデコード)になるか
        /// </summary>
        public static bool CheckResolutionChangeReduceDrawing(int rawImageWidth, int rawImageHeight, int mpeg4DecMode)
        {
            // A 2560x1440 image (3686400 pixels) in mode 1 gives true. A 1920x1080 image is not
            // larger than full HD, so it gives false.
            return mpeg4DecMode != 0 && rawImageWidth * rawImageHeight > 1920 * 1080;
        }

        /// <summary>
        /// レコーダーの再生表示レート(ライブと同じく全体レートを分割数で分ける)
        /// </summary>
        public static int GetPlayRate(int screenNumber, int allFrameRate)
        {
            return GetRecorderLiveRate(screenNumber, allFrameRate);
        }

        /// <summary>
        /// レコーダーのMPEG4デコードモード(0:全フレーム 1:Iフレームのみ)
        /// </summary>
        public static int GetMpeg4DecModeForRecorder(int screenNumber, int monitor, AreaLayoutType layoutType, AreaQuoridorType quoridorType)
        {
            if (screenNumber <= 4 || layoutType == AreaLayoutType.Popup)
            {
                return 0;
            }
            // Unlike the camera version, resolution plays no part here: any non-popup layout with
            // more than 4 screens decodes I-frames only.
            return 1;
        }

        /// <summary>
        /// マルチセンサーカメラのJPEGライブ表示レート(1/100 fps単位): 全体レートを分割数で分け、センサーの設定レート(fps)を上限にする
        /// </summary>
        public static int GetCameraLiveRateForMultisensor(int screenNumber, int allFrameRate, int resolution, float cameraFrameRate)
        {
            int rate = GetRecorderLiveRate(screenNumber, allFrameRate);
            // The cap compares against the float rate without rounding it, so a sensor at 7.5 fps
            // with 15 fps available returns 750.
            if (cameraFrameRate > 0 && rate > cameraFrameRate)
            {
                return (int)(cameraFrameRate * 100);
            }
            return rate * 100;
        }

        /// <summary>
        /// マルチセンサーカメラのMPEG4デコードモード(0:全フレーム 1:Iフレームのみ)
        /// 1～4画面・ポップアップは全フレーム、それより多い分割は横幅1280以上(8M 1:1の撮像モードは常に)Iフレームのみにする
        /// </summary>
        public static int GetMpeg4DecModeForMultisensorCamera(int screenNumber, int resolution, AreaLayoutType layoutType, AreaQuoridorType quoridorType, bool highResolutionMode)
        {
            if (screenNumber <= 4 || layoutType == AreaLayoutType.Popup)
            {
                return 0;
            }
            // In the high-resolution mode a 640-wide image on 9 screens still gets 1.
            return highResolutionMode || resolution >= 1280 ? 1 : 0;
        }
    }
}
