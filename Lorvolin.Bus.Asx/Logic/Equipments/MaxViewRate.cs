namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの上限表示レート(AxWebMedia.MaxViewRate)
    /// </summary>
    public enum MaxViewRate
    {
        /// <summary>
        /// 上限なし
        /// </summary>
        Max = 0,
    }
}
