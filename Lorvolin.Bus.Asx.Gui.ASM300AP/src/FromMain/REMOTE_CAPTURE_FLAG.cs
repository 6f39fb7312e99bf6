namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// 検索結果のヘッダ情報(SearchResultHeaderInfoManager)の種別
    /// </summary>
    public class REMOTE_CAPTURE_FLAG
    {
        /// <summary>
        /// ヘッダID(POS は検索結果一覧の先頭列のヘッダ 0。値は製品の値ではない)
        /// </summary>
        public enum TYPE
        {
            POS = 0,
        }
    }
}
