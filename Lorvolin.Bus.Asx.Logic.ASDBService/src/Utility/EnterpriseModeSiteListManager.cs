/*
 * Keeps one XML site list in memory, shared through a lazily created singleton, and moves it to
 * and from a file under the common application data folder. Callers use Load to replace the list
 * from disk, Add or Del to edit it by url, and Write to save it. Nothing is saved until Write is
 * called. All four operations lock the same static object that Instance uses, so edits and saves
 * from several threads run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.FW.Utility
{
    /// <summary>
    /// 施工設定_EnterpriseMode 設定リスト（Enterprise Mode Site List の XML）の管理
    /// </summary>
    public class EnterpriseModeSiteListManager
    {
        private static object _syncRoot = new object();
        private static EnterpriseModeSiteListManager _instance;

        /// <summary>設定リストファイル</summary>
        private static readonly string FILE_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
            + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\setting\\EnterpriseModeSiteList.xml", "\\garsaVik\\ASM300\\setting\\EnterpriseModeSiteList.xml");

        /// <summary>設定リスト</summary>
        private XElement _siteList = new XElement("site-list", new XAttribute("version", 1));

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static EnterpriseModeSiteListManager Instance
        {
            get
            {
                // The null check runs both before and inside the lock, so threads racing on first
                // use still create only one instance.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new EnterpriseModeSiteListManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 設定リストをファイルから読み込む（ファイルがなければ空）
        /// </summary>
        public void Load()
        {
            lock (_syncRoot)
            {
                // Either branch replaces the current element, so unsaved edits are discarded. A
                // missing file gives an empty site-list with version 1.
                _siteList = File.Exists(FILE_PATH)
                    ? XDocument.Load(FILE_PATH).Root
                    : new XElement("site-list", new XAttribute("version", 1));
            }
        }

        /// <summary>
        /// サイトを追加する（同じURLは置き換える）
        /// </summary>
        /// <returns>true:追加</returns>
        public bool Add(string url, string compatMode, string openIn)
        {
            lock (_syncRoot)
            {
                // Removing first leaves exactly one site with this url after the add, even if the
                // loaded file held several. Adding the same url twice keeps only the newer values.
                Del(url);
                _siteList.Add(new XElement("site", new XAttribute("url", url),
                    new XElement("compat-mode", compatMode), new XElement("open-in", openIn)));
                // Always true. Failures show up as exceptions, not as a false result.
                return true;
            }
        }

        /// <summary>
        /// サイトを削除する
        /// </summary>
        public void Del(string url)
        {
            lock (_syncRoot)
            {
                // Removes every site whose url attribute matches exactly, using C#'s
                // case-sensitive ordinal string comparison. An unknown url removes nothing.
                _siteList.Elements("site").Where(site => (string)site.Attribute("url") == url).Remove();
            }
        }

        /// <summary>
        /// 設定リストをファイルへ書き込む
        /// </summary>
        /// <returns>true:成功</returns>
        public bool Write()
        {
            lock (_syncRoot)
            {
                // Creates the setting folder when it is absent, so Save can write the file. The
                // existing file is overwritten.
                Directory.CreateDirectory(Path.GetDirectoryName(FILE_PATH));
                new XDocument(_siteList).Save(FILE_PATH);
                return true;
            }
        }
    }
}
