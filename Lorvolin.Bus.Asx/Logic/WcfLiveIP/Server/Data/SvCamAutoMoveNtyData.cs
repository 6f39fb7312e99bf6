using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamAutoMoveNtyData）
    /// </summary>
    [DataContract]
    public class SvCamAutoMoveNtyData : BaseData
    {
        public enum MoveType
        {
            FOCUS,
            IRIS,
            NONE,
        }

        [DataMember]
        public bool cu;
    }
}
