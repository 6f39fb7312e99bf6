/*
 * Argument of ClGroupChangeNty: a group number together with a CallControls value.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClGroupChangeNtyData）
    /// </summary>
    [DataContract]
    public class ClGroupChangeNtyData
    {
        [DataMember]
        public int GroupNo;

        [DataMember]
        public ConstantManager.CallControls callControl;
    }
}
