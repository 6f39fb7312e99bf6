/*
 * Carries the X-Status entries that JsonUtil.PostJson splits from a reply, for the caller to
 * check.
 */
namespace PersonRegist
{
    /// <summary>
    /// インターフェース呼出し結果のステータス（応答ヘッダー X-Status をカンマで区切ったもの）
    /// </summary>
    public class InterfaceHeader
    {
        public string[] XStatus { get; set; }

        public InterfaceHeader()
        {
            // Starting as RES_NG makes any call that never sets X-Status read as a failure.
            XStatus = new string[] { FaceMatchingConst.RES_NG };
        }
    }
}
