namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 再生モード(録画機の PLAY_MODE、AxWebMedia.FastPlay の等速)
    /// </summary>
    public enum PlayMode
    {
        /// <summary>
        /// 停止
        /// </summary>
        PlayModeStop = 0,
        /// <summary>
        /// 再生
        /// </summary>
        PlayModeNormalPlay = 1,
        /// <summary>
        /// 逆再生
        /// </summary>
        PlayModeNormalBackPlay = 2,
        /// <summary>
        /// 早送り
        /// </summary>
        PlayModeFastForward = 3,
        /// <summary>
        /// 巻戻し
        /// </summary>
        PlayModeBackFastForward = 4,
        /// <summary>
        /// ポーズ(コマ送り)
        /// </summary>
        PlayModeFramePause = 5,
    }
}
