/*
 * Exposes one shared instance whose GetAsInt adds the CroppingLayout_ prefix to each name and
 * hands the lookup to ConstantManager, so callers pass only the short name.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 切り出し表示(クロッピング)の画面構成の定数
    /// 定数定義(constant.xml)の CroppingLayout_{名前} を読む
    /// </summary>
    public class CroppingLayoutManager
    {
        private static readonly CroppingLayoutManager _instance = new CroppingLayoutManager();

        /// <summary>
        /// CroppingLayoutManagerのInstanceを返却
        /// </summary>
        public static CroppingLayoutManager Instance
        {
            get { return _instance; }
        }

        private CroppingLayoutManager()
        {
        }

        /// <summary>
        /// 名前に対応する値をintとして返す
        /// </summary>
        /// <param name="name">名前(ResolutionWidth など)</param>
        public int GetAsInt(string name)
        {
            // For example, ResolutionWidth is read as CroppingLayout_ResolutionWidth.
            return ConstantManager.Instance.GetAsInt("CroppingLayout_" + name);
        }
    }
}
