/*
 * Reads, writes and deletes licence values in one of three places: the HKLM and HKCU registry
 * hives through Microsoft.Win32, or a separate hidden store reached through the RegHide calls.
 * Values can optionally be encoded with TdesConverter. The read, write and delete helpers share
 * one routing rule. With selectKey true, a path containing either marker substring has its
 * SOFTWARE and Wow6432Node segments removed and goes to the hidden store, and any other path goes
 * to HKLM; with selectKey false the path goes to HKCU. DeleteRegistryKeyAll uses these helpers to
 * clear a backup folder, an install value and two hidden-store keys, and the rest of the file
 * extracts four-character codes from a 12-character registration number and maps a hex model code
 * to product number, category, software category and destination values.
 */
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ﾗｲｾｽﾝｽ管理
    /// </summary>
    public partial class LicenceKeyManage
    {
        /// <summary>
        /// Reads one string value. With selectKey true, paths containing "Dradelin" or
        /// "ClientsInfo" are read from the hidden store and other paths from HKLM; with selectKey
        /// false the value is read from HKCU. The value is decoded with TdesConverter when key is
        /// non-empty. Returns true only when a non-empty value was found, and resultString is left
        /// unchanged otherwise.
        /// </summary>
        private bool ReadRegistryKey(string pass, string name, string key, ref string resultString, bool selectKey)
        {
            // The class and method name built here prefixes every log line in this method, so it
            // is looked up once at the start.
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "Start");
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "ReadRegistryKey() pass=" + pass + ", name=" + name);

            // 処理結果
            bool result = false;

            // Only one of regkey and ipHandle is set: regkey in the HKLM and HKCU branches,
            // ipHandle in the hidden-store branch. The if / else-if below relies on this to pick
            // the reading path.
            RegistryKey regkey = null;
            // ハンドル
            IntPtr ipHandle = IntPtr.Zero;

            // Opening, reading and decoding all sit inside this try, so any failure ends in the
            // catch with result false.
            try
            {
                // レジストリの取得元を決定
                if (selectKey)
                {
                    // The check is case-sensitive containment, so a marker appearing anywhere in
                    // the path, even in a deeper segment, sends the read to the hidden store.
                    if (pass.Contains("Dradelin") || pass.Contains("ClientsInfo"))
                    {
                        // Replace removes every occurrence, so
                        // "SOFTWARE\\Wow6432Node\\Dradelin\\Keys" becomes "Dradelin\\Keys" before
                        // it reaches RegHideOpen. In this method the HKLM and HKCU paths keep both
                        // segments.
                        pass = pass.Replace("SOFTWARE\\", "");
                        pass = pass.Replace("Wow6432Node\\", "");
                        // DLLを利用してレジストリを開く
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "call RegHideOpen(" + pass + ")");
                        // A zero handle means the hidden key was not opened. Nothing is created
                        // here; the method falls through to the no-key log and returns false.
                        ipHandle = RegHideOpen(pass);
                    }
                    else
                    {
                        // ローカルマシンのレジストリを開く
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "call LocalMachine.OpenSubKe(" + pass + ")");
                        // The one-argument OpenSubKey opens read-only and returns null for a key
                        // that does not exist, which also leads to the no-key branch.
                        regkey = Registry.LocalMachine.OpenSubKey(pass);
                    }
                }
                else
                {
                    // カレントユーザーのレジストリを開く
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "call LocalMachine.OpenSubKe(" + pass + ")");
                    // HKCU paths are used exactly as passed, and a missing key gives null here
                    // too.
                    regkey = Registry.CurrentUser.OpenSubKey(pass);
                }

                // レジストリ格納フォルダ取得確認
                if (regkey != null)
                {
                    // 格納されている情報を取得
                    string regVal = regkey.GetValue(name).ToString();
                    // 情報が取得できた場合
                    if (!string.IsNullOrEmpty(regVal))
                    {
                        // Getting here needs the named value to exist, because GetValue returns
                        // null for a missing name and the ToString call above would then throw
                        // into the catch. An empty key string skips decoding and returns the
                        // stored text as is.
                        if (!string.IsNullOrEmpty(key))
                        {
                            // 戻り値を文字列型変数へ格納
                            resultString = TdesConverter.Decode(key, regVal);
                            // result becomes true only after Decode has returned. If Decode
                            // throws, resultString is not assigned and the catch reports false.
                            result = true;
                            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "復号化成功(通常)");
                        }
                        else
                        {
                            resultString = regVal;
                            result = true;
                            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "成功(通常)");
                        }
                    }
                    else
                    {
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "値なし(通常)");
                    }
                }
                else if (ipHandle != IntPtr.Zero)
                {
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "ReadRegistryKey() キーあり(RegHide)");
                    // The 128-capacity StringBuilder is the buffer RegHideQuery writes the value
                    // into. An empty string afterwards is treated as no value.
                    StringBuilder strnameBuild = new StringBuilder(128);
                    RegHideQuery(ipHandle, name, strnameBuild);
                    String regVal = strnameBuild.ToString();
                    // 情報が取得できた場合
                    if (!string.IsNullOrEmpty(regVal))
                    {
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "ReadRegistryKey() 値あり(RegHide)");
                        // The decode choice mirrors the registry branch, so the same key string
                        // must be used here as when the value was written.
                        if (!string.IsNullOrEmpty(key))
                        {
                            // 戻り値を文字列型変数へ格納
                            resultString = TdesConverter.Decode(key, regVal);
                            result = true;
                            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "復号化成功(RegHide)");
                        }
                        else
                        {
                            resultString = regVal;
                            result = true;
                            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "成功(RegHide)");
                        }
                    }
                    else
                    {
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "値なし(RegHide)");
                    }
                }
                else
                {
                    // Reached when neither a registry key nor a hidden-store handle was obtained,
                    // so result stays false.
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "キーなし");
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here, including a missing value or a failed decode. The
                // method then returns false and resultString keeps the value the caller passed in.
                APLog.PrintEx(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "失敗 ex=" + ex.ToString());
                // 失敗を示す値を格納する。
                result = false;
            }
            finally
            {
                // OpenSubKeyされていた場合（レジストリあり）
                if (regkey != null)
                {
                    // レジストリを閉じる
                    regkey.Close();
                }
            }

            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "resultString=" + resultString);

            // True means resultString now holds a non-empty stored value, or that value decoded
            // with key.
            return result;

        }

        /// <summary>
        /// Writes one string value. With selectKey true, paths containing "Dradelin" or
        /// "ClientsInfo" go to the hidden store and other paths go to HKLM; with selectKey false
        /// the value goes to HKCU. The key is created if missing, and the value is Tdes-encoded
        /// only when a key string is given. Returns true only when a set call ran without an
        /// exception.
        /// </summary>
        private bool WriteRegistryKey(string pass, string name, string value, string key, bool selectKey)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            // The key argument shows in this log only when it is null or empty; any real key is
            // logged as "***".
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, string.Format("Start pass={0}, name={1}, value={2}, key={3}, selectKey={4}", new string[] { pass, name, value, string.IsNullOrEmpty(key) ? key : "***", selectKey.ToString() }));

            // 処理結果
            bool result = false;

            RegistryKey regkey = null;
            // ハンドル
            IntPtr ipHandle = IntPtr.Zero;

            // The finally below closes regkey whether it came from OpenSubKey or CreateSubKey.
            try
            {
                // Routing matches ReadRegistryKey, but here the HKLM and HKCU branches also drop
                // "Wow6432Node\\" from the path before opening.
                if (selectKey)
                {
                    // ローカルマシンの場合
                    if (pass.Contains("Dradelin") || pass.Contains("ClientsInfo"))
                    {
                        pass = pass.Replace("SOFTWARE\\", "");
                        pass = pass.Replace("Wow6432Node\\", "");

                        // DLLを利用して開く
                        APLog.Print(thisMethod.ReflectedType.Name + " . " + thisMethod.Name, APLog.LogLevel.Debug, "call RegHideOpen(" + pass + ")");
                        ipHandle = RegHideOpen(pass);

                        // When the hidden key cannot be opened it is created, so a write to a new
                        // hidden path still gets a handle unless RegHideCreate also returns zero.
                        if (ipHandle == IntPtr.Zero)
                        {
                            // 初期化、生成
                            APLog.Print(thisMethod.ReflectedType.Name + " . " + thisMethod.Name, APLog.LogLevel.Debug, "call RegHideCreate(" + pass + ")");
                            ipHandle = RegHideCreate(pass);
                        }
                    }
                    else
                    {
                        // Only the Wow6432Node segment is removed on this side, so
                        // "SOFTWARE\\Wow6432Node\\X" becomes "SOFTWARE\\X" relative to HKLM.
                        pass = pass.Replace("Wow6432Node\\", "");
                        // ローカルマシンのレジストリを開く
                        APLog.Print(thisMethod.ReflectedType.Name + " . " + thisMethod.Name, APLog.LogLevel.Debug, "call Microsoft.Win32.Registry.LocalMachine.OpenSubKey(" + pass + ",true)");
                        // The key is opened writable (second argument true) because SetValue
                        // follows, and a read-only key would make SetValue throw.
                        regkey = Registry.LocalMachine.OpenSubKey(pass, true);

                        if (regkey == null)
                        {
                            // 無い場合、キーを生成する
                            APLog.Print(thisMethod.ReflectedType.Name + " . " + thisMethod.Name, APLog.LogLevel.Debug, "call Microsoft.Win32.Registry.LocalMachine.CreateSubKey(" + pass + ")");
                            // CreateSubKey creates any missing levels of the path and returns a
                            // writable key. Missing rights to HKLM show up as an exception, which
                            // the catch turns into false.
                            regkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(pass);
                        }
                    }

                }
                else
                {
                    pass = pass.Replace("Wow6432Node\\", "");
                    // カレントユーザーのレジストリを開く
                    APLog.Print(thisMethod.ReflectedType.Name + " . " + thisMethod.Name, APLog.LogLevel.Debug, "call Microsoft.Win32.Registry.CurrentUser.OpenSubKey(" + pass + ",true)");
                    regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(pass, true);

                    if (regkey == null)
                    {
                        // 無い場合、キーを生成する
                        APLog.Print(thisMethod.ReflectedType.Name + " . " + thisMethod.Name, APLog.LogLevel.Debug, "call Microsoft.Win32.Registry.CurrentUser.CreateSubKey(" + pass + ")");
                        // The same open-or-create step, for HKCU.
                        regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(pass);
                    }
                }

                // レジストリ格納フォルダ取得確認
                if (regkey != null)
                {
                    // With a non-empty key the stored text is TdesConverter.Encode(key, value),
                    // which ReadRegistryKey reverses with Decode when given the same key. Without
                    // a key the plain value is stored; both forms are written as
                    // RegistryValueKind.String.
                    if (!string.IsNullOrEmpty(key))
                    {
                        // 指定の値をレジストリへ登録
                        regkey.SetValue(name, TdesConverter.Encode(key, value), RegistryValueKind.String);
                        result = true;
                    }
                    else
                    {
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "call regkey.SetValue(name=" + name + ",value=" + value + ")");
                        // 指定の値をレジストリへ登録
                        regkey.SetValue(name, value, RegistryValueKind.String);
                        result = true;
                    }
                    APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "成功(通常)");
                }
                else
                {
                    // キーが見つからず、DLLハンドル取得確認
                    if (ipHandle != IntPtr.Zero)
                    {
                        // This branch runs only when no registry key was opened. The encoding
                        // choice mirrors the registry branch, and because the return of RegHideSet
                        // is not read, result becomes true once the call returns without throwing.
                        if (!string.IsNullOrEmpty(key))
                        {
                            // 指定の値をレジストリへ登録
                            RegHideSet(ipHandle, name, TdesConverter.Encode(key, value));
                            result = true;
                        }
                        else
                        {
                            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "call RegHideSet(name=" + name + ",value=" + value + ")");
                            // 指定の値をレジストリへ登録
                            RegHideSet(ipHandle, name, value);
                            result = true;
                        }
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Info, "成功(RegHide)");
                    }
                    else
                    {
                        // Neither a registry key nor a hidden handle was obtained, so nothing is
                        // written and result stays false.
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Info, "キーなし");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged through Print rather than PrintEx and reported to the
                // caller as false.
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "WriteRegistryKey() 失敗 ex=" + ex.ToString());
                result = false;
            }
            finally
            {
                // OpenSubKeyされていた場合（レジストリあり）
                if (regkey != null)
                {
                    // レジストリを閉じる
                    regkey.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Removes one named value from the store chosen by the same selectKey and marker rule as
        /// WriteRegistryKey, without creating any key. It returns true when DeleteValue or
        /// RegHideDeleteValue returned without throwing. A missing key or zero handle gives false,
        /// and on the registry side DeleteValue throws for a name that does not exist, so that case
        /// also ends in the catch as false.
        /// </summary>
        private bool DeleteRegistryKey(string pass, string name, bool selectKey)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "DeleteRegistryKey() pass=" + pass + ", name=" + name);

            // 処理結果
            bool result = false;

            RegistryKey regkey = null;
            // ハンドル
            IntPtr ipHandle = IntPtr.Zero;

            try
            {
                if (selectKey)
                {
                    // ローカルマシンの場合
                    if (pass.Contains("Dradelin") || pass.Contains("ClientsInfo"))
                    {
                        // The path is rewritten the same way as in the read and write helpers, so
                        // all three resolve a given hidden-store path to the same form.
                        pass = pass.Replace("SOFTWARE\\", "");
                        pass = pass.Replace("Wow6432Node\\", "");

                        // DLLを利用して開く
                        ipHandle = RegHideOpen(pass);
                    }
                    else
                    {
                        // As in WriteRegistryKey, only Wow6432Node is removed for HKLM and HKCU
                        // paths.
                        pass = pass.Replace("Wow6432Node\\", "");
                        // ローカルマシンのレジストリを開く
                        regkey = Registry.LocalMachine.OpenSubKey(pass, true);
                    }
                }
                else
                {
                    pass = pass.Replace("Wow6432Node\\", "");
                    // カレントユーザーのレジストリを開く
                    regkey = Registry.CurrentUser.OpenSubKey(pass, true);
                }

                // レジストリ格納フォルダ取得確認
                if (regkey != null)
                {
                    // 指定のレジストリを削除
                    regkey.DeleteValue(name);
                    // result becomes true only after DeleteValue has returned.
                    result = true;
                }
                else
                {
                    // キーが見つからず、DLLハンドル取得確認
                    if (ipHandle != IntPtr.Zero)
                    {
                        // 指定のレジストリを削除
                        RegHideDeleteValue(ipHandle, name);
                        // The return of RegHideDeleteValue is not read, so success here means only
                        // that the call did not throw.
                        result = true;
                    }
                    else
                    {
                        // Logged when neither a registry key nor a hidden handle could be opened;
                        // result stays false.
                        APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "ipHandle is Zero");
                    }
                }
            }
            catch (Exception ex)
            {
                // All exceptions, including deleting a value that does not exist, come back to the
                // caller as false.
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "失敗 ex=" + ex.ToString());
                result = false;
            }
            finally
            {
                // OpenSubKeyされていた場合（レジストリあり）
                if (regkey != null)
                {
                    // レジストリを閉じる
                    regkey.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// ﾗｲｾｽﾝｽﾚｼﾞｽﾄﾘｷｰ削除(全て)
        /// </summary>
        private bool DeleteRegistryKeyAll(string passC,string passM, string passI, string keyI, string passB) 
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodInfo.GetCurrentMethod();
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Debug, "Start");

            // DLLのハンドル
            IntPtr ipHandle = IntPtr.Zero;
            // 終了状態
            bool result = false;
            // 削除結果
            int deleteResult = -1;

            // The steps run in a fixed order: backup folder, install value, client key, then MAC
            // key. An exception in any step skips the rest and returns false. The install value is
            // removed through DeleteRegistryKey with selectKey true, and its result is ignored.
            try
            {
                // ﾊﾞｯｸｱｯﾌﾟﾌｫﾙﾀﾞ削除
                if (Directory.Exists(passB))
                {
                    // The recursive delete removes the folder together with all its files and
                    // subfolders. A folder that does not exist is skipped by the Exists check.
                    Directory.Delete(passB, true);
                }
                // ｲﾝｽﾄｰﾙｷｰ削除
                DeleteRegistryKey(passI, keyI, true);

                // クライアントキー削除
                ipHandle = RegHideOpen(passC);
                // passC goes to RegHideOpen as given, without the SOFTWARE and Wow6432Node
                // stripping the other helpers apply. A zero handle skips the delete and leaves
                // deleteResult unchanged.
                if (ipHandle != IntPtr.Zero)
                {
                    deleteResult = RegHideDelete(ipHandle);
                }
                // MACキー削除
                ipHandle = RegHideOpen(passM);
                if (ipHandle != IntPtr.Zero)
                {
                    // This call overwrites deleteResult, so only the last delete that was actually
                    // attempted decides the outcome.
                    deleteResult = RegHideDelete(ipHandle);
                }

                // Example: the client delete returns 0 and the MAC key cannot be opened, so
                // deleteResult stays 0 and result is true. If the client delete fails but the MAC
                // delete returns 0, result is also true. If neither key opens, deleteResult stays
                // -1 and result is false.
                if (deleteResult == 0)
                {
                    result = true;
                }

            }
            catch (Exception ex)
            {
                // Failures are logged at Info level and returned as false.
                APLog.PrintEx(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Info, "ex=" + ex.ToString());
                result = false;
            }

            return result;
        }


        /// <summary>
        /// 登録No.から特殊商品コードを取得する
        /// </summary>
        private bool GetModelCodeFromRegistrationNo(string strRegistrationNo, ref string strModelCode)
        {
            // Stays false unless all four characters were extracted; strModelCode is assigned only
            // on success.
            bool bReturn = false;

            // 特殊商品コード（９番目、４番目、１０番目、３番目）
            string str10 = string.Empty; ;
            string str3 = string.Empty; ;
            string str11 = string.Empty; ;
            string str4 = string.Empty; ;

            try
            {
                // A null input throws at Length and the catch returns false. Any length other than
                // 12 returns false before strModelCode is touched.
                if (strRegistrationNo.Length != 12)
                {
                    return false;
                }

                // Zero-based indexes 8, 3, 9 and 2 are the 9th, 4th, 10th and 3rd characters. The
                // three extractors use disjoint index sets (2, 3, 8, 9 here; 1, 6, 10, 11 and 0,
                // 4, 5, 7 in the other two), which together cover all twelve positions exactly
                // once.
                str10 = strRegistrationNo.Substring(8, 1);
                str3 = strRegistrationNo.Substring(3, 1);
                str11 = strRegistrationNo.Substring(9, 1);
                str4 = strRegistrationNo.Substring(2, 1);

                // The characters are joined in extraction order, not ascending position. Example:
                // "ABCDEFGHIJKL" gives "I" + "D" + "J" + "C" = "IDJC".
                strModelCode = str10 + str3 + str11 + str4;
                bReturn = true;
            }
            catch
            {
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// 登録No.から製品コードを取得する
        /// </summary>
        private bool GetSeqCodeFromRegistrationNo(string strRegistrationNo, ref string strSeqCode)
        {
            // Same contract as the model-code extractor: false for null or a wrong length, and
            // strSeqCode is set only on success.
            bool bReturn = false;

            // 製品コード（１２番目、１１番目、２番目、７番目）
            string str9 = string.Empty; ;
            string str2 = string.Empty; ;
            string str11 = string.Empty; ;
            string str7 = string.Empty; ;

            try
            {
                if (strRegistrationNo.Length != 12)
                {
                    return false;
                }

                // Indexes 11, 10, 1 and 6 are the 12th, 11th, 2nd and 7th characters.
                str9 = strRegistrationNo.Substring(11, 1);
                str2 = strRegistrationNo.Substring(10, 1);
                str11 = strRegistrationNo.Substring(1, 1);
                str7 = strRegistrationNo.Substring(6, 1);

                // Example: "ABCDEFGHIJKL" gives "L" + "K" + "B" + "G" = "LKBG".
                strSeqCode = str9 + str2 + str11 + str7;
                bReturn = true;
            }
            catch
            {
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// 登録No.からMACアドレスを取得する
        /// </summary>
        private bool GetMacAddressFromRegistrationNo(string strRegistrationNo, ref string strMacAddress)
        {
            // Same contract again; strMacAddress is assigned only when the input is exactly 12
            // characters.
            bool bReturn = false;

            // MACアドレス（６番目、５番目、８番目、１番目）
            string str6 = string.Empty;  ;
            string str5 = string.Empty;  ;
            string str8 = string.Empty;  ;
            string str1 = string.Empty;;

            try
            {
                if (strRegistrationNo.Length != 12)
                {
                    return false;
                }

                // Indexes 5, 4, 7 and 0 are the 6th, 5th, 8th and 1st characters.
                str6 = strRegistrationNo.Substring(5, 1);
                str5 = strRegistrationNo.Substring(4, 1);
                str8 = strRegistrationNo.Substring(7, 1);
                str1 = strRegistrationNo.Substring(0, 1);

                // Example: "ABCDEFGHIJKL" gives "F" + "E" + "H" + "A" = "FEHA". Only four
                // characters are taken, so the result is a four-character extract.
                strMacAddress = str6 + str5 + str8 + str1;
                bReturn = true;
            }
            catch
            {
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// 特殊商品コードから、商品ﾅﾝﾊﾞｰ、商品区分、ｿﾌﾄ区分、仕向地を取得する
        /// </summary>
        private bool GetMainInfoFromModelCode(string strModelCode, ref string strProductNo, ref int intCategory, ref int intSoftCategory, ref int intDestinations)
        {
            // Returns true only for a recognised code. On false the ref arguments keep their
            // passed values, because parse failures throw before any assignment and unmatched
            // codes assign nothing.
            bool bReturn = false;
            int hexCode;
            int instrallationModelCode;

            try
            {
                bReturn = false;
                // The model code is read as hexadecimal, so "0241" becomes 0x0241 (577) and
                // matches that case label. Non-hex text throws, and the catch returns false.
                hexCode = Convert.ToInt32(strModelCode, 16);
                // The installation model code is parsed on every call, before the switch. If it
                // cannot be parsed, every lookup returns false, even for cases that never use it.
                instrallationModelCode = int.Parse(Instance.InstallationInfo.ModelCode, System.Globalization.NumberStyles.HexNumber);
                // Each matched case fills all four outputs. Most cases are fixed. Three cases
                // (0x0241, 0x0408, 0x1552) also depend on the installation model code, and four
                // (0x1001, 0x1002, 0x2001, 0x2002) depend on _instrallationInfo.DestinationsCode.
                switch (hexCode)
                {
                    case 0x0201:
                        {
                            strProductNo = "DG-ASM200";
                            intCategory = 1;
                            intSoftCategory = 1;
                            intDestinations = 0;
                        }
                        bReturn = true;
                        break;

                    case 0x0211:
                        {
                            strProductNo = "DG-ASM20";
                            intCategory = 1;
                            intSoftCategory = 2;
                            intDestinations = 0;
                        }
                        bReturn = true;
                        break;
					#region 海外放送向け対応
                    case 0x0206:
                        {
                            strProductNo = "WV-ASM200";
                            intCategory = 1;
                            intSoftCategory = 1;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;

                    case 0x0231:
                        {
                            strProductNo = "WV-ASM300";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;

                    case 0x0241:
                    {
                        strProductNo = "WV-ASM300UG";
                        intCategory = 1;
                            // When the installation model code is 0x0232, this entry takes
                            // software category 5 and destination 3, the same pair that case
                            // 0x0232 below assigns; otherwise it uses 3 and 6.
                            if(instrallationModelCode == 0x0232)
                            {
                                intSoftCategory = 5;
                                intDestinations = 3;
                            }
                            else
                            {
                                intSoftCategory = 3;
                                intDestinations = 6;
                            }
                        }
                        bReturn = true;
                        break;
                    case 0x0242:
                        {
                            strProductNo = "WV-ASM300UGW";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;
                    case 0x0251:
                        {
                            strProductNo = "WV-ASM300UX";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;
                    case 0x0252:
                        {
                            strProductNo = "WV-ASM300WUX";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;
                    case 0x9002:
                        {
                            // In this case and the other enum-based ones, the product number is
                            // the enum member's name from ToString, so renaming the member changes
                            // the resulting string.
                            strProductNo = LicenceKeyManage.RetailModelCodeGlobal.WV_ASM300REFERENCE.ToString();
                            intCategory = 6;
                            intSoftCategory = 3;
                            intDestinations = 6;
                    }
                        bReturn = true;
                        break;
                    case 0x9003:
                        {
                            strProductNo = LicenceKeyManage.RetailModelCodeGlobal.WV_ASM30REFERENCE.ToString();
                            intCategory = 6;
                            intSoftCategory = 4;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;

                    case 0x0291:
                        {
                            strProductNo = LicenceKeyManage.RetailModelCodeGlobal.WV_ASM201.ToString();
                            intCategory = 3;
                            intSoftCategory = 1;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;

                    case 0x0212:
                        {
                            strProductNo = "WV-ASM20";
                            intCategory = 1;
                            intSoftCategory = 2;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;

                    case 0x0235:
                        {
                            strProductNo = "WV-ASM30";
                            intCategory = 1;
                            intSoftCategory = 4;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;
                    case 0x0253:
                        {
                            strProductNo = "WV-ASM30UX";
                            intCategory = 1;
                            intSoftCategory = 4;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;
                    case 0x0254:
                        {
                            strProductNo = "WV-ASM30WUX";
                            intCategory = 1;
                            intSoftCategory = 4;
                            intDestinations = 6;
                        }
                        bReturn = true;
                        break;
                    case 0x0408:
                        {
                            strProductNo = "WV-ASM300LITE";
                            intCategory = 4;
                            // The same installation-dependent choice as case 0x0241, with category
                            // 4.
                            if (instrallationModelCode == 0x0232)
                            {
                                intSoftCategory = 5;
                                intDestinations = 3;
                            }
                            else
                            {
                                intSoftCategory = 3;
                                intDestinations = 6;
                            }
                        }
                        bReturn = true;
                        break;

                    case 0x1552:
                        {
                            strProductNo = "WJ-NXC05W";
                            intCategory = 5;
                            // The same installation-dependent choice again, with category 5.
                            if (instrallationModelCode == 0x0232)
                            {
                                intSoftCategory = 5;
                                intDestinations = 3;
                            }
                            else
                            {
                                intSoftCategory = 3;
                                intDestinations = 6;
                            }
                        }
                        bReturn = true;
                        break;
					#endregion
						#region 国内放送向け対応
					case 0x0202:
                        {
                            strProductNo = "WV-ASM200";
                            intCategory = 1;
                            intSoftCategory = 1;
                            intDestinations = 1;
                        }
                        bReturn = true;
                        break;

                    case 0x0233:
                        {
                            strProductNo = "WV-ASM300R";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 1;
                        }
                        bReturn = true;
                        break;

                    case 0x0205:
                        {
                            strProductNo = "WV-ASM200W";
                            intCategory = 1;
                            intSoftCategory = 1;
                            intDestinations = 1;
                        }
                        bReturn = true;
                        break;

                    case 0x0234:
                        {
                            strProductNo = "WV-ASM300W";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 1;
                        }
                        bReturn = true;
                        break;

                    case 0x0236:
                        {
                            strProductNo = "WV-ASM30W";
                            intCategory = 1;
                            intSoftCategory = 4;
                            intDestinations = 1;
                        } 
                        bReturn = true;
                        break;
					#endregion
						#region 中国放送向け対応
					case 0x0203:
                        {
                            strProductNo = "WV-ASM200E";
                            intCategory = 1;
                            intSoftCategory = 1;
                            intDestinations = 2;
                        }
                        bReturn = true;
                        break;

                    case 0x0204:
                        {
                            strProductNo = "WV-ASM200/CH";
                            intCategory = 1;
                            intSoftCategory = 1;
                            intDestinations = 3;
                        }
                        bReturn = true;
                        break;

                    // Its software category and destination (5 and 3) are the values the three
                    // installation-dependent cases copy when the installation model code is
                    // 0x0232.
                    case 0x0232:
                        {
                            strProductNo = "WV-ASM300/CH";
                            intCategory = 1;
                            intSoftCategory = 5;
                            intDestinations = 3;
                        }
                        bReturn = true;
                        break;

                    case 0x0292:
                        {
                            strProductNo = LicenceKeyManage.RetailModelCodeChina.WV_ASM201CH.ToString();
                            intCategory = 3;
                            intSoftCategory = 1;
                            intDestinations = 3;
                        }
                        bReturn = true;
                        break;
					#endregion

                    // The result here follows _instrallationInfo.DestinationsCode. Values 0, 6, 1,
                    // 2 and 3 each pick a product number and keep that value as the destination.
                    // Any other value matches no branch, so bReturn stays false and nothing is
                    // assigned.
                    case 0x1001:
                        if (_instrallationInfo.DestinationsCode == 0)
                        {
                            strProductNo = "DG-ASM200";
                            intCategory = 2;
                            intSoftCategory = 1;
                            intDestinations = 0;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 6)
                        {
                            strProductNo = "WV-ASM200";
                            intCategory = 2;
                            intSoftCategory = 1;
                            intDestinations = 6;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 1)
                        {
                            strProductNo = "WV-ASM200";
                            intCategory = 2;
                            intSoftCategory = 1;
                            intDestinations = 1;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 2)
                        {
                            strProductNo = "WV-ASM200E";
                            intCategory = 2;
                            intSoftCategory = 1;
                            intDestinations = 2;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 3)
                        {
                            strProductNo = "WV-ASM200/CH";
                            intCategory = 2;
                            intSoftCategory = 1;
                            intDestinations = 3;
                            bReturn = true;
                        }
                        break;

                    // Same shape as 0x1001, with software category 3 for destinations 0, 6, 1 and
                    // 2, and 5 for destination 3.
                    case 0x1002:
                        if (_instrallationInfo.DestinationsCode == 0)
                        {
                            strProductNo = "DG-ASM300";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 0;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 6)
                        {
                            strProductNo = "WV-ASM300";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 1)
                        {
                            strProductNo = "WV-ASM300";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 1;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 2)
                        {
                            strProductNo = "WV-ASM300E";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 2;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 3)
                        {
                            strProductNo = "WV-ASM300/CH";
                            intCategory = 2;
                            intSoftCategory = 5;
                            intDestinations = 3;
                            bReturn = true;
                        }
                        break;

                    // Only destinations 0 and 6 are handled, and both branches set intDestinations
                    // to 0. Other values leave bReturn false.
                    case 0x2001:
                        if (_instrallationInfo.DestinationsCode == 0)
                        {
                            strProductNo = "DG-ASM20";
                            intCategory = 2;
                            intSoftCategory = 2;
                            intDestinations = 0;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 6)
                        {
                            strProductNo = "WV-ASM20";
                            intCategory = 2;
                            intSoftCategory = 2;
                            intDestinations = 0;
                            bReturn = true;
                        }
                        break;

                    // Same shape as 0x2001, with software category 4; both handled branches again
                    // set intDestinations to 0.
                    case 0x2002:
                        if (_instrallationInfo.DestinationsCode == 0)
                        {
                            strProductNo = "DG-ASM30";
                            intCategory = 2;
                            intSoftCategory = 4;
                            intDestinations = 0;
                            bReturn = true;
                        }
                        else if (_instrallationInfo.DestinationsCode == 6)
                        {
                            strProductNo = "WV-ASM30";
                            intCategory = 2;
                            intSoftCategory = 4;
                            intDestinations = 0;
                            bReturn = true;
                        }
                        break;

                    // An unlisted code assigns nothing and returns false.
                    default:
                        bReturn = false;
                        break;
            }

        }
        catch
        {
            // Reached by the hex parse failures above; the outputs have not been touched when this
            // runs.
            bReturn = false;
        }

        return bReturn;
    }
    }
}
