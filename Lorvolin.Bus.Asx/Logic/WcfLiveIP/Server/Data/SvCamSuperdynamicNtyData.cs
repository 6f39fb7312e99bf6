/*
 * Serializes nothing beyond BaseData and nests SuperdynamicType, whose SuperdynamicOFF member is 0
 * and is what default(SuperdynamicType) yields.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamSuperdynamicNtyData）
    /// </summary>
    [DataContract]
    public class SvCamSuperdynamicNtyData : BaseData
    {
        public enum SuperdynamicType
        {
            SuperdynamicOFF,
            SuperdynamicON,
        }

    }
}
