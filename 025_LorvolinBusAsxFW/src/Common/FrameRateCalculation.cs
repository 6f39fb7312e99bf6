using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 画面分割数からライブのフレームレートとデコードモードを決める
    /// </summary>
    public static class FrameRateCalculation
    {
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
            return resolution >= 1280 ? 1 : 0;
        }

        /// <summary>
        /// カメラのJPEGライブ表示レート(1/100 fps単位): 全体レートを分割数で分け、カメラの設定レート(fps)を上限にする
        /// </summary>
        public static int GetCameraLiveRate(int screenNumber, int allFrameRate, int resolution, int cameraFrameRate)
        {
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
            int rate = screenNumber > 0 ? allFrameRate / screenNumber : allFrameRate;
            if (rate < 1)
            {
                return 1;
            }
            return rate > MAX_FRAME_RATE ? MAX_FRAME_RATE : rate;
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
            return 1;
        }
    }
}
