/*
 * Holds the two inputs for a gap-pattern lookup, a generation time and an equipment ID, with no
 * validation. Unset values are DateTime.MinValue and 0.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムラインバー歯抜けパターン情報DBの問い合わせのパラメタデータ
    /// </summary>
    public class TimeLineColErrorParam
    {
        #region プロパティ
        private DateTime _generateTime;
        private int _equipmentId;

        public DateTime GenerateTime
        {
            get { return _generateTime; }
            set { _generateTime = value; }
        }
        public int EquipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }
        #endregion
    }
}
