using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 画面分割数からライブのフレームレートとデコードモードを決める
    /// </summary>
    public static class FrameRateCalculation
    {
        private const int MAX_FRAME_RATE = 30;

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
            return 1;
        }
    }
}
