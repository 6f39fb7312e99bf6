/*
 * Declares no data members and only nests SendType, with Send at 0, Start at 1 and Stop at 2.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvImageSendNtyData）
    /// </summary>
    [DataContract]
    public class SvImageSendNtyData
    {
        public enum SendType
        {
            Send,
            Start,
            Stop,
        }
    }
}
