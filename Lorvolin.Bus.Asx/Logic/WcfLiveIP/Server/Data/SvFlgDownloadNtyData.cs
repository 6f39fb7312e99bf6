/*
 * Sends two integers, CtlPnlChk and flgDlForm, with no BaseData base and no nested types.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvFlgDownloadNtyData）
    /// </summary>
    [DataContract]
    public class SvFlgDownloadNtyData
    {
        [DataMember]
        public int CtlPnlChk;

        [DataMember]
        public int flgDlForm;
    }
}
