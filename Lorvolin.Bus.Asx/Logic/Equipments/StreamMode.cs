namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 再生するストリーム(IVideoActiveX.StreamType/ExecStreamType)
    /// </summary>
    public enum StreamMode
    {
        /// <summary>
        /// 既定のストリーム
        /// </summary>
        StreamMode1 = 1,
        /// <summary>
        /// ストリーム1
        /// </summary>
        StreamMode2 = 2,
        /// <summary>
        /// ストリーム2(サブストリーム)
        /// </summary>
        StreamMode3 = 3,
    }
}
