/*
 * Lists video display states with distinct values None 0, Live 1 and Play 2, plus aliases that
 * share those values; an implicit member takes the previous member's value plus one.
 */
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
        /// <summary>H.265カメラの版の呼び名(切断)</summary>
        DISCONNECT = None,
        /// <summary>
        /// ライブ表示中
        /// </summary>
        Live,
        /// <summary>H.265カメラの版の呼び名(ライブ開始)</summary>
        START = Live,
        /// <summary>
        /// 再生表示中
        /// </summary>
        Play,
        NoOperation = None,
        NotConnect = None,
        Connect = Live,
        Playback = Play,
        /// <summary>
        /// Playback equals Play, which is 2, so Pause, Offline and Ready become 3, 4 and 5.
        /// </summary>
        Pause,
        Offline,
        Ready,
        IDLE = None,
        Non = None,
        Free = None,
        Normal = None,
    }
}
