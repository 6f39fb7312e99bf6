/*
 * Adds playback settings to the recorder component and decides how many frames smooth fast play
 * skips.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// レコーダー(briveBex)機器クラス: 再生(PlayComponent)が読む設定
    /// </summary>
    public partial class briveBexComponent
    {
        /// <summary>
        /// スムーズ倍速再生のオン(AxWebMedia.SmoothFastPlay)
        /// </summary>
        private const int SMOOTH_FAST_PLAY_ON = 1;

        /// <summary>
        /// 間引きをするデコード画素数(フルHDを超える映像)
        /// </summary>
        private const int SMOOTH_FAST_PLAY_SKIP_PIXELS = 1920 * 1080;

        /// <summary>
        /// サブストリーム(ストリーム2)も録画している
        /// </summary>
        public bool SubStreamRec { get; set; }

        /// <summary>
        /// スムーズ倍速再生ができる画面数の上限
        /// </summary>
        public int SmoothFastPlayCount { get; set; } = 1;

        /// <summary>
        /// スムーズ倍速再生で間引くフレーム数(0:間引かない)
        /// </summary>
        /// <param name="fastPlay">再生ステップ(AxWebMedia.FastPlay)</param>
        /// <param name="smoothFastPlay">スムーズ倍速再生(AxWebMedia.SmoothFastPlay)</param>
        /// <param name="smoothFastPlaySkipModeReg">間引き設定(0:しない)</param>
        /// <param name="rawImageWidth">映像の幅</param>
        /// <param name="rawImageHeight">映像の高さ</param>
        public int GetSmoothFastPlaySkip(int fastPlay, int smoothFastPlay, int smoothFastPlaySkipModeReg, int rawImageWidth, int rawImageHeight)
        {
            // スムーズ倍速再生で間引きが設定され、フルHDを超える映像を2倍速以上で再生するとき、ステップ数の1コマ以外を間引く
            if (smoothFastPlay != SMOOTH_FAST_PLAY_ON || smoothFastPlaySkipModeReg == 0 || fastPlay <= 1)
            {
                // Skipping applies only with smooth fast play on, a skip mode set and a step above
                // 1; e.g. fastPlay 1 returns 0.
                return 0;
            }
            if (rawImageWidth * rawImageHeight <= SMOOTH_FAST_PLAY_SKIP_PIXELS)
            {
                // Exactly full HD, 1920×1080 = 2,073,600 pixels, is not above the limit and is not
                // skipped.
                return 0;
            }
            // Keeps one frame per step, e.g. 3840×2160 at step 4 skips 3.
            return fastPlay - 1;
        }
    }
}
