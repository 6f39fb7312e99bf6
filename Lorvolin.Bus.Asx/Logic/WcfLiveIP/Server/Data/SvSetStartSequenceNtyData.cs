/*
 * Pairs a ConstantManager.CallControls value with an integer sequenceId. Like
 * SvSetStartGroupNtyData, it does not derive from BaseData.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSetStartSequenceNtyData）
    /// </summary>
    [DataContract]
    public class SvSetStartSequenceNtyData
    {
        [DataMember]
        public ConstantManager.CallControls callControl;

        [DataMember]
        public int sequenceId;
    }
}
