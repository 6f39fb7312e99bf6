/*
 * Carries one integer, val, and nothing else over WCF.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSdBackupNtyData）
    /// </summary>
    [DataContract]
    public class SvSdBackupNtyData
    {
        [DataMember]
        public int val;
    }
}
