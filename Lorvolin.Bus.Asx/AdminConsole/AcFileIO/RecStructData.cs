/*
 * Carries one setting value for text conversion: four item-name wording IDs, two indexes and one
 * display format per index, each -1 when absent, plus the dotted key name, which starts empty, and
 * the value string, which starts null.
 */
namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// 設定ファイルの1値（テキスト変換用）
    /// </summary>
    public class RecStructData
    {
        /// <summary>項目名の文言ID（-1 は無し）</summary>
        public int Id1 = -1;
        public int Id2 = -1;
        public int Id3 = -1;
        public int Id4 = -1;
        /// <summary>1次元目の添字（-1 は無し）</summary>
        public int Index1 = -1;
        /// <summary>2次元目の添字（-1 は無し）</summary>
        public int Index2 = -1;
        /// <summary>添字の表示形式（eConvertType、-1 は無し）</summary>
        public int Format1 = (int)eConvertType.NONE;
        public int Format2 = (int)eConvertType.NONE;
        /// <summary>キー名（"プロパティID.添字1.添字2"）</summary>
        public string StrName = string.Empty;
        /// <summary>値の文字列</summary>
        public string Val = null;
    }
}
