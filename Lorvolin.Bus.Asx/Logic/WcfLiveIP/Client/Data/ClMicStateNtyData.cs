/*
 * Defines only the MicType enum, used as micStateNtyData in ClGetStatusNtyData; the class itself
 * has no data members.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClMicStateNtyData）
    /// </summary>
    [DataContract]
    public class ClMicStateNtyData
    {
        public enum MicType
        {
            BUSY,
            IDLE,
            MUTE,
            NON,
            None,
            OK,
            OK_GOUT,
            TX_OFF,
            off,
        }
    }
}
