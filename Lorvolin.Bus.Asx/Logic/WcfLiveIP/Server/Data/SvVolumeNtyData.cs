/*
 * Sends one int, volume, for the volume notification; VolumeType travels beside it as a separate
 * argument of IServer.SvVolumeNty.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvVolumeNtyData）
    /// </summary>
    [DataContract]
    public class SvVolumeNtyData
    {
        public enum VolumeType
        {
            ASM_SRV_AUUDIO_VOLUME_TYPE,
            UnarchiveAdjust,
            UnarchiveMute,
            livevolume,
        }

        [DataMember]
        public int volume;
    }
}
