namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// スムーズ倍速再生(AxWebMedia.SmoothFastPlay)
    /// </summary>
    public enum SmoothFastPlayMode
    {
        /// <summary>
        /// オフ
        /// </summary>
        Off = 0,
        /// <summary>
        /// オン
        /// </summary>
        ON = 1,
    }
}
