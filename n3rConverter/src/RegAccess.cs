/*
 * Reads string values and a product-code value under a fixed HKEY_LOCAL_MACHINE key, turning them
 * into a language number and an installed or not-installed flag. Language goes through getRegist,
 * which opens the subkey, reads one value as text, closes the key and reports success through its
 * return value. OpenASMKey opens the key itself and treats any failure as not installed. Nothing
 * here writes to the registry, and each of the three members logs entry and exit through
 * regLogWriter when it is set.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;

namespace n3rConverter
{
    public enum REG_LANG
    {
        Englich,
        Chinese,
        Japanese,
        Custom
    };

    /// <summary>
    /// Registryアクセスクラス
    /// </summary>
    public class RegAccessASM
    {
        #region private変数
        /// <summary>
        /// Subkey path under HKEY_LOCAL_MACHINE, read by both Language and OpenASMKey.
        /// </summary>
        private const string STR_REG = "SOFTWARE\\Lorvolin\\ASM300";
        private const string STR_REG_SYSTEM = @"\System";
        private const string STR_REG_LANGUAGE = "LanguageSetting";

        private const string UNREG = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        private const string ASM200 = "-ASM300";
        // N3Rコンバータのログ書込みインスタンスを設定する
        private LogWriter _regLogWriter;
        internal LogWriter regLogWriter
        {
            get
            {
                return _regLogWriter;
            }
            set
            {
                _regLogWriter = value;
            }
        }
        #endregion

        /// <summary>
        /// レジストリから文字列取得処理
        /// </summary>
        /// <param name="myRegKey">取得するレジストリキー</param>
        /// <param name="Value">取得するレジストリキーが持つ値の名前</param>
        /// <param name="sz">対象のキー、値から取得した結果が返される</param>
        /// <returns>レジストリの取得結果(true:成功、false:失敗)</returns>
        private bool getRegist(string myRegKey, string Value, out string sz)
        {
            if (regLogWriter != null)
            {
                regLogWriter.output(LogLevel.ONLY_FILE, "RegAccessASM getRegist myRegKey[" + myRegKey + "] Value[" + Value + "]");
            }
            // sz starts null and is set only when the value exists, so a false result always comes
            // with null.
            sz = null;
            bool bRet = false;
            try
            {
                RegistryKey regkey = Registry.LocalMachine;
                // OpenSubKey with one argument opens the key read-only and returns null for a
                // missing key, which leaves the result false without an exception.
                regkey = regkey.OpenSubKey(myRegKey);
                if (regkey != null)
                {
                    try
                    {
                        // Any value kind is turned into text by ToString, so a DWORD 5 comes back
                        // as "5".
                        object obj = regkey.GetValue(Value);
                        if (obj != null)
                        {
                            sz = obj.ToString();
                            bRet = true;
                        }
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        Trace.WriteLine(ex.Message);
                        if (regLogWriter != null)
                        {
                            regLogWriter.output(ex.Message, ex.StackTrace);
                        }
                    }
                    catch (ObjectDisposedException ex)
                    {
                        Trace.WriteLine(ex.Message);
                        if (regLogWriter != null)
                        {
                            regLogWriter.output(ex.Message, ex.StackTrace);
                        }
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        Trace.WriteLine(ex.Message);
                        if (regLogWriter != null)
                        {
                            regLogWriter.output(ex.Message, ex.StackTrace);
                        }
                    }
                    catch (System.IO.IOException ex)
                    {
                        Trace.WriteLine(ex.Message);
                        if (regLogWriter != null)
                        {
                            regLogWriter.output(ex.Message, ex.StackTrace);
                        }
                    }
                    finally
                    {
                        // The opened subkey is closed whether or not reading succeeded.
                        if (regkey != null)
                        {
                            regkey.Close();
                        }
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                // These handlers cover failures from OpenSubKey itself; exception types not listed
                // in either set of handlers propagate to the caller.
                Trace.WriteLine(ex.Message);
                if (regLogWriter != null)
                {
                    regLogWriter.output(ex.Message, ex.StackTrace);
                }
            }
            catch (ArgumentException ex)
            {
                Trace.WriteLine(ex.Message);
                if (regLogWriter != null)
                {
                    regLogWriter.output(ex.Message, ex.StackTrace);
                }
            }
            catch (ObjectDisposedException ex)
            {
                Trace.WriteLine(ex.Message);
                if (regLogWriter != null)
                {
                    regLogWriter.output(ex.Message, ex.StackTrace);
                }
            }
            catch (System.Security.SecurityException ex)
            {
                Trace.WriteLine(ex.Message);
                if (regLogWriter != null)
                {
                    regLogWriter.output(ex.Message, ex.StackTrace);
                }
            }
            if (regLogWriter != null)
            {
                regLogWriter.output(LogLevel.ONLY_FILE_END, "RegAccessASM getRegist result[" + bRet.ToString() + "] nVal[" + sz + "]");
            }
            return bRet;
        }

        /// <summary>
        /// レジストリから言語を取得する
        /// </summary>
        /// <returns>指定言語コード</returns>
        public int Language
        {
            get
            {
                if (regLogWriter != null)
                {
                    regLogWriter.output(LogLevel.ONLY_FILE, "RegAccessASM Language");
                }
                // -1 matches Lang.NONE and is returned for a missing value or an unrecognised
                // code; every other result equals the matching Lang value.
                int iRet = -1;
				string str_val;
                if (getRegist(STR_REG, STR_REG_LANGUAGE, out str_val))
                {
                    // Codes are compared exactly and case-sensitively. Example: "zh-CN" yields 9
                    // (Lang.Chinese), while "zh-cn" or "EN" yield -1.
                    if (str_val.Equals("en")) { iRet = 2; }
                    else if (str_val.Equals("ja")) { iRet = 1; }
                    else if (str_val.Equals("zh-CN")) { iRet = 9; }
                    else if (str_val.Equals("fr")) { iRet = 3; }
                    else if (str_val.Equals("de")) { iRet = 4; }
                    else if (str_val.Equals("it")) { iRet = 6; }
                    else if (str_val.Equals("es")) { iRet = 5; }
                    else if (str_val.Equals("ru")) { iRet = 7; }
                    else if (str_val.Equals("cu")) { iRet = 0; }//Custom
                    else if (str_val.Equals("th")) { iRet = 8; }
                }
                if (regLogWriter != null)
                {
                    regLogWriter.output(LogLevel.ONLY_FILE_END, "RegAccessASM Language result[" + iRet.ToString() + "]");
                }
                return iRet;
            }
        }

        //キー値を取得して、レジストリからのキー値が空白な場合はインストールされていないと判断する
        public bool OpenASMKey
        {
            get
            {
                if (regLogWriter != null)
                {
                    regLogWriter.output(LogLevel.ONLY_FILE, "RegAccessASM OpenASMKey");
                }
                // key is reused: it becomes the subkey, or null when the subkey is missing, and
                // only that value is closed at the end.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine;
                bool result = false;
                try
                {
                    key = key.OpenSubKey(STR_REG, false);
                    // Succeeds only when ProductCode exists and is stored as a 32-bit DWORD. A
                    // missing key or value makes the call or the cast throw, and a string value
                    // fails the cast; every one of these ends in the catch with false.
                    int iWork = ((int)key.GetValue("ProductCode"));
                    result = true;
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    if (regLogWriter != null)
                    {
                        regLogWriter.output(ex.Message, ex.StackTrace);
                    }
                    if (result == true)
                    {
                        result = false;
                    }
                }
                if (regLogWriter != null)
                {
                    regLogWriter.output(LogLevel.ONLY_FILE_END, "RegAccessASM OpenASMKey result[" + result.ToString() + "]");
                }
                if (key != null)
                {
                    key.Close();
                }
                return result;
            }
        }

    }
}
