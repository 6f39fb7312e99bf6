/*
 * Extends BaseData with a callControl value typed by ConstantManager.CallControls and an integer
 * relatedOperation, both sent as data members.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvChangeRaiseNumberOfAreaData）
    /// </summary>
    [DataContract]
    public class SvChangeRaiseNumberOfAreaData : BaseData
    {
        [DataMember]
        public ConstantManager.CallControls callControl;

        [DataMember]
        public int relatedOperation;
    }
}
