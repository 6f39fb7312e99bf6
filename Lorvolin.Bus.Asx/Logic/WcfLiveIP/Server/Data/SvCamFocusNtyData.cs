/*
 * Only BaseData's area members are sent; FocusType (NEAR 0, FAR 1, STOP 2) is declared here but is
 * not a member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamFocusNtyData）
    /// </summary>
    [DataContract]
    public class SvCamFocusNtyData : BaseData
    {
        public enum FocusType
        {
            NEAR,
            FAR,
            STOP,
        }

    }
}
