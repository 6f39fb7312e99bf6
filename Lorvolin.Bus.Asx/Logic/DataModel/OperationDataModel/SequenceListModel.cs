/*
 * Names a sequence and holds its camera groups in order. SeqCameraGroupData starts empty and can
 * also hold IndividualGroupModel items, because that type derives from CameraGroupModel.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// シーケンス一覧のデータモデルクラス
    /// </summary>
    [Serializable]
    public class SequenceListModel
    {
        public Collection<CameraGroupModel> SeqCameraGroupData { get; set; } = new Collection<CameraGroupModel>();
        public string SequenceName { get; set; }
        public int SequenceSeq { get; set; }
    }
}
