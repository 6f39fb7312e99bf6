/*
 * Holds an in-memory copy of all values under one HKEY_LOCAL_MACHINE key. The constructor loads
 * it. The getters and setters work only on the copy, under lock(this). Save writes every held
 * value back to the key. Load replaces the whole copy, so changes made since the last Save are
 * dropped by a reload.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.RegistryLib
{
    /// <summary>
    /// レジストリフォルダの1セクション。値はSaveを呼ぶまでレジストリへ書き込まない。
    /// </summary>
    public class RegistryFolderKey
    {
        // HKLM配下のキーパス
        private readonly string _pass;

        // 値を格納する
        private Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pass">HKLM配下のキーパス</param>
        public RegistryFolderKey(string pass)
        {
            // The path must be set before Load, because Load opens it.
            _pass = pass;
            Load();
        }

        /// <summary>
        /// レジストリから読み込む
        /// </summary>
        public void Load()
        {
            // Values are read into a new dictionary outside the lock and then swapped in, so
            // readers never see a half-filled set. A missing key gives an empty set, and the
            // getters then return 0 or null.
            Dictionary<string, object> values = new Dictionary<string, object>();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(_pass))
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        values[name] = key.GetValue(name);
                    }
                }
            }
            lock (this)
            {
                _values = values;
            }
        }

        /// <summary>
        /// レジストリへ書き込む
        /// </summary>
        public void Save()
        {
            lock (this)
            {
                // CreateSubKey creates the key if it is absent. Every held value is written,
                // loaded or changed alike. Nothing is ever deleted from the registry here.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(_pass))
                {
                    foreach (KeyValuePair<string, object> value in _values)
                    {
                        // An int is written as DWord. Anything else, including loaded values of
                        // other types, is written with String kind.
                        key.SetValue(value.Key, value.Value, value.Value is int ? RegistryValueKind.DWord : RegistryValueKind.String);
                    }
                }
            }
        }

        /// <summary>
        /// 値をintとして返す（値がなければ0）
        /// </summary>
        public int GetIntValue(string valueName)
        {
            lock (this)
            {
                object value;
                // A missing value gives 0, the same as a stored 0. A stored string such as "12"
                // converts to 12, and a non-numeric string throws FormatException.
                return _values.TryGetValue(valueName, out value) ? Convert.ToInt32(value) : 0;
            }
        }

        /// <summary>
        /// 値を文字列として返す（値がなければnull）
        /// </summary>
        public string GetStringValue(string valueName)
        {
            lock (this)
            {
                object value;
                return _values.TryGetValue(valueName, out value) ? Convert.ToString(value) : null;
            }
        }

        /// <summary>
        /// int値を設定する
        /// </summary>
        public void SetIntValue(string valueName, int value)
        {
            lock (this)
            {
                // Kept in memory only until Save is called.
                _values[valueName] = value;
            }
        }

        /// <summary>
        /// 文字列値を設定する
        /// </summary>
        public void SetStringValue(string valueName, string value)
        {
            lock (this)
            {
                _values[valueName] = value;
            }
        }
    }
}
