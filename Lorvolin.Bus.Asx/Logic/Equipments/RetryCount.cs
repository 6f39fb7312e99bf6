namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの再接続回数(AxWebMedia.RetryCount)
    /// </summary>
    public enum RetryCount
    {
        /// <summary>
        /// 再接続し続ける
        /// </summary>
        RetryCountContinue = -1,
    }
}
