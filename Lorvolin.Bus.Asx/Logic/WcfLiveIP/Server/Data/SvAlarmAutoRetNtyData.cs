/*
 * Carries an area mode and a monitaStateType integer; unlike most area payloads it does not derive
 * from BaseData.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAlarmAutoRetNtyData）
    /// </summary>
    [DataContract]
    public class SvAlarmAutoRetNtyData
    {
        [DataMember]
        public int areaMode;

        [DataMember]
        public int monitaStateType;
    }
}
