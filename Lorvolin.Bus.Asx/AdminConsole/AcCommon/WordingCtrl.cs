/*
 * Loads wording tables from CSV files and returns display text by numeric ID. LoadFile parses
 * every file into a temporary dictionary, choosing one column per line through SplitCsv and
 * SelectColumn. It replaces the live table and sets the loaded flag only when every file was read.
 * GetWord then looks up that table, and throws WordingException while no load has yet succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 文言管理（words_*.csv の読込と文言IDによる取得）。
    /// CSV は 1行 1文言で「文言ID,言語0の文言,言語1の文言,...」（列の順は LanguageType の値）。
    /// 指定言語の列が空なら英語、次に日本語の文言を返す。
    /// </summary>
    public class WordingCtrl
    {
        /// <summary>
        /// 言語（別名は版ごとの呼び名）
        /// </summary>
        public enum LanguageType
        {
            /// <summary>
            /// The numeric value of each language is its CSV column minus one, because column 0
            /// holds the ID; reordering these members changes which column is read.
            /// </summary>
            Japanese = 0,
            English,
            French,
            German,
            Italian,
            Spanish,
            Russian,
            SimplifiedChinese,
            Thai,
            Vietnam,
            Portuguese,
            BrazilianPortuguese,
            TraditionalChinese,
            Korean,
            Czech,
            EnglishUK,
            Turkish,
            Minor,

            /// <summary>
            /// Each alias shares the value of a main member, so it reads the same column and adds
            /// no new language; Minor, at 17, is the highest distinct value.
            /// </summary>
            IDS_JAPANESE = Japanese,
            LANG_JPN = Japanese,
            IDS_ENGLISH = English,
            LANG_ENG = English,
            LANG_EN = English,
            ENGLISH = English,
            ENG = English,
            LANG_FR = French,
            LANG_FRA = French,
            LANG_GER = German,
            LANG_RUS = Russian,
            LANG_TUR = Turkish,
            LANG_GE = German,
            DEU = German,
            LANG_IT = Italian,
            LANG_SP = Spanish,
            ZHO = SimplifiedChinese,
            Vietnamese = Vietnam,
            BRP = BrazilianPortuguese,
            LANG_CHT = TraditionalChinese,
            CHC = TraditionalChinese,
            KoreaHANGEUL = Korean,
            KoreaCHAR = Korean,
            LANG_CZ = Czech,
            ENGLISH_UK = EnglishUK,
        }

        /// <summary>
        /// 文言IDの基点
        /// </summary>
        public static class BaseId
        {
            /// <summary>共通文言（110000000～）</summary>
            public const int Commom = 110000000;
            /// <summary>Propエディタ文言（3000000～）</summary>
            public const int PropEditor = 3000000;
        }

        /// <summary>エラーコード：文言ファイル未読込</summary>
        public const int ErrNotLoaded = 1;

        /// <summary>
        /// The live table; a successful LoadFile replaces its whole contents.
        /// </summary>
        private readonly Dictionary<int, string> m_words = new Dictionary<int, string>();
        /// <summary>
        /// Stays false until the first successful LoadFile; a later failing load does not reset it.
        /// </summary>
        private bool m_loaded = false;

        /// <summary>
        /// 文言ファイル群を読み込む
        /// </summary>
        /// <param name="languageId">言語（LanguageType の値）</param>
        /// <param name="fileNames">文言ファイル（後のファイルが同じIDを上書きする）</param>
        /// <returns>0:成功 -1:ファイルが無い/読めない</returns>
        public int LoadFile(int languageId, string[] fileNames)
        {
            Dictionary<int, string> words = new Dictionary<int, string>();
            foreach (string fileName in fileNames)
            {
                if (!File.Exists(fileName))
                {
                    // A missing file ends the whole load before m_words is touched, so the
                    // previous table and loaded state stay as they were.
                    return -1;
                }
                try
                {
                    foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
                    {
                        // Blank lines and lines beginning with '#' are skipped; a '#' after
                        // leading spaces does not count, because StartsWith is checked on the
                        // untrimmed line.
                        if (0 == line.Trim().Length || line.StartsWith("#"))
                        {
                            continue;
                        }
                        List<string> cols = SplitCsv(line);
                        int id;
                        // A line whose first column is not an integer, such as a header row, is
                        // ignored instead of failing the load.
                        if (!int.TryParse(cols[0], out id))
                        {
                            continue;
                        }
                        // A later line or later file with the same ID overwrites the earlier text.
                        words[id] = SelectColumn(cols, languageId);
                    }
                }
                catch (IOException)
                {
                    // Only IOException is turned into -1; other exceptions from reading pass to
                    // the caller.
                    return -1;
                }
            }
            // The existing readonly dictionary is refilled instead of replaced, so the same
            // instance holds the new contents.
            m_words.Clear();
            foreach (KeyValuePair<int, string> kv in words)
            {
                m_words[kv.Key] = kv.Value;
            }
            m_loaded = true;
            return 0;
        }

        /// <summary>
        /// 文言を取得する（未定義のIDは空文字列）
        /// </summary>
        public string GetWord(int wordId)
        {
            // Calling before any successful LoadFile throws instead of returning empty text, which
            // tells "not loaded" apart from "unknown ID".
            if (!m_loaded)
            {
                throw new WordingException(ErrNotLoaded, wordId);
            }
            string word;
            if (m_words.TryGetValue(wordId, out word))
            {
                return word;
            }
            return string.Empty;
        }

        /// <summary>
        /// 文言を取得する（符号なしID）
        /// </summary>
        public string GetWord(uint wordId)
        {
            // Lets callers that hold unsigned IDs use the same table and the same loaded check.
            return GetWord((int)wordId);
        }

        private static string SelectColumn(List<string> cols, int languageId)
        {
            // Fallback order is the requested language, then English, then Japanese. E.g. with
            // languageId 2 (French) and the line "5,JA,Yes,", column 3 is empty, so column 2 gives
            // "Yes".
            int[] order = new int[] { languageId, (int)LanguageType.English, (int)LanguageType.Japanese };
            foreach (int lang in order)
            {
                // The column is the language value plus one because column 0 is the ID; a line
                // with fewer columns simply skips that language.
                int col = lang + 1;
                if (col < cols.Count && 0 < cols[col].Length)
                {
                    // A backslash followed by 'n' in the file becomes a real newline in the
                    // returned text.
                    return cols[col].Replace("\\n", "\n");
                }
            }
            // If no column in the order has text, the ID maps to an empty string, which GetWord
            // returns just as it does for an unknown ID.
            return string.Empty;
        }

        private static List<string> SplitCsv(string line)
        {
            List<string> cols = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            // Minimal CSV splitter: commas inside double quotes stay in the field, and a doubled
            // quote inside quotes gives one quote character.
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if ('"' == c)
                    {
                        // E.g. the quoted text "a""b" gives a"b; the index moves past the second
                        // quote so it is not read again.
                        if (i + 1 < line.Length && '"' == line[i + 1])
                        {
                            sb.Append('"');
                            i++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                else if ('"' == c)
                {
                    // The opening quote is not stored; a quote in the middle of an unquoted field
                    // also starts quoting from that point.
                    quoted = true;
                }
                else if (',' == c)
                {
                    cols.Add(sb.ToString());
                    sb.Length = 0;
                }
                else
                {
                    sb.Append(c);
                }
            }
            // The last field is added after the loop, so every line gives at least one column and
            // a trailing comma gives a final empty field.
            cols.Add(sb.ToString());
            return cols;
        }
    }
}
