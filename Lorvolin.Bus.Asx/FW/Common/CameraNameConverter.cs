/*
 * Shortens camera catalog names to their model code.
 */
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// カメラ機種名の変換クラス
    /// </summary>
    public static class CameraNameConverter
    {
        /// <summary>
        /// 機種名の型番部分（英字＋数字）
        /// </summary>
        private static readonly Regex MODEL_CODE = new Regex(@"[A-Za-z]+\d+");

        /// <summary>
        /// カタログ名を短縮名にする（接頭辞「WV-」等と末尾の派生記号を除く。例：WV-S1570LN → S1570）
        /// </summary>
        /// <param name="catalogName">カタログ名</param>
        /// <returns>短縮名（型番が無い場合は元の名前）</returns>
        public static string ConvertShortName(string catalogName)
        {
            if (string.IsNullOrEmpty(catalogName))
            {
                return catalogName;
            }
            // Keeps the text after the last hyphen, or the whole name when there is no hyphen,
            // since LastIndexOf then gives -1. It then takes the first run of letters followed by
            // digits. For example, WV-S1570LN becomes S1570LN, then S1570.
            string name = catalogName.Substring(catalogName.LastIndexOf('-') + 1);
            Match match = MODEL_CODE.Match(name);
            // When the cut text holds no letters-then-digits run, as in "X-1570", the full
            // original catalog name is returned, not the cut text.
            return match.Success ? match.Value : catalogName;
        }
    }
}
