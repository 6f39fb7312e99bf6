/*
 * Carries a list of PlayAreaInfoData, a playTime with its timeZone and summertime integers, and
 * screenCount and selectArea. The list is null until assigned, and playTime defaults to
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvPlayMultiNtyData）
    /// </summary>
    [DataContract]
    public class SvPlayMultiNtyData
    {
        [DataMember]
        public List<PlayAreaInfoData> areaInfo;

        [DataMember]
        public DateTime playTime;

        [DataMember]
        public int screenCount;

        [DataMember]
        public int selectArea;

        [DataMember]
        public int summertime;

        [DataMember]
        public int timeZone;
    }
}
