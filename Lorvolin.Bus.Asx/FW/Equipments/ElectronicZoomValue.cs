namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 電子ズーム率を表す
    /// </summary>
    public enum ElectronicZoomValue
    {
        /// <summary>
        /// 等倍
        /// </summary>
        X1 = 0,
        /// <summary>
        /// 2倍
        /// </summary>
        X2,
        /// <summary>
        /// 4倍
        /// </summary>
        X4,
        /// <summary>
        /// 8倍
        /// </summary>
        X8,
        /// <summary>他の版の呼び名(倍率の段階は同じ値)</summary>
        ONETIME = X1,
        TWOTIMES = X2,
        FOURTIMES = X4,
        EIGHTTIMES = X8,
        OneTimes = X1,
        Off = X1,
        On = X1,
        ElectronicZoomValue_MC1 = X1,
    }
}
