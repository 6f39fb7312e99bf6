/*
 * Defines only the AudioStatus enum; the class itself has no data members to serialize.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAudioStopNtyData）
    /// </summary>
    [DataContract]
    public class SvAudioStopNtyData
    {
        public enum AudioStatus
        {
            AUDIO_STOP,
            NOT_ALARM_PLAYING,
            OFF,
        }
    }
}
