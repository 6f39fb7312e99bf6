namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 設定XML（AdminConsoleConfig.xml）の操作
    /// </summary>
    public class XmlCtrl
    {
        private readonly XmlDoc m_doc = new XmlDoc();

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        public bool Load(string path)
        {
            return m_doc.Load(path);
        }

        /// <summary>
        /// タグのテキストを取得する（無ければ text は変更しない）
        /// </summary>
        /// <returns>true:タグあり</returns>
        public bool GetXmlText2(string tag, ref string text)
        {
            return m_doc.GetText(tag, ref text);
        }
    }
}
