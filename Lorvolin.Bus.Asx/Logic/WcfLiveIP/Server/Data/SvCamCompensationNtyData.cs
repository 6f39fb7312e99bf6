using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamCompensationNtyData）
    /// </summary>
    [DataContract]
    public class SvCamCompensationNtyData
    {
        public enum CompensationType
        {
            CompensationCorrectionNotify,
            CompensationOff,
            CompensationOn,
        }

        [DataMember]
        public int areaMode;

        [DataMember]
        public string compensationValue;

        [DataMember]
        public int selectArea;
    }
}
