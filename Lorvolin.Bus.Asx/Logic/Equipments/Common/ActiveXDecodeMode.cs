namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaのMPEG-4表示モード(MPEG4ViewMode)
    /// </summary>
    public enum ActiveXDecodeMode
    {
        /// <summary>
        /// 最大速度で表示
        /// </summary>
        MaxSpeedFast = 0,
    }
}
