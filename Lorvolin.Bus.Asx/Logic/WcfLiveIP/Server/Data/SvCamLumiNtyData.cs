/*
 * Only BaseData's area members are sent; LumiType (UP 0, DOWN 1, STOP 2) is declared here but is
 * not a member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamLumiNtyData）
    /// </summary>
    [DataContract]
    public class SvCamLumiNtyData : BaseData
    {
        public enum LumiType
        {
            UP,
            DOWN,
            STOP,
        }

    }
}
