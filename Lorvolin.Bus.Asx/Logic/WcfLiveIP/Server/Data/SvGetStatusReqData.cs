/*
 * Extends BaseData with three booleans and three integers, including two separate volume fields,
 * volume and volume2317. Every member is false or 0 until set.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvGetStatusReqData）
    /// </summary>
    [DataContract]
    public class SvGetStatusReqData : BaseData
    {
        [DataMember]
        public bool controlPanelChecked;

        [DataMember]
        public bool flgDownloadForm;

        [DataMember]
        public bool livePlay;

        [DataMember]
        public int soundState;

        [DataMember]
        public int volume;

        [DataMember]
        public int volume2317;
    }
}
