namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールのレート推定モード(AxWebMedia.RateEstimateMode)
    /// </summary>
    public enum RateEstimateMode
    {
        /// <summary>
        /// 自動調整
        /// </summary>
        AutoRateAdjustMode = 1,
    }
}
