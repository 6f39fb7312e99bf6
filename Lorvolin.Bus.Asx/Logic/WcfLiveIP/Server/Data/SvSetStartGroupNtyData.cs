/*
 * Pairs a ConstantManager.CallControls value with an integer groupId. It has the same shape as
 * SvSetStartSequenceNtyData.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSetStartGroupNtyData）
    /// </summary>
    [DataContract]
    public class SvSetStartGroupNtyData
    {
        [DataMember]
        public ConstantManager.CallControls callControl;

        [DataMember]
        public int groupId;
    }
}
