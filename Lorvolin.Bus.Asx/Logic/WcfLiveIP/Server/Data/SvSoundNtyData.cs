/*
 * Carries one int, val, as the data contract for the sound notification, with SoundType sent
 * beside it as a separate argument.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSoundNtyData）
    /// </summary>
    [DataContract]
    public class SvSoundNtyData
    {
        public enum SoundType
        {
            SoundReceived,
            SoundSend,
        }

        [DataMember]
        public int val;
    }
}
