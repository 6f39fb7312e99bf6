/*
 * Payload of ClChangeRaiseNumberOfAreaNty, combining a CallControls value with display flags and a
 * relatedOperation number.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClChangeRaiseNumberOfAreaData）
    /// </summary>
    [DataContract]
    public class ClChangeRaiseNumberOfAreaData
    {
        [DataMember]
        public ConstantManager.CallControls callControl;

        [DataMember]
        public bool dewarpControlVisible;

        [DataMember]
        public bool disioration;

        [DataMember]
        public bool judgeImage;

        [DataMember]
        public int relatedOperation;

        /// <summary>
        /// Lets callers build an empty instance and set the fields one by one, as an alternative to
        /// the four-value constructor below.
        /// </summary>
        public ClChangeRaiseNumberOfAreaData()
        {
        }

        /// <summary>
        /// 運用画面が自分の画像エリアビューへ連携するときの値
        /// </summary>
        public ClChangeRaiseNumberOfAreaData(bool judgeImage, bool disioration, bool dewarpControlVisible, int relatedOperation)
        {
            // callControl is not set here and keeps the zero value of CallControls; neither
            // constructor runs on deserialization, because the serializer creates the object
            // without calling them.
            this.judgeImage = judgeImage;
            this.disioration = disioration;
            this.dewarpControlVisible = dewarpControlVisible;
            this.relatedOperation = relatedOperation;
        }
    }
}
