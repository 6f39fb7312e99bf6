/*
 * Returns a per-machine hexadecimal key kept in a value under HKEY_LOCAL_MACHINE. When that value
 * is missing or empty, it generates 16 random bytes, stores them as text and returns them. A lock
 * stops two callers in this process from both generating and writing a key.
 */
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using System;
using System.Security.Cryptography;

namespace Lorvolin.Bus.Asx.FW.AsEK
{
    /// <summary>
    /// ユーザーDB（asuserdb.db）の暗号化キー管理クラス。
    /// キーはマシンごとに初回に乱数で作り、製品のレジストリキー（HKLM）の AsEK 値に保持する。
    /// </summary>
    public class AsEKManager
    {
        /// <summary>
        /// キーを保持する値名
        /// </summary>
        private const string KEY_NAME = "AsEK";

        private static object _syncRoot = new object();

        /// <summary>
        /// 暗号化キーを取得する（無ければ作成して保持する）
        /// </summary>
        /// <returns>暗号化キー（16進文字列）</returns>
        public string getAsEK()
        {
            lock (_syncRoot)
            {
                string pass = RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300", @"SOFTWARE\garsaVik\ASM300");
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(pass))
                {
                    string value = key.GetValue(KEY_NAME) as string;
                    if (string.IsNullOrEmpty(value))
                    {
                        byte[] bytes = new byte[16];
                        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                        {
                            rng.GetBytes(bytes);
                        }
                        // BitConverter yields pairs such as "3F-A0-..."; dropping the dashes
                        // leaves 32 uppercase hex characters.
                        value = BitConverter.ToString(bytes).Replace("-", string.Empty);
                        // Saved before returning, so later calls read back the same key.
                        key.SetValue(KEY_NAME, value, RegistryValueKind.String);
                    }
                    return value;
                }
            }
        }
    }
}
