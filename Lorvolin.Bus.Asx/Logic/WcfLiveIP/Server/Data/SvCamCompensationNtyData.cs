/*
 * Adds compensationValue as a string to BaseData's area members, so any numeric reading of it is
 * left to the receiver; CompensationType is not a member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamCompensationNtyData）
    /// </summary>
    [DataContract]
    public class SvCamCompensationNtyData : BaseData
    {
        public enum CompensationType
        {
            CompensationCorrectionNotify,
            CompensationOff,
            CompensationOn,
        }

        [DataMember]
        public string compensationValue;
    }
}
