/*
 * Argument of ClCheckExclusionControlNty, the only callback in IClient that returns a value
 * (bool); it carries just a CallControls value.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClCheckExclusionControlNtyData）
    /// </summary>
    [DataContract]
    public class ClCheckExclusionControlNtyData
    {
        [DataMember]
        public ConstantManager.CallControls callControl;
    }
}
