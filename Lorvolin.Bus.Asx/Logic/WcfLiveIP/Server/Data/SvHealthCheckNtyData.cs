/*
 * Sends an equipmentID and nests HealthCheckSetType, in which HealthCheckNg is 0, so an
 * uninitialized value of that enum reads as HealthCheckNg.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvHealthCheckNtyData）
    /// </summary>
    [DataContract]
    public class SvHealthCheckNtyData
    {
        public enum HealthCheckSetType
        {
            HealthCheckNg,
            HealthCheckOk,
        }

        [DataMember]
        public int equipmentID;
    }
}
