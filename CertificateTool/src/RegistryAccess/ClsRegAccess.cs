/*
 * Reads, writes and deletes string values under a subkey of HKEY_LOCAL_MACHINE, using value names
 * from the constants. Each method opens its own key handle and closes it in a finally block, so no
 * handle is kept between calls. Reading and deleting swallow errors and report them only through
 * the return value, or not at all. Writing traces the error and rethrows it to the caller.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace CertificateTool.RegistryAccess
{
    /// <summary>
    /// レジストリアクセス
    /// </summary>
    public class ClsRegAccess
    {
        public const string STR_PFXPASS = "Pfxpass";
        public const string STR_KEYNAME = "KeyName";

        /// <summary>
        /// ベースレジストリーキー
        /// </summary>
        /// <returns></returns>
        private RegistryKey baseRegKey
        {
            get { return Registry.LocalMachine; }
        }

        /// <summary>
        /// This static field is set once, when the class is first used, from
        /// RegistryMove.FileMoveInstallPass given both candidate paths. Every caller then uses the
        /// returned path as it is.
        /// </summary>
        public static string STR_REG = RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300\CertificateTool", @"SOFTWARE\garsaVik\ASM300\CertificateTool");

        /// <summary>
        /// String値取得
        /// </summary>
        /// <param name="nVal"></param>
        /// <returns></returns>
        public bool getRegist(String myRegKey, String Value, out String nVal)
        {
            nVal = null;
            bool ret = false;
            RegistryKey rk = baseRegKey;
            // OpenSubKey without the writable flag opens the subkey read-only and returns null
            // when it is absent; the method then returns false with nVal left null.
            rk = rk.OpenSubKey(myRegKey);
            if (rk != null) {
                try
                {
                    object v = rk.GetValue(Value);
                    if (v != null) {
                        // A non-string value makes this cast throw; the empty catch then leaves
                        // nVal null and ret false, so callers see the same result as for a missing
                        // value.
                        nVal = (string)v;
                        ret = true;
                    }
                }
                catch
                {
                }
                finally
                {
                    rk.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// String値書込
        /// </summary>
        /// <param name="myRegKey"></param>
        /// <param name="Value"></param>
        /// <param name="nStr"></param>
        public void setRegData(String myRegKey, String Value, String nStr)
        {
            // This public method only forwards to setRegistIP, which holds the write logic.
            setRegistIP(myRegKey, Value, nStr);
        }
        /// <summary>
        /// String値書込
        /// </summary>
        /// <param name="myRegKey"></param>
        /// <param name="Value"></param>
        /// <param name="nStr"></param>
        private void setRegistIP(String myRegKey, String Value, String nStr)
        {
            RegistryKey rk = null;
            try
            {
                // CreateSubKey opens the subkey or creates it if missing. Errors are traced and
                // then passed on to the caller.
                rk = baseRegKey.CreateSubKey(myRegKey);
                // The value is stored as REG_SZ, and an existing value with the same name is
                // overwritten.
                rk.SetValue(Value, nStr, RegistryValueKind.String);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                throw;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// レジストリキーを削除
        /// </summary>
        /// <param name="name"></param>
        public void DeleteRegistry(string name, string value)
        {
            RegistryKey rk = null;
            try
            {
                // The subkey is opened writable because DeleteValue needs write access. Passing
                // false means a missing value raises no error, and the empty catch swallows any
                // other failure.
                rk = baseRegKey.OpenSubKey(name, true);
                rk.DeleteValue(value, false);
            }
            catch
            {
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                    rk = null;
                }
            }
        }
    }
}
