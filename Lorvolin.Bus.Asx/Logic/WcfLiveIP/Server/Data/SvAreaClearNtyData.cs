/*
 * Names one area to clear with its own area field, not BaseData's selectArea.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAreaClearNtyData）
    /// </summary>
    [DataContract]
    public class SvAreaClearNtyData
    {
        [DataMember]
        public int area;
    }
}
