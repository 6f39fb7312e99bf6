/*
 * Writes and verifies two Edge policy values under HKLM: the Internet Explorer integration level,
 * set to 1, and the site list path, set to a fixed XML file. Write creates the policy key if it is
 * missing and sets both values. Check opens the key read-only and returns true only when both
 * values match exactly. Both methods log on entry, log any exception, and return false instead of
 * throwing.
 */
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;

namespace Lorvolin.Bus.Asx.FW.RegistryLib
{
    /// <summary>
    /// レジストリ　IEモード　クラス
    /// </summary>
    public class RegistryEnterpriseMode
    {
        /// <summary>
        /// レジストリパス
        /// </summary>
        private const string PASS = @"SOFTWARE\Policies\Microsoft\Edge";

        /// <summary>
        /// モードキー
        /// </summary>
        private const string KEY_MODE = @"InternetExplorerIntegrationLevel";

        /// <summary>
        /// XMLパスキー
        /// </summary>
        private const string KEY_XML_PASS = @"InternetExplorerIntegrationSiteList";

        /// <summary>
        /// XMLファイルパス
        /// </summary>
        private const string XML_PASS = @"C:\ProgramData\ASM300\IEModeList.xml";

        /// <summary>
        /// 書込み処理
        /// </summary>
        /// <returns></returns>
        public static bool Write()
        {
            try
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.PRGFLOW, null);

                // CreateSubKey opens the key if it exists and creates it otherwise. It needs write
                // access to HKLM, so without it the call throws and Write returns false.
                var key = Registry.LocalMachine.CreateSubKey(PASS);

                // IEモードの有効化
                key.SetValue(KEY_MODE, 1, RegistryValueKind.DWord);

                // XMLファイルパスの登録
                key.SetValue(KEY_XML_PASS, XML_PASS, RegistryValueKind.String);

                return true;


            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.PRGFLOW, "ex=" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns></returns>
        public static bool Check()
        {
            try
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.PRGFLOW, null);

                var key = Registry.LocalMachine.OpenSubKey(PASS, false);

                // Several failures all end in the catch and a false result. A missing key makes
                // OpenSubKey return null, so GetValue fails. A missing value makes GetValue return
                // null, so the cast fails. A value stored as another kind, for example the string
                // "1", also makes the cast fail.
                if ((int)key.GetValue(KEY_MODE) == 1 &&
                    (string)key.GetValue(KEY_XML_PASS) == XML_PASS)
                {
                    return true;
                }

                return false;


            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.PRGFLOW, "ex=" + ex.ToString());
                return false;
            }
        }
    }
}
