namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 録画の途切れイベントの使用(AxWebMedia.UseRecordGapEvent)
    /// </summary>
    public enum UseRecordGapEvent
    {
        /// <summary>
        /// 使用する
        /// </summary>
        Use = 1,
    }
}
