/*
 * Loads the search-condition choices for one culture from the XML file each time it is asked and
 * keeps the last list loaded, so CheckList reports on the most recent load. Only the single
 * Instance exists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// POS検索条件の選択肢の定義(aplxml の POS_SearchCondition.xml)を読む
    /// 書式: &lt;SearchCondition MainItem="番号" Key="POS_SEARCH_CONDITION_*" Culture="言語" Resource="表示文字列"/&gt;
    /// (定義ファイルはリポジトリに無い)
    /// </summary>
    public class DefaultSearchConditionManager
    {
        private static readonly DefaultSearchConditionManager _instance = new DefaultSearchConditionManager();

        /// <summary>
        /// Replaced on every load, never appended to; it is empty before the first load, so
        /// CheckList returns false until then.
        /// </summary>
        private List<SearchConditionComboBoxItem> _list = new List<SearchConditionComboBoxItem>();

        public static DefaultSearchConditionManager Instance
        {
            get { return _instance; }
        }

        private DefaultSearchConditionManager()
        {
        }

        /// <summary>
        /// 言語の選択肢を定義ファイルから読む(読めなければ空)
        /// </summary>
        public List<SearchConditionComboBoxItem> GetSearchConditionComboBoxItemResource(string culture)
        {
            var list = new List<SearchConditionComboBoxItem>();
            try
            {
                var document = new XmlDocument();
                // The file is read again on every call, so any change to it shows up on the next
                // call.
                document.Load(SearchConditionLineupManager.GetApplicationXmlPath() + "\\POS_SearchCondition.xml");
                foreach (XmlElement element in document.GetElementsByTagName("SearchCondition"))
                {
                    // The comparison is exact and case-sensitive, so "ja-JP" does not match
                    // "ja-jp"; an element with no Culture attribute reads as "".
                    if (element.GetAttribute("Culture") == culture)
                    {
                        // A MainItem that is not an integer throws FormatException. Items added
                        // before it are kept, so the caller gets a partial list.
                        list.Add(new SearchConditionComboBoxItem(int.Parse(element.GetAttribute("MainItem")), element.GetAttribute("Key"), element.GetAttribute("Resource")));
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; execution continues and stores whatever was
                // collected.
                APLog.Print("DefaultSearchConditionManager", APLog.LogLevel.Config, "GetSearchConditionComboBoxItemResource() " + ex.Message);
            }
            _list = list;
            return list;
        }

        /// <summary>
        /// 最後に読んだ選択肢があるか
        /// </summary>
        public bool CheckList()
        {
            return _list.Count > 0;
        }
    }
}
