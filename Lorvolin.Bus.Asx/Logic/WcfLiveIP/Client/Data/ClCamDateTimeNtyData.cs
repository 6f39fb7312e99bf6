/*
 * Carries a time together with a separate summertime flag and a timeZone integer; it is sent alone
 * and also nested in ClGetStatusNtyData as camDateTimeNtyData.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClCamDateTimeNtyData）
    /// </summary>
    [DataContract]
    public class ClCamDateTimeNtyData
    {
        [DataMember]
        public DateTime selectAreaTime;

        [DataMember]
        public bool summertime;

        [DataMember]
        public int timeZone;
    }
}
