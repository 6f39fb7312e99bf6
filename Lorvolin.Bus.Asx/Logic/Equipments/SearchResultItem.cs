using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 検索結果1件
    /// </summary>
    public class SearchResultItem
    {
        /// <summary>
        /// 機器ID
        /// </summary>
        public int EquipmentId { get; set; }

        /// <summary>
        /// カメラID
        /// </summary>
        public int CameraId { get; set; }

        /// <summary>
        /// チャンネル
        /// </summary>
        public int ChannelId { get; set; }

        /// <summary>
        /// 記録日時
        /// </summary>
        public AsDateTime RecordDateTime { get; set; }

        /// <summary>
        /// 記録要因
        /// </summary>
        public string RecordTrigger { get; set; }

        /// <summary>
        /// テキストの有無(0:無し 1:有り 2:表示しない)
        /// </summary>
        public int TextExistence { get; set; }

        /// <summary>
        /// ストリーム(1～2)
        /// </summary>
        public int StreamType { get; set; }
    }
}
