/*
 * Carries a direct string and pan, tilt and zoom integers alongside BaseData. The nested
 * PantiltType lists END before START, so END is 0 and the default.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCtrlerPantiltNtyData）
    /// </summary>
    [DataContract]
    public class SvCtrlerPantiltNtyData : BaseData
    {
        public enum PantiltType
        {
            END,
            START,
        }

        [DataMember]
        public string direct;

        [DataMember]
        public int pan;

        [DataMember]
        public int tilt;

        [DataMember]
        public int zoom;
    }
}
