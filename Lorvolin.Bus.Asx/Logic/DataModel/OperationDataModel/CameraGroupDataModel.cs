/*
 * Carries one video entry of a camera group as plain settable values, with no methods or checks;
 * strings start null, numbers start at 0, and UnavailableAICamera starts false.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 映像グループ内映像のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CameraGroupDataModel
    {
        public int AreaNo { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public string CatalogName { get; set; }
        public int ChannelId { get; set; }
        public int CompressType { get; set; }
        public int EquipmentId { get; set; }
        public int GetTarget { get; set; }
        public int GroupInfoSeq { get; set; }
        public int GroupSeq { get; set; }
        public int PanTiltType { get; set; }
        public bool UnavailableAICamera { get; set; }
        public string VersionNo { get; set; }
    }
}
