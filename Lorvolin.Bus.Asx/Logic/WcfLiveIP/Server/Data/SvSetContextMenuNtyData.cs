/*
 * Has no data members and only nests ContextMenuType, eight names from CMN at 0 through
 * ThumbNailDisplayVisible at 7. DEFAULT is 2, so default(ContextMenuType) is CMN rather than
 * DEFAULT.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSetContextMenuNtyData）
    /// </summary>
    [DataContract]
    public class SvSetContextMenuNtyData
    {
        public enum ContextMenuType
        {
            CMN,
            ContextMenuSeqReady,
            DEFAULT,
            FULLSCREEN,
            LIVE,
            OPE,
            STATIONS_MONITORING,
            ThumbNailDisplayVisible,
        }
    }
}
