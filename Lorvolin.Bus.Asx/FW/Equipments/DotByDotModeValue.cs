namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// ドットバイドット表示モード
    /// </summary>
    public enum DotByDotModeValue
    {
        /// <summary>
        /// 無効
        /// </summary>
        OFF = 0,
        /// <summary>
        /// 有効
        /// </summary>
        ON = 1
    }
}
