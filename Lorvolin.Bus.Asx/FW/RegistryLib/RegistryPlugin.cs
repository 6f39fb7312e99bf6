/*
 * Records installed plugins as empty keys Plugin\<vendor>\<name> under the install path in
 * HKEY_LOCAL_MACHINE. Only the presence of a key matters. Per-user data, namely the StartDate
 * text, sits under the same relative path in HKEY_CURRENT_USER. Because PluginPass calls
 * FileMoveInstallPass on every access, each method follows the install location current at that
 * moment.
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.RegistryLib
{
    /// <summary>
    /// プラグイン登録情報のレジストリクラス（Plugin\&lt;ベンダー&gt;\&lt;プラグイン名&gt;）
    /// </summary>
    public class RegistryPlugin
    {
        /// <summary>
        /// ユーザーごとの開始時刻の値の名前
        /// </summary>
        private const string START_DATE = "StartDate";

        /// <summary>
        /// プラグイン情報のレジストリパス
        /// </summary>
        private static string PluginPass
        {
            // Recomputed on every access rather than cached.
            get { return RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300", @"SOFTWARE\garsaVik\ASM300") + @"\Plugin"; }
        }

        /// <summary>
        /// 登録済みプラグインを取得する
        /// </summary>
        /// <param name="dicValue">キー：プラグイン名、値：ベンダー名</param>
        public static void GetPluginInfo(out Dictionary<string, string> dicValue)
        {
            // Always a new, possibly empty dictionary, even when no Plugin key exists.
            dicValue = new Dictionary<string, string>();
            using (RegistryKey plugin = Registry.LocalMachine.OpenSubKey(PluginPass))
            {
                if (plugin == null)
                {
                    return;
                }
                foreach (string vendor in plugin.GetSubKeyNames())
                {
                    using (RegistryKey vendorKey = plugin.OpenSubKey(vendor))
                    {
                        // Keyed by plugin name, so when the same name appears under two vendors,
                        // the vendor enumerated last wins.
                        foreach (string name in vendorKey.GetSubKeyNames())
                        {
                            dicValue[name] = vendor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// プラグインを登録する
        /// </summary>
        public static void SetPluginInfo(string vendor, string name)
        {
            // Creates any missing parent keys, then disposes at once since only the key's
            // existence is recorded. An existing key is left unchanged.
            Registry.LocalMachine.CreateSubKey(PluginPass + "\\" + vendor + "\\" + name).Dispose();
        }

        /// <summary>
        /// プラグインの登録を削除する
        /// </summary>
        public static void DelPluginInfo(string vendor, string name)
        {
            // Passing false means a missing registration is not an error. The plugin's whole
            // subtree is removed.
            Registry.LocalMachine.DeleteSubKeyTree(PluginPass + "\\" + vendor + "\\" + name, false);
        }

        /// <summary>
        /// ユーザーごとのプラグインの開始時刻を取得する（HKEY_CURRENT_USER、なければ null）
        /// </summary>
        public static string GetCurrentUserStartDate(string vendor, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PluginPass + "\\" + vendor + "\\" + name))
            {
                // Null when the key is missing or StartDate is not stored as a string.
                return key?.GetValue(START_DATE) as string;
            }
        }

        /// <summary>
        /// ユーザーごとのプラグイン情報を初期化する（HKEY_CURRENT_USER のキーを作り直す）
        /// </summary>
        public static void InitCurrentUserPluginInfo(string vendor, string name)
        {
            // Deleting and then recreating leaves an empty key, dropping StartDate and any other
            // per-user values.
            Registry.CurrentUser.DeleteSubKeyTree(PluginPass + "\\" + vendor + "\\" + name, false);
            Registry.CurrentUser.CreateSubKey(PluginPass + "\\" + vendor + "\\" + name).Dispose();
        }

        /// <summary>
        /// ユーザーごとのプラグインの開始時刻に現在時刻を設定する
        /// </summary>
        public static void SetCurrentUserStartDate(string vendor, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PluginPass + "\\" + vendor + "\\" + name))
            {
                // Local time as text. The '/' in the pattern is replaced by the current culture's
                // date separator, so the stored text can vary by culture.
                key.SetValue(START_DATE, System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            }
        }
    }
}
