/*
 * Audio mode enum in which many names alias the same value: 0 is off, 1 receive, 2 send, 3
 * interactive and 4 duplex. Values 5 to 12 are single distinct members. Because names share
 * values, ToString or Enum.GetName may return any alias of a value.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 音声モード
    /// </summary>
    public enum AudioMode
    {
        None = 0,
        Off = None,
        NoAudio = None,
        Disable = None,
        AudioModeOFF = None,
        Receive = 1,
        In = Receive,
        Listen = Receive,
        RX = Receive,
        AudioModeIn = Receive,
        Send = 2,
        Out = Send,
        Talk = Send,
        Transmission = Send,
        TRX = Send,
        AudioModeOut = Send,
        Interactive = 3,
        InOut = Interactive,
        /// <summary>
        /// TwoWay takes DuplexTalk's value 4, so it compares equal to InOutFull rather than to
        /// InOut or Both (3).
        /// </summary>
        TwoWay = DuplexTalk,
        Both = Interactive,
        AlternateCommunication = Interactive,
        ReceiveTransmission = Interactive,
        AudioModeInteractive = Interactive,
        AudioModeInOut = Interactive,
        DuplexTalk = 4,
        InOutFull = DuplexTalk,
        One = 5,
        Two = 6,
        ClientSpeaker = 7,
        CameraLoudSpeaker = 8,
        G726 = 9,
        L16 = 10,
        M8K = 11,
        AAC = 12
    }
}
