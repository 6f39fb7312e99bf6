namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの表示方向(AxWebMedia.ShowMode)
    /// </summary>
    public enum ShowMode
    {
        /// <summary>
        /// 順方向の再生
        /// </summary>
        ShowModePlay = 1,
        /// <summary>
        /// 逆方向の再生
        /// </summary>
        ShowModeBack = 2,
    }
}
