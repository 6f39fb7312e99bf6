/*
 * Loads an XML file and reads element text by an XPath relative to the root element. Load keeps
 * the previous document when reading fails and returns false for I/O, parse and access errors.
 * GetText returns false without changing text when nothing has been loaded or when the path
 * matches no node.
 */
using System;
using System.IO;
using System.Xml;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// XMLドキュメント読込（ルート要素からの相対パスでテキストを取得する）
    /// </summary>
    public class XmlDoc
    {
        private XmlDocument m_doc = null;

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <returns>true:成功</returns>
        public bool Load(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // The field is assigned only after a full parse, so a failed load never leaves a
                // half-read document in place.
                m_doc = doc;
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// "A/B" 形式のパスの要素テキストを取得する
        /// </summary>
        /// <returns>true:要素あり</returns>
        public bool GetText(string path, ref string text)
        {
            if (null == m_doc || null == m_doc.DocumentElement)
            {
                return false;
            }
            // The path is relative to the root, so "A/B" finds the first B child of an A child of
            // the root; the root's own name is not part of the path.
            XmlNode node = m_doc.DocumentElement.SelectSingleNode(path);
            if (null == node)
            {
                return false;
            }
            // InnerText joins all descendant text, so an element that has child elements returns
            // their combined text.
            text = node.InnerText;
            return true;
        }
    }
}
