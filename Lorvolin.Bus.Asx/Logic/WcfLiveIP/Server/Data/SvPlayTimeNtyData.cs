/*
 * Sends a searchTime DateTime with separate TimeZone and summertime integers. An unset searchTime
 * is DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvPlayTimeNtyData）
    /// </summary>
    [DataContract]
    public class SvPlayTimeNtyData
    {
        [DataMember]
        public int TimeZone;

        [DataMember]
        public DateTime searchTime;

        [DataMember]
        public int summertime;
    }
}
