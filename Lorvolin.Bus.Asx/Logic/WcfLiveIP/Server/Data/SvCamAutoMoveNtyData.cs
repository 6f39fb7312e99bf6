using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamAutoMoveNtyData）
    /// </summary>
    [DataContract]
    public class SvCamAutoMoveNtyData
    {
        public enum MoveType
        {
            FOCUS,
            IRIS,
            NONE,
        }

        [DataMember]
        public int areaMode;

        [DataMember]
        public bool cu;

        [DataMember]
        public int selectArea;
    }
}
