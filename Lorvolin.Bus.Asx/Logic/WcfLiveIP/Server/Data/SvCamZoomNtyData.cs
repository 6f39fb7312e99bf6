/*
 * Nests ZoomType on top of BaseData, with TELE, WIDE, STOP and RESET numbered 0 to 3. Moving any
 * member renumbers the ones after it.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamZoomNtyData）
    /// </summary>
    [DataContract]
    public class SvCamZoomNtyData : BaseData
    {
        public enum ZoomType
        {
            TELE,
            WIDE,
            STOP,
            RESET,
        }

    }
}
