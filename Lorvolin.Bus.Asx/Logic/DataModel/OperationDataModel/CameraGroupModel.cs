/*
 * Describes a camera group: names, a sequence number, a screen count, and a collection of entries
 * that starts empty but that its setter can replace, even with null.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 映像グループのデータモデルクラス
    /// </summary>
    [Serializable]
    public class CameraGroupModel
    {
        public Collection<CameraGroupDataModel> CameraGroupData { get; set; } = new Collection<CameraGroupDataModel>();
        public string GroupDetail { get; set; }
        public string GroupName { get; set; }
        public int GroupSeq { get; set; }
        public int ScreenCount { get; set; }
    }
}
