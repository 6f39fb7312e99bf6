namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// Fisheyeの受信機能にて有効な値
    /// </summary>
    public enum FishEyeReceiveModeValue
    {
        /// <summary>
        /// 複数分割(1x/2x/4x/8x)
        /// </summary>
        FishEye = 0,
        /// <summary>
        /// 前後極小
        /// </summary>
        FishEyeCrop1A,
        /// <summary>
        /// 前後小
        /// </summary>
        FishEyeCrop1B,
        /// <summary>
        /// 前後
        /// </summary>
        FishEyeCrop1C,
        /// <summary>
        /// 前後エッジ
        /// </summary>
        FishEyeCrop1D,
        /// <summary>
        /// 横１エッジ(1x/4x/8x)
        /// </summary>
        FishEyeCrop1E,
        /// <summary>
        /// アップ／ダウン
        /// </summary>
        FishEyeCrop1F,
        /// <summary>
        /// 4分割(1x/2x/4x/8x)
        /// </summary>
        FishEyeCrop4,
        /// <summary>
        /// 6分割(0.39x/0.78x/1.56x/3.125x)
        /// </summary>
        FishEyeCrop6,
        /// <summary>
        /// パノラマ表示(0.39x/0.78x/1.56x/3.125x)
        /// </summary>
        Panorama,
        /// <summary>
        /// パノラマ*2（0.78x/1.56x/3.125x/6.25x)
        /// </summary>
        PanoramaW
    };
}
