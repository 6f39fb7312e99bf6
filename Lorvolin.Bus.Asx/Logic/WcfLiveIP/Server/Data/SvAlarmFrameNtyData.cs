/*
 * Describes an alarm frame on one area: the area, an unsigned color, an effect flag and a mode; a
 * color held in a signed int needs a cast.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAlarmFrameNtyData）
    /// </summary>
    [DataContract]
    public class SvAlarmFrameNtyData
    {
        [DataMember]
        public int area;

        [DataMember]
        public uint color;

        [DataMember]
        public bool effect;

        [DataMember]
        public int mode;
    }
}
