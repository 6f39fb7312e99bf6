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
        /// プラグイン情報のレジストリパス
        /// </summary>
        private static string PluginPass
        {
            get { return RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300", @"SOFTWARE\garsaVik\ASM300") + @"\Plugin"; }
        }

        /// <summary>
        /// 登録済みプラグインを取得する
        /// </summary>
        /// <param name="dicValue">キー：プラグイン名、値：ベンダー名</param>
        public static void GetPluginInfo(out Dictionary<string, string> dicValue)
        {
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
            Registry.LocalMachine.CreateSubKey(PluginPass + "\\" + vendor + "\\" + name).Dispose();
        }

        /// <summary>
        /// プラグインの登録を削除する
        /// </summary>
        public static void DelPluginInfo(string vendor, string name)
        {
            Registry.LocalMachine.DeleteSubKeyTree(PluginPass + "\\" + vendor + "\\" + name, false);
        }
    }
}
