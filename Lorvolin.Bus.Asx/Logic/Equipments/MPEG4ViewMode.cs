namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの表示モード(AxWebMedia.MPEG4ViewMode)
    /// </summary>
    public enum MPEG4ViewMode
    {
        /// <summary>
        /// 表示サイズに合わせる
        /// </summary>
        ReSize = 1,
    }
}
