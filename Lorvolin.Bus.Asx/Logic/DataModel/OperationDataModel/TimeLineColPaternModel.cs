/*
 * Pairs a gap-pattern index with a draw flag, both given at construction. There is no
 * parameterless constructor, so callers must always supply both values.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    public class TimeLineColPaternModel
    {
        #region プロパティ
        /// <summary>
        /// Neither value is range-checked, and the public setters let both be changed after
        /// construction.
        /// </summary>
        private int _idx;
        private int _dir;

        /// <summary>
        /// index
        /// </summary>
        public int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        /// <summary>
        /// 1:帯を描画する。0:空白
        /// </summary>
        public int Dir
        {
            get { return _dir; }
            set { _dir = value; }
        } 
        #endregion

        /// <summary>
        ///  コンストラクタ。
        /// </summary>
        /// <param name="idx">歯抜けパターンのindex</param>
        /// <param name="dir">1:帯を描画する。0:空白</param>
        public TimeLineColPaternModel(int idx, int dir)
        {
            _idx = idx;
            _dir = dir;
        }
    }
}
