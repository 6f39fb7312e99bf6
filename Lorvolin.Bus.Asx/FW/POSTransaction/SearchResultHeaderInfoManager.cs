/*
 * Loads the column headers of the search result list for one language. The constructor picks a
 * culture-specific XML file under the application xml path, reads each SearchResultHeaderInfo
 * element, and keeps the result in a dictionary keyed by header ID. Unknown cultures fall back to
 * the English file. A malformed element is skipped, and a later element with a repeated ID
 * replaces the earlier one. A missing or unreadable file throws out of the constructor.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Common;
using System.Xml;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    /// <summary>
    /// SearchResultHeaderInfoを管理するクラス
    /// </summary>
    public class SearchResultHeaderInfoManager
    {
        #region Field
        /// <summary>ヘッダ情報のパス</summary>
        private string FILENAME_JP = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_JP.xml";
        /// <summary>
        /// These paths are built per instance, from the path ConstantManager reports at
        /// construction time.
        /// </summary>
        private string FILENAME_EN = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_EN.xml";
        private string FILENAME_ES = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_ES.xml";
        private string FILENAME_FR = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_FR.xml";
        private string FILENAME_DE = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_DE.xml";
        private string FILENAME_IT = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_IT.xml";
        private string FILENAME_RU = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_RU.xml";
        private string FILENAME_CH = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_CH.xml";
        private string FILENAME_TH = ConstantManager.GetApplicationXmlPath() + "\\POS_SearchResult_Header_TH.xml";
        
        Dictionary<int, SearchResultHeaderInfo> _srHeaderInfoDic;
        #endregion Field

        #region Property

        /// <summary>
        /// Dictionary
        /// </summary>
        public Dictionary<int, SearchResultHeaderInfo> SrHeaderInfoDic
        {
            get { return _srHeaderInfoDic; }
        }
        #endregion
        #region Method

        /// <summary>
        /// 検索結果ヘッダ情報を取得する
        /// </summary>
        /// <param name="culture">言語設定</param>
        public SearchResultHeaderInfoManager(string culture)
        {
            // Headers are loaded once per instance; a new manager is needed to switch language or
            // pick up file changes.
            _srHeaderInfoDic = GetSearchResultHeaderInfo(culture);
        }

        /// <summary>
        /// 検索結果ヘッダ情報を取得する
        /// </summary>
        /// <param name="culture">言語設定</param>
        /// <returns>検索結果ヘッダ情報</returns>
        private Dictionary<int, SearchResultHeaderInfo> GetSearchResultHeaderInfo(string culture)
        {
            Dictionary<int, SearchResultHeaderInfo> tmpDic = new Dictionary<int, SearchResultHeaderInfo>();
            XmlDocument doc = new XmlDocument();

            string fileName = FILENAME_EN;

            // Matching is exact and case-sensitive. "ja" selects the Japanese file, but "ja-JP" or
            // "JA" fall through to English. Only "zh-CN" selects the Chinese file, so "zh-TW" also
            // gets English.
            switch (culture)
            {
                case "ja":
                    fileName = FILENAME_JP;
                    break;
                case "en":
                    fileName = FILENAME_EN;
                    break;
                case "es":
                    fileName = FILENAME_ES;
                    break;
                case "fr":
                    fileName = FILENAME_FR;
                    break;
                case "de":
                    fileName = FILENAME_DE;
                    break;
                case "it":
                    fileName = FILENAME_IT;
                    break;
                case "ru":
                    fileName = FILENAME_RU;
                    break;
                case "zh-CN":
                    fileName = FILENAME_CH;
                    break;
                case "th":
                    fileName = FILENAME_TH;
                    break;
                default:
                    fileName = FILENAME_EN;
                    break;
            }

            // There is no catch around Load, so a missing or malformed file propagates to the
            // constructor's caller.
            doc.Load(fileName);
            XmlNodeList nodes = ((XmlDocument)(doc.Clone())).GetElementsByTagName("SearchResultHeaderInfo");

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement element = (XmlElement)nodes.Item(i); ;
                try
                {
                    // A missing or non-numeric HeaderID makes int.Parse throw. The empty catch
                    // then skips that element without logging.
                    int id = int.Parse(element.GetAttribute("HeaderID"));
                    string title = element.GetAttribute("HeaderTitle").ToString();
                    SearchResultHeaderInfo info = new SearchResultHeaderInfo(id, title);

                    // Last one wins. Two elements with HeaderID 5 and titles "A" then "B" leave
                    // "B" in the dictionary.
                    if (tmpDic.ContainsKey(info.HeaderID))
                    {
                        tmpDic[info.HeaderID] = info;
                    }
                    else
                    {
                        tmpDic.Add(info.HeaderID, info);
                    }

                }
                catch
                {
                }
            }
            // May be empty if the file has no valid elements; it is never null.
            return tmpDic;
        }

        #endregion Method
    }
}
