/*
 * Common area mode and selected area for server payloads; derived contracts inherit both members,
 * and these are serialized before the derived class's own members.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データの基底（対象の画面分割モードと選択エリア）
    /// </summary>
    [DataContract]
    public class BaseData
    {
        [DataMember]
        public int areaMode;

        [DataMember]
        public int selectArea;
    }
}
