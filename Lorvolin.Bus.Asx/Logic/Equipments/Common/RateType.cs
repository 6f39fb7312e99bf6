namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// カメラ画像のアスペクト比(他の版の呼び名: RatioType)
    /// </summary>
    public enum RateType
    {
        /// <summary>
        /// 4:3
        /// </summary>
        Size4_3 = 0,
    }
}
