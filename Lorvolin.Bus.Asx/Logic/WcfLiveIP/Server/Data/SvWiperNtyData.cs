/*
 * Sends wiperType as an int for the wiper notification, and the nested Type, END or START, goes to
 * IServer.SvWiperNty as its own argument. A second nested enum, WiperType, is declared alongside
 * it.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvWiperNtyData）
    /// </summary>
    [DataContract]
    public class SvWiperNtyData : BaseData
    {
        public enum Type
        {
            END,
            START,
        }

        public enum WiperType
        {
            High_Speed,
            Intermittent_1,
            Intermittent_2,
            LowSpeed,
        }

        [DataMember]
        public int wiperType;
    }
}
