/*
 * Defines only the SoundType enum, used as soundStateNtyData in ClGetStatusNtyData; the class has
 * no data members.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClSoundStateNtyData）
    /// </summary>
    [DataContract]
    public class ClSoundStateNtyData
    {
        public enum SoundType
        {
            AudioMute,
            AudioOff,
            INCOMING_1,
            /// <summary>
            /// Near-duplicate names such as off, SoundOff and AudioOff are each separate values, so
            /// comparisons must use the exact member.
            /// </summary>
            Mute,
            NON,
            Sound,
            SoundOff,
            SoundOn,
            off,
            on,
        }
    }
}
