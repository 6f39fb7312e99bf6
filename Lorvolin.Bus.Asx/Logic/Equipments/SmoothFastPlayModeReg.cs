namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// スムーズ倍速再生の設定(IVideoActiveX.SmoothFastPlayModeReg)
    /// </summary>
    public enum SmoothFastPlayModeReg
    {
        /// <summary>
        /// オフ
        /// </summary>
        ModeOff = 0,
        /// <summary>
        /// 20fps倍速対応カメラ
        /// </summary>
        ModeDS20fps = 2,
    }
}
