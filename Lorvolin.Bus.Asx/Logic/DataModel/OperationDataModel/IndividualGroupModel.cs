/*
 * Extends CameraGroupModel with an Order position and a UserSeq that links the group to a user
 * record.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 個別グループのデータモデルクラス
    /// </summary>
    [Serializable]
    public class IndividualGroupModel : CameraGroupModel
    {
        public int Order { get; set; }
        public int UserSeq { get; set; }
    }
}
