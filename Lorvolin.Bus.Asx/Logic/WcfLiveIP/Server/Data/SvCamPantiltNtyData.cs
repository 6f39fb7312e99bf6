/*
 * Adds X and Y integers, with no range check, to BaseData's area members; PantiltPantiltType
 * (START 0, END 1) is declared here but is not a member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamPantiltNtyData）
    /// </summary>
    [DataContract]
    public class SvCamPantiltNtyData : BaseData
    {
        public enum PantiltPantiltType
        {
            START,
            END,
        }

        [DataMember]
        public int X;

        [DataMember]
        public int Y;

    }
}
