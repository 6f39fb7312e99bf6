/*
 * Holds, in one shared instance, the alarm categories from alarmcategory.xml, each mapped to its
 * message-ID ranges and the alarm kind of each range. Load parses the file into a fresh table and
 * swaps it in only at the end, so a failed load leaves the previous table in use. Callers check a
 * category with ContainsCategoryKey before asking GetRangeTable for its ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// アラームカテゴリ定義（alarmcategory.xml）を管理するクラス
    /// カテゴリごとに、メッセージIDの範囲とその範囲のアラームの種類を持ちます。
    /// </summary>
    public class AlarmCategoryManager
    {
        /// <summary>
        /// メッセージIDの範囲とアラームの種類
        /// </summary>
        public class RangeData
        {
            /// <summary>最小メッセージID</summary>
            public int Min { get; set; }
            /// <summary>最大メッセージID</summary>
            public int Max { get; set; }
            /// <summary>アラームの種類</summary>
            public PanapKind Kind { get; set; }
        }

        private const string FILE_NAME = "alarmcategory.xml";

        private static readonly AlarmCategoryManager _instance = new AlarmCategoryManager();

        /// <summary>
        /// Keyed by each category's value attribute. The inner dictionary is keyed 0, 1, 2… in the
        /// order the range elements appear. The table is empty until Load succeeds.
        /// </summary>
        private Dictionary<int, Dictionary<int, RangeData>> _categoryTable = new Dictionary<int, Dictionary<int, RangeData>>();

        private AlarmCategoryManager()
        {
        }

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static AlarmCategoryManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 定義ファイルを読み込みます。
        /// </summary>
        public void Load()
        {
            Dictionary<int, Dictionary<int, RangeData>> table = new Dictionary<int, Dictionary<int, RangeData>>();
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), FILE_NAME);
            // A missing file, a missing value, min or max attribute, or a kind that does not match
            // a PanapKind name exactly (case included) throws before _categoryTable is replaced.
            foreach (XElement category in XDocument.Load(path).Root.Elements("category"))
            {
                Dictionary<int, RangeData> ranges = new Dictionary<int, RangeData>();
                foreach (XElement range in category.Elements("range"))
                {
                    ranges.Add(ranges.Count, new RangeData
                    {
                        Min = (int)range.Attribute("min"),
                        Max = (int)range.Attribute("max"),
                        Kind = (PanapKind)Enum.Parse(typeof(PanapKind), (string)range.Attribute("kind"))
                    });
                }
                // The indexer is used rather than Add, so a category repeated in the file keeps
                // only its last definition.
                table[(int)category.Attribute("value")] = ranges;
            }
            _categoryTable = table;
            APLog.Print("AlarmCategoryManager.Load", APLog.LogLevel.Information, "Count=" + table.Count);
        }

        /// <summary>
        /// カテゴリが定義されているかどうかを返します。
        /// </summary>
        /// <param name="category">カテゴリ</param>
        public bool ContainsCategoryKey(int category)
        {
            return _categoryTable.ContainsKey(category);
        }

        /// <summary>
        /// カテゴリのメッセージID範囲の一覧を取得します。
        /// </summary>
        /// <param name="category">カテゴリ</param>
        public Dictionary<int, RangeData> GetRangeTable(int category)
        {
            // Throws KeyNotFoundException for an unknown category. The dictionary returned is the
            // stored one, not a copy, so changes made by a caller alter the shared table.
            return _categoryTable[category];
        }
    }
}
