using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvRadarTransmitNtyData）
    /// </summary>
    [DataContract]
    public class SvRadarTransmitNtyData
    {
        public enum Type
        {
            END,
            START,
        }

        [DataMember]
        public int areaMode;

        [DataMember]
        public int selectArea;
    }
}
