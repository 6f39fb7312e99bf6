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
        X8
    }
}
