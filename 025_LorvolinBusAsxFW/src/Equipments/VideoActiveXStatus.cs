namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// ActiveXの動作状態を表す
    /// </summary>
    public enum VideoActiveXStatus
    {
        /// <summary>
        /// 画像の読込が行われていない状態
        /// </summary>
        None,
        /// <summary>
        /// ライブ表示中
        /// </summary>
        Live,
        /// <summary>
        /// 再生表示中
        /// </summary>
        Play,
        NoOperation = None,
        Playback = Play,
        Pause,
        Offline,
        Ready,
        IDLE = None,
        Non = None,
        Normal = None,
    }
}
