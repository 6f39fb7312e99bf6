namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ドットバイドット表示モード(IVideoActiveX.DotByDotMode)
    /// </summary>
    public enum DotByDotMode
    {
        /// <summary>
        /// 有効
        /// </summary>
        DotByDotOn = 1,
    }
}
