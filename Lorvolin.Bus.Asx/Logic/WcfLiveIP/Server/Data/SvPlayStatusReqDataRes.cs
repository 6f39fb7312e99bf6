/*
 * Returns a result flag, playback mode and speed, and a playTime accompanied by timeZone and
 * summertime integers, plus selectFrame. Nothing inside the class ties these values to one
 * another.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvPlayStatusReqDataRes）
    /// </summary>
    [DataContract]
    public class SvPlayStatusReqDataRes
    {
        [DataMember]
        public int mode;

        [DataMember]
        public DateTime playTime;

        [DataMember]
        public bool result;

        [DataMember]
        public int speed;

        [DataMember]
        public int summertime;

        [DataMember]
        public int timeZone;

        /// <summary>選択枠の再生時刻が入っているか</summary>
        [DataMember]
        public bool selectFrame;
    }
}
