/*
 * A process-wide singleton that caches one RegistryFolderKey per section name. GetKey loads a
 * section from HKEY_LOCAL_MACHINE the first time it is asked for, and returns the same object on
 * later calls. Reload re-reads every section cached so far. The base key path comes from
 * RegistryMove.FileMoveInstallPass, which picks the old or new install path.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.RegistryLib
{
    /// <summary>
    /// レジストリフォルダ。製品のレジストリキー配下のセクション（ASM300_Setting など）を
    /// キャッシュして読み書きする。
    /// </summary>
    public class RegistryFolder
    {
        /// <summary>
        /// 設定セクション名
        /// </summary>
        public const string SETTING_KEY_NAME = "ASM300_Setting";

        /// <summary>
        /// Guards both the one-time creation of the instance and every access to _keys.
        /// </summary>
        private static object _syncRoot = new object();
        private static RegistryFolder _instance;

        // セクションを格納する
        private Dictionary<string, RegistryFolderKey> _keys = new Dictionary<string, RegistryFolderKey>();

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static RegistryFolder Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both saw null from each building an instance.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new RegistryFolder();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// セクションを取得する（初回はレジストリから読み込む）
        /// </summary>
        /// <param name="keyName">セクション名</param>
        public RegistryFolderKey GetKey(string keyName)
        {
            lock (_syncRoot)
            {
                RegistryFolderKey key;
                // Example: the first GetKey("ASM300_Setting") builds "<install
                // path>\ASM300_Setting" and loads it. Every later call gets that same cached
                // object.
                if (!_keys.TryGetValue(keyName, out key))
                {
                    // The install path is resolved only when a section is first requested, so a
                    // cached section keeps that path even if the install state changes later.
                    key = new RegistryFolderKey(RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300", @"SOFTWARE\garsaVik\ASM300") + "\\" + keyName);
                    _keys.Add(keyName, key);
                }
                return key;
            }
        }

        /// <summary>
        /// 全セクションをレジストリから再読み込みする
        /// </summary>
        public void Reload()
        {
            lock (_syncRoot)
            {
                // Only sections already requested are refreshed. Because Load swaps in a fresh
                // dictionary, unsaved Set values are lost.
                foreach (RegistryFolderKey key in _keys.Values)
                {
                    key.Load();
                }
            }
        }
    }
}
