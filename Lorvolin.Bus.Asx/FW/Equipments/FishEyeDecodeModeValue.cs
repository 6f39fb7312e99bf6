namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// フィッシュアイのデコード機能にて有効な値
    /// </summary>
    public enum FishEyeDecodeModeValue
    {
        /// <summary>
        /// 1歪み補正の展開および非展開（無効：全画面FISHEYE）
        /// </summary>
        FishEye = 0,
        /// <summary>
        /// 4分割＋2歪み補正
        /// </summary>
        FishEyeCrop1A,
        /// <summary>
        /// 4分割＋1歪み補正
        /// </summary>
        FishEyeCrop1B,
        /// <summary>
        /// 6分割＋2歪み補正(不可視　８分割1画面)
        /// </summary>
        FishEyeCrop1C,
        /// <summary>
        /// 1分割＋1歪み補正(不可視　８分割1+7画面)
        /// </summary>
        FishEyeCrop1D,
        /// <summary>
        /// ６分割＋3歪み補正
        /// </summary>
        FishEyeCrop1E,
        /// <summary>
        /// 1分割(アップ/ダウン切替可能)
        /// </summary>
        FishEyeCrop1F,
        /// <summary>
        /// 4分割
        /// </summary>
        FishEyeCrop4, // end 1.90
        /// <summary>
        /// Added after FishEyeCrop4 and has no description of its own.
        /// </summary>
        FishEyeCrop6,
        /// <summary>
        /// The order must match FishEyeReceiveModeValue, which uses the same names at the same
        /// values.
        /// </summary>
        Panorama,       // 1.97
        /// <summary>
        /// Holds two panorama views.
        /// </summary>
        PanoramaW,      // 1.99:パノラマ*2追加
    };
}
