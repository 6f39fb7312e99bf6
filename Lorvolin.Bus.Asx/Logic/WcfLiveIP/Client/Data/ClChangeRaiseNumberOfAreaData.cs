using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClChangeRaiseNumberOfAreaData）
    /// </summary>
    [DataContract]
    public class ClChangeRaiseNumberOfAreaData
    {
        [DataMember]
        public ConstantManager.CallControls callControl;

        [DataMember]
        public bool dewarpControlVisible;

        [DataMember]
        public bool disioration;

        [DataMember]
        public bool judgeImage;

        [DataMember]
        public int relatedOperation;
    }
}
