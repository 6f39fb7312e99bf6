/*
 * Derives registration keys, keeps the in-memory licence key records, works out device capacity
 * limits, and builds and reads the machine-bound licence values. GetRegistKeyFromRegistrationNo
 * turns a 12-hex-digit registration number into a 16-digit key by rotating bits and adding a digit
 * checksum. AddRegistKeyInfo and the Delete methods change the shared lists _lRegistKeyInfoMain
 * and _lRegistKeyInfoOption. GetRegistedFunctionFromRegistKeyInfoOption and
 * GetOptionInfoCountFromRegistKeyInfoOptionList read _lRegistKeyInfoOption. CreateMPRIDInfo and
 * the start-date and setup-key readers go through either the remote object or the local registry,
 * chosen by _local, and record in _registryAccessReady whether that access threw.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Management;
using System.Security.Cryptography;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Microsoft.Win32;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ライセンスキー管理
    /// </summary>
    public partial class LicenceKeyManage
    {
        /// <summary>
        /// CheckCombinationOfMainCodeAndOptionCode
        /// </summary>
        /// <param name="mainModelCode"></param>
        /// <param name="optionModelCode"></param>
        /// <returns></returns>
        private bool CheckCombinationOfMainCodeAndOptionCode(int mainModelCode, int optionModelCode)
        {
            // Starts as true, so an option code that is neither in the fixed list nor matched to
            // any plugin places no limit on the main model.
            bool bChecked = true;

            switch (optionModelCode)
            {
                // Option codes 853, 855 and 1121 are accepted only with one of the seven main
                // model codes listed below. Example: option 853 with main 0x231 stays true, but
                // with main 0x201 it becomes false.
                case 853:
                case 855:
                case 1121:
                    if (mainModelCode != 0x231 &&
                        mainModelCode != 0x234 &&
                        mainModelCode != 0x241 &&
                        mainModelCode != 0x242 &&
                        mainModelCode != 0x251 &&
                        mainModelCode != 0x252 &&
                        mainModelCode != 0x1002)
                        bChecked = false;
                    break;

                default:
                    {
                        // Searches _dicPluginInfo for a plugin whose main product code or any sub
                        // product code matches optionModelCode by CheckPluginProductCode. Only
                        // when a match is found does the same seven-code main list apply. With no
                        // match, or a null _dicPluginInfo, the result stays true.
                        bool bFindCorrespondingMain = false;

                        // リストをすべて検索する
                        if (_dicPluginInfo != null)
                        {
                            foreach (LicencePluginInfo pluginInfo in _dicPluginInfo)
                            {
                                // メインのプロダクトコードが一致しているかを確認する
                                if (!string.IsNullOrEmpty(pluginInfo.ProductCode))
                                {
                                    // A match on the main product code breaks out of the plugin
                                    // loop at once, so that plugin's sub codes are not looked at.
                                    if (CheckPluginProductCode(pluginInfo.ProductCode, optionModelCode))
                                    {
                                        bFindCorrespondingMain = true;
                                        break;
                                    }
                                }

                                // サブのプロダクトコードが一致しているかを確認する
                                if (pluginInfo.SubProductCodes != null)
                                {
                                    // This break only leaves the sub-code loop. The flag check
                                    // that follows is what ends the outer plugin loop.
                                    foreach (var subProductCode in pluginInfo.SubProductCodes)
                                    {
                                        if (CheckPluginProductCode(subProductCode, optionModelCode))
                                        {
                                            bFindCorrespondingMain = true;
                                            break;

                                        }
                                    }

                                    if (bFindCorrespondingMain)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // アドオンの機能省略コードだった場合
                        if (bFindCorrespondingMain)
                        {
                            //プロダクトコードは以下のみ
                            if (mainModelCode != 0x231 &&
                                mainModelCode != 0x234 &&
                                mainModelCode != 0x241 &&
                                mainModelCode != 0x242 &&
                                mainModelCode != 0x251 &&
                                mainModelCode != 0x252 &&
                                mainModelCode != 0x1002)
                                bChecked = false;
                        }

                        break;
                    }
            }

            // False only when the option is restricted and mainModelCode is not in the allowed
            // list.
            return bChecked;
        }

        /// <summary>
        /// 登録キー情報を取得する
        /// </summary>
        /// <param name="strRegistrationNo"></param>
        /// <param name="strRegistKey"></param>
        /// <returns>true:成功 false:失敗</returns>
        public bool GetRegistKeyFromRegistrationNo(
              string strRegistrationNo
            , ref string strRegistKey
            )
        {

            // The method name read by reflection is used only to build log labels.
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.Error, "Start " + strRegistrationNo);
            // Stays false unless the full derivation below yields a 16-character key. strRegistKey
            // is written only on success.
            bool ret = false;
            try
            {
                // The fixed demo and retail registration numbers are matched before the length
                // check, and each returns its stored key at once without any derivation.
                switch (strRegistrationNo)
                {
                    case DEMO_REGISTRATIONNO_ASM200:		// CL-AST-APP-DEMO-200(2点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASM200;
                        return true;
                    case DEMO_REGISTRATIONNO_ASM20:			// CL-AST-APP-DEMO-20(20点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASM20;
                        return true;
                    case DEMO_REGISTRATIONNO_ASM300:		// CL-AST-APP-DEMO-300(1点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASM300;
                        return true;
                    case DEMO_REGISTRATIONNO_ASM30:		    // CL-AST-APP-DEMO-30(15点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASM30;
                        return true;
                    case RETAIL_REGISTRATIONNO_ASM300_REFERENCE:    // CL-AST-APP-AUTO-SK-REF(1点ライセンス)
                        strRegistKey = RETAIL_REGISTKEY_ASM300_REFERENCE;
                        return true;
                    case RETAIL_REGISTRATIONNO_ASM30_REFERENCE:     // CL-ASE-APP-AUTO-SK-10(10点ライセンス)
                        strRegistKey = RETAIL_REGISTKEY_ASM30_REFERENCE;
                        return true;
                    case DEMO_REGISTRATIONNO_ASE202:        // CL-AST-APP-DEMO-SK-WAY-10(10点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASE202;
                        return true;
                    case DEMO_REGISTRATIONNO_ASE203:        // CL-AST-APP-DEMO-SK-WAY-20(20点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASE203;
                        return true;
                    case DEMO_REGISTRATIONNO_ASE204:        // CL-AST-APP-DEMO-SK-WAY-64(64点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASE204;
                        return true;
                    case DEMO_REGISTRATIONNO_ASE250:        // CL-AST-APP-DEMO-SK-EX(400点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASE250;
                        return true;
                    case DEMO_REGISTRATIONNO_ZENTELIX:        //CL-AST-APP-5RCD-ADM (5CH録画サーバー)
                        strRegistKey = DEMO_REGISTKEY_ZENTELIX;
                        return true;
                    case DEMO_REGISTRATIONNO_FACESEARCH:    //CL-AST-APP-AUTO-FSC-01 (顔画像検索デモライセンス)
                        strRegistKey = DEMO_REGISTKEY_FACESEARCH;
                        return true;
                    case DEMO_REGISTRATIONNO_ASE205:        //CL-AST-APP-DEMO-SK-WAY-50 (ADIT)
                        strRegistKey = DEMO_REGISTKEY_ASE205;
                        return true;
                    case DEMO_REGISTRATIONNO_HEATMAP:       //CL-ASE-APP-DEMO-SK-HEATMAP(ヒートマップ評価)
                        strRegistKey = DEMO_REGISTKEY_HEATMAP;
                        return true;
                    case DEMO_REGISTRATIONNO_POS:           //CL-AST-APP-DEMO-SK-POS-010(POS販売管理)
                        strRegistKey = DEMO_REGISTKEY_POS;
                        return true;
                    case DEMO_REGISTRATIONNO_ASE251:        // CL-AST-APP-DEMO-SK-EX-005(5点ライセンス)
                        strRegistKey = DEMO_REGISTKEY_ASE251;
                        return true;
                }

                // Every other number must be exactly 12 characters, taken as two 6-character hex
                // halves. A null or empty number is rejected here.
                if (string.IsNullOrEmpty(strRegistrationNo) ||
                    strRegistrationNo.Length != 12)
                {
                    APLog.Print("GetRegistKeyFromRegistrationNo:",
                                APLog.LogLevel.ERROR,
                                "strRegistrationNo is null or Length != 12");
                    return false;
                }

                // Each half is read as a 24-bit hexadecimal value. A non-hex character throws
                // FormatException, the catch below handles it, and the method returns false.
                // Example: "00000100000F" gives num1 = 1 and num2 = 15.
                int num1 = (int)Convert.ToInt32(strRegistrationNo.Substring(0, 6), 16);
                int num2 = (int)Convert.ToInt32(strRegistrationNo.Substring(6, 6), 16);
                // Padding to 24 binary digits lets each loop cut exactly three 8-bit groups.
                // Example: num1 = 1 becomes twenty-three zeros followed by a 1.
                string bin1 = Convert.ToString(num1, 2).PadLeft(24, '0');
                string bin2 = Convert.ToString(num2, 2).PadLeft(24, '0');
                string s1 = string.Empty;
                string s2 = string.Empty;
                int position = 0;
                // Each byte is rotated right by one bit, so its last bit moves to the front, and
                // is then written as two hex digits, one per nibble. Example: byte 00000001
                // becomes 10000000, which gives "80". So num1 = 1 gives s1 = "000080".
                for (int j = 0; j < 3; j++)
                {
                    string s3 = bin1.Substring(position, (int)8);
                    string s4 = s3.Substring(7, 1) + s3.Substring(0, 7);
                    string s5 = s4.Substring(0, 4);
                    string s6 = s4.Substring(4, 4);
                    string hex1 = Convert.ToString(Convert.ToInt32(s5, 2), 16);
                    string hex2 = Convert.ToString(Convert.ToInt32(s6, 2), 16);
                    s1 += hex1 + hex2;
                    position += 8;
                }

                position = 0;
                // The second half gets the same rotation. Example: num2 = 15 has last byte
                // 00001111, which becomes 10000111 and gives "87", so s2 = "000087".
                for (int j = 0; j < 3; j++)
                {
                    string s3 = bin2.Substring(position, (int)8);
                    string s4 = s3.Substring(7, 1) + s3.Substring(0, 7);
                    string s5 = s4.Substring(0, 4);
                    string s6 = s4.Substring(4, 4);
                    string hex1 = Convert.ToString(Convert.ToInt32(s5, 2), 16);
                    string hex2 = Convert.ToString(Convert.ToInt32(s6, 2), 16);
                    s2 += hex1 + hex2; 
                    position += 8;
                }



                //ここから先は割り算なし
                int iRegistChekeNumber1 = (int)Convert.ToInt32(s1, 16);
                // Both rotated strings are 6 hex digits, so each value lies between 0 and 16777215
                // (0xFFFFFF).
                int iRegistChekeNumber2 = (int)Convert.ToInt32(s2, 16);

                // Written in decimal and padded to eight digits, so both strings are always
                // exactly 8 characters. Example: s1 "000080" = 128 gives "00000128", and s2
                // "000087" = 135 gives "00000135".
                string strRegCheck1 = Convert.ToString(iRegistChekeNumber1, 10).PadLeft(8, '0');
                string strRegCheck2 = Convert.ToString(iRegistChekeNumber2, 10).PadLeft(8, '0');

                // The last six decimal digits of the second number are taken one at a time to form
                // a checksum.
                string strRegCheck2_2 = strRegCheck2.Substring(2, 1);
                string strRegCheck2_3 = strRegCheck2.Substring(3, 1);
                string strRegCheck2_4 = strRegCheck2.Substring(4, 1);
                string strRegCheck2_5 = strRegCheck2.Substring(5, 1);
                string strRegCheck2_6 = strRegCheck2.Substring(6, 1);
                string strRegCheck2_7 = strRegCheck2.Substring(7, 1);

                // Each extracted character is a decimal digit because the padded string came from
                // a non-negative int. The sum of the six digits is therefore between 0 and 54.
                // Example: "00000135" gives 0+0+0+1+3+5 = 9.
                int iResultPerSingle = 0;
                int iResultSum = 0;
                if (int.TryParse(strRegCheck2_2, out int tempResultPerSingle1) &&
                    int.TryParse(strRegCheck2_3, out int tempResultPerSingle2) &&
                    int.TryParse(strRegCheck2_4, out int tempResultPerSingle3) &&
                    int.TryParse(strRegCheck2_5, out int tempResultPerSingle4) &&
                    int.TryParse(strRegCheck2_6, out int tempResultPerSingle5) &&
                    int.TryParse(strRegCheck2_7, out iResultPerSingle))
                {
                    iResultSum = tempResultPerSingle1 + tempResultPerSingle2 + tempResultPerSingle3 + tempResultPerSingle4 + tempResultPerSingle5 + iResultPerSingle;
                }

                // The largest possible sum is six nines, which is 54. Anything outside 0 to 54 is
                // logged and rejected.
                if (iResultSum < 0 || iResultSum > 54)
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                                APLog.LogLevel.ERROR,
                                string.Format("!({0} >= 0 && {1} <= 54)", iResultSum, iResultSum));
                    return false;
                }

                // The first two digits of the second number are added to the checksum and then
                // replace those two digits in the key. Example: "00" + 9 gives 9.
                string strRegCheck1_1 = strRegCheck2.Substring(0, 2);
                int iResultFirst = 0;
                int iResultFirst10 = 0;
                if (int.TryParse(strRegCheck1_1, out iResultFirst))
                {
                    iResultFirst10 = iResultFirst + iResultSum;
                }

                // The result must fit the two-digit "00" format used when the key is assembled.
                if (iResultFirst10 < 0 || iResultFirst10 > 99)
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                                APLog.LogLevel.ERROR,
                                string.Format("!({0} >= 0 && {1} <= 99)", iResultFirst10, iResultFirst10));
                    return false;
                }

                // The key is the 8 digits of the first number, then the 2-digit sum, then digits 2
                // to 7 of the second number, 16 characters in all. Example: "00000128" + "09" +
                // "000135" gives "0000012809000135".
                string default20 = (strRegCheck1 + iResultFirst10.ToString("00") + strRegCheck2.Substring(2, 6));
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                            APLog.LogLevel.Error,
                            string.Format("strRegistKeyDefault.Length={0}",
                                default20.Length));
                // Only a 16-character result is accepted. Any other length leaves strRegistKey
                // unchanged and returns false.
                if (default20.Length == 16)
                {
                    strRegistKey = default20.ToUpper();
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                // Any parse or substring exception is logged and turned into false, with
                // strRegistKey left as the caller passed it.
                APLog.PrintEx(mb.ReflectedType.Name + "." + mb.Name,
                              APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 指定されたファンクションが登録されているかを知らせる
        /// </summary>
        /// <param name="selectFunction">チェックするファンクション</param>
        /// <param name="FunctionNum">登録されているファンクション数</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool GetRegistedFunctionFromRegistKeyInfoOption(int selectFunction, ref int FunctionNum)
        {
            // Counts the option records whose Function equals selectFunction. Example: two records
            // with Function 5 and selectFunction 5 give FunctionNum = 2 and true.
            bool ret = false;
            int FunctionCount = 0;

            try
            {
                //指定されたファンクションが登録されているか調べる
                foreach (RegistKeyInfoOption option in _lRegistKeyInfoOption)
                {
                    if (selectFunction == option.Function)
                    {
                        FunctionCount++;
                    }
                }

                // FunctionNum is written whenever the loop finishes, including 0 when nothing
                // matched.
                FunctionNum = FunctionCount;

                //複数登録されていてもOKとする
                if (FunctionCount != 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

            }
            catch
            {
                // An exception, such as a null list, returns false and leaves FunctionNum
                // unchanged.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// サンプル利用期間チェック
        /// </summary>
        /// <param name="checkdate"></param>
        /// <param name="remainDays"></param>
        /// <returns>true:成功 false:失敗</returns>
        public bool CheckRegistKeyPeriod(DateTime checkdate, ref int remainDays)
        {
            // True only when checkdate is in the past and fewer than SAMPLE_DAYS whole days have
            // passed. remainDays is set only in that case. Example: a checkdate 3 days and 5 hours
            // ago gives ts.Days = 3 and remainDays = SAMPLE_DAYS - 3. A future checkdate returns
            // false.
            bool ret = false;

            try
            {
                #region 登録期間チェック
                // 使用開始日と使用日数をチェック
                if (DateTime.Now > checkdate)
                {
                    TimeSpan ts = DateTime.Now - checkdate;
                    // TimeSpan.Days drops partial days, so the last day counts as remaining until
                    // a full SAMPLE_DAYS days have passed.
                    if (ts.Days >= 0 && ts.Days < SAMPLE_DAYS)
                    {
                        remainDays = SAMPLE_DAYS - ts.Days; // 残り日数を取得
                        ret = true;
                    }
                }
                #endregion
            }
            catch
            {
                ret = false;
            }

            return ret;

        }

        /// <summary>
        /// 登録キー情報をメモリに登録する
        /// </summary>
        /// <param name="registrationNo">登録キーに対応する登録番号</param>
        /// <param name="modelNo">製品デバイスで照合されたモデル番号"0xnnnnnnnn"の形式で</param>
        /// <param name="RegistKey">対象となる登録キー</param>
        /// <param name="registrationExistence">登録有無</param>
        /// <param name="select">登録キーの読み込み種別(0,1:本体 2,3:オプション) 0,2:ライセンス発行機にマスタ登録済み 1,3:ライセンス発行機にマスタ未登録</param>
        /// <param name="registrationDate">登録日</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool AddRegistKeyInfo(
              string registrationNo
            , string modelNo
            , string RegistKey
            , int registrationExistence
            , int select
            , DateTime registrationDate
            )
        {
            // select chooses the list. A value outside the four REGIST_KEY_SELECT constants adds
            // nothing but still returns true.
            try
            {
                if (select == (int)REGIST_KEY_SELECT.ADD_MAIN_MASTER
                    || select == (int)REGIST_KEY_SELECT.ADD_MAIN_NOTMASTER)
                {
                    // A main record is added only when GetMainInfoFromModelCode can decode
                    // modelNo. If it cannot, nothing is added and the method still returns true.
                    RegistKeyInfoMain registKeyInfoMain = new RegistKeyInfoMain();

                    string productNo = string.Empty;
                    int nCategory = 0;
                    int nSoftCategory = 0;
                    int nDestinations = 0;

                    /// 引数のモデルナンバから各コードを算出
                    if (GetMainInfoFromModelCode(modelNo, ref productNo, ref nCategory, ref nSoftCategory, ref nDestinations))
                    {
                        //登録キーを格納
                        registKeyInfoMain.RegistKey = RegistKey;

                        //使用する登録番号を格納
                        registKeyInfoMain.RegistrationNo = registrationNo;

                        //プロダクトナンバーを格納
                        registKeyInfoMain.ProductNo = productNo;

                        //カテゴリーを格納
                        registKeyInfoMain.Category = nCategory;

                        //ソフトランクを格納
                        registKeyInfoMain.SoftCategory = nSoftCategory;

                        //仕向地を格納
                        registKeyInfoMain.Destinations = nDestinations;

                        //登録日を格納
                        if (registrationDate.CompareTo(new DateTime(0)) == 0)
                        {
                            // A DateTime of zero ticks (default(DateTime)) is treated as "no date
                            // given" and replaced by the current time.
                            registKeyInfoMain.RegistrationDate = DateTime.Now;
                        }
                        else
                        {
                            registKeyInfoMain.RegistrationDate = registrationDate;
                        }

                        //登録キーのマスタ登録有無を格納
                        registKeyInfoMain.RegistrationExistence = registrationExistence;

                        _lRegistKeyInfoMain.Add(registKeyInfoMain);
                    }
                }
                else if (select == (int)REGIST_KEY_SELECT.ADD_OPTION_MASTER
                        || select == (int)REGIST_KEY_SELECT.ADD_OPTION_NOTASTER)
                {
                    // The option branch decodes modelNo with GetOptionInfoFromModelCode, passing
                    // true as its last flag, and stores the plugin name that call returns.
                    RegistKeyInfoOption registKeyInfoOption = new RegistKeyInfoOption();

                    string productNo = string.Empty;
                    int nCategory = 0;
                    int nFunction = 0;
                    int nPluginNum = 0;
                    string pluginName = null;

                    //引数のモデルナンバから各コードを算出
                    if (GetOptionInfoFromModelCode(modelNo, ref productNo, ref nCategory, ref nFunction, ref nPluginNum, ref pluginName, true))
                    {
                        //登録キーを格納
                        registKeyInfoOption.RegistKey = RegistKey;

                        //使用する登録番号を格納
                        registKeyInfoOption.RegistrationNo = registrationNo;

                        //プロダクトナンバーを格納
                        registKeyInfoOption.ProductNo = productNo;

                        //カテゴリーを格納
                        registKeyInfoOption.Category = nCategory;

                        //ファンクションを格納
                        registKeyInfoOption.Function = nFunction;

                        registKeyInfoOption.PluginName = pluginName;

                        // Option records always take the current time. The registrationDate
                        // argument is used only for main records, and the stored date is what the
                        // Delete methods later match against.
                        registKeyInfoOption.RegistrationDate = DateTime.Now;

                        //登録キーのマスタ登録有無を格納
                        registKeyInfoOption.RegistrationExistence = registrationExistence;

                        _lRegistKeyInfoOption.Add(registKeyInfoOption);
                    }
                }
                // True means no exception was thrown, not that a record was added.
                return true;
            }
            catch
            {
                // Exceptions from the decoders or from List.Add are turned into false.
                return false;
            }
        }

        /// <summary>
        /// 登録キー情報を削除する
        /// </summary>
        /// <param name="registKey">登録キー</param>
        /// <param name="registDate">登録日</param>
        /// <param name="deleteType">削除タイプ(登録キー有無)</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteRegistKeyInfo(string registKey, string registDate, int deleteType)
        {
            // Searches the main list first, then the option list, and removes the first record
            // whose RegistrationExistence equals deleteType and whose RegistKey equals registKey.
            // When registDate is non-empty, the stored date must also match.
            try
            {
                foreach (RegistKeyInfoMain info in _lRegistKeyInfoMain)
                {
                    //削除

                    if (deleteType == info.RegistrationExistence)
                    {
                        if (String.IsNullOrEmpty(registDate))
                        {
                            if (info.RegistKey == registKey)
                            {
                                // Returning right after Remove matters because it stops the
                                // foreach before its enumerator sees the changed list, which would
                                // otherwise throw InvalidOperationException.
                                _lRegistKeyInfoMain.Remove(info);
                                return true;
                            }
                        }
                        else
                        {
                            if (info.RegistKey == registKey)
                            {
                                DateTime dateTime = info.RegistrationDate;
                                
                                // The comparison uses DateTime.ToString() in the current culture,
                                // so registDate must be in that same format and precise only to
                                // the second.
                                if (dateTime.ToString() == registDate)
                                {
                                    _lRegistKeyInfoMain.Remove(info);
                                    return true;
                                }
                            }
                        }
                    }
                }

                // The option list is searched only when no main record matched.
                foreach (RegistKeyInfoOption info in _lRegistKeyInfoOption)
                {
                    //削除

                    if (deleteType == info.RegistrationExistence)
                    {
                        if (String.IsNullOrEmpty(registDate))
                        {
                            if (info.RegistKey == registKey)
                            {
                                _lRegistKeyInfoOption.Remove(info);
                                return true;
                            }
                        }
                        else
                        {
                            if (info.RegistKey == registKey)
                            {
                                DateTime dateTime = info.RegistrationDate;

                                if (dateTime.ToString() == registDate)
                                {
                                    _lRegistKeyInfoOption.Remove(info);
                                    return true;
                                }
                            }
                        }
                    }
                }

                // No record in either list matched.
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 登録キー情報を削除する(本体)
        /// </summary>
        /// <param name="registKey">登録キー</param>
        /// <param name="deleteType">削除タイプ(登録キー有無)</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteRegistKeyInfoMain(RegistKeyInfoMain registKey, int deleteType)
        {
            // On the first record whose existence type, key and registration date all equal those
            // of the passed record, calls Remove with the passed object and returns true at once,
            // which ends the foreach before it continues over the changed list.
            try
            {
                foreach (RegistKeyInfoMain info in _lRegistKeyInfoMain)
                {
                    //削除
                    if (deleteType == info.RegistrationExistence
                        && info.RegistKey == registKey.RegistKey
                        && info.RegistrationDate == registKey.RegistrationDate
                        )
                    {
                        _lRegistKeyInfoMain.Remove(registKey);
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 登録キー情報を削除する(オプション)
        /// </summary>
        /// <param name="registKey">登録キー</param>
        /// <param name="deleteType">削除タイプ(登録キー有無)</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteRegistKeyInfoOption(RegistKeyInfoOption registKey, int deleteType)
        {
            // Works like DeleteRegistKeyInfoMain but on the option list, returning at once after
            // Remove so the enumeration does not continue.
            try
            {
                foreach (RegistKeyInfoOption info in _lRegistKeyInfoOption)
                {
                    //削除
                    if (deleteType == info.RegistrationExistence
                        && info.RegistKey == registKey.RegistKey
                        && info.RegistrationDate == registKey.RegistrationDate
                        )
                    {
                        _lRegistKeyInfoOption.Remove(registKey);
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 機能数（レコーダ、カメラ）の取得
        /// </summary>
        /// <param name="nMaxRecorder"></param>
        /// <param name="nMaxCamera"></param>
        /// <param name="nMaxEncorder"></param>
        /// <param name="nMaxNetworkMic"></param>
        /// <returns>true:成功 false:失敗</returns>
        public bool GetOptionInfoCountFromRegistKeyInfoOptionList(ref int nMaxRecorder, ref int nMaxCamera, ref int nMaxEncorder, ref int nMaxNetworkMic)
        {
            // The caller's ref values are the starting counts. Each option key that matches the
            // model's expansion list adds one step, and the result is then clamped.
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                APLog.LogLevel.Error, "Start");

            string strRegKey = string.Empty;
            string strRegNo = string.Empty;
            string strValue = string.Empty;
            string strCategory = string.Empty;
            int value;
            int num2 = 0;
            bool ret = false;

            // The upper limits grow with the configured RecorderLicense rank as base × (rank + 1).
            // Example: rank 1 gives a recorder limit of 2 × MAX_RECORDER and a camera limit of
            // 512.
            int licenseRank = ConstantManager.Instance.GetAsInt("RecorderLicense");
            int iMaxRecorder;
            int iMaxCamera;
            int iMaxEncorder;
            int iMaxNetworkMic;
            // Above rank 4 only the recorder limit is computed. The camera, encoder and microphone
            // limits are 0, so any of those values at or above its lower bound is clamped to 0
            // below.
            if(licenseRank > 4)
            {
                iMaxRecorder = (MAX_RECORDER + MAX_RECORDER * licenseRank);
                iMaxCamera = 0;
                iMaxEncorder = 0;
                iMaxNetworkMic = 0;
            }
            else 
            { 
                iMaxRecorder = MAX_RECORDER + MAX_RECORDER * licenseRank;
                iMaxCamera = 256 + 256 * licenseRank;
                iMaxEncorder = MAX_ENCORDER + MAX_ENCORDER * licenseRank;
                iMaxNetworkMic = 256 + 256 * licenseRank;
            }

            num2 = 0;
            // Stays 0 if the model code cannot be read or parsed, and the switch then adds no
            // codes, so no option keys are counted.
            int num3 = 0; //モデルコードが未取得なら0

            try
            {
                //モデルコードが未取得ならレジストリから取得
                if (String.IsNullOrEmpty(_instrallationInfo.ModelCode))
                {
                    // The model code is read from the registry only when it is not already in
                    // _instrallationInfo, and it is stored there for later calls.
                    ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, INSTALL_INFO_MODELCODE, null, ref _instrallationInfo.ModelCode, true);
                }

                // The model code is parsed as hexadecimal. A failure is logged and the method
                // continues with num3 = 0.
                num3 = int.Parse(_instrallationInfo.ModelCode, System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception ex)
            {
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.ERROR, "ModelCode:" + _instrallationInfo.ModelCode + ex.ToString());
            }

            try
            {
                // The list is rebuilt on every call from the current model code. It holds the
                // option codes that count toward expansion.
                _lASE203Code.Clear();

                // Example: model 0x203 counts option codes 0x326, 0x318 and 0x323. Model 0x204
                // counts only 0x324.
                switch (num3) // num3はモデルコード
                {
                    case 0x201:
                        _lASE203Code.Add(0x321);//ASE200機能(801) 
                        _lASE203Code.Add(0x326);//64点機能(806)   
                        _lASE203Code.Add(0x318);//ERT簡易再生録画クロス(792) 
                        _lASE203Code.Add(0x327);//アラームユニット(807) 
                        break;

                    case 0x206:
                    case 0x231:
                    case 0x251:
                    case 0x252:
                        _lASE203Code.Add(0x321);//ASE200機能(801) 
                        _lASE203Code.Add(0x326);//64点機能(806)   
                        _lASE203Code.Add(0x318);//ERT簡易再生録画クロス(792)          
                        _lASE203Code.Add(0x322);//エンコーダ拡張(802)
                        _lASE203Code.Add(0x325);//高拡張性(805)              
                        _lASE203Code.Add(0x323);//ASE202機能(803)           
                        _lASE203Code.Add(0x327);//アラームユニット(807)
                        break;

                    case 0x202:
                    case 0x205:
                    case 0x233:
                    case 0x234:
                        _lASE203Code.Add(0x326);//64点機能(806)
                        _lASE203Code.Add(0x318);//ERT簡易再生録画クロス
                        _lASE203Code.Add(0x322);//エンコーダ拡張(802)
                        _lASE203Code.Add(0x325);//高拡張性(805)
                        break;

                    case 0x203:
                        _lASE203Code.Add(0x326);//64点機能(806)
                        _lASE203Code.Add(0x318);//ERT簡易再生録画クロス
                        _lASE203Code.Add(0x323);//ASE202機能(803)
                        break;

                    case 0x204:
                    case 0x232:
                        _lASE203Code.Add(0x324);//カメラ入力2ch機能(804)
                        break;

                    default:
                        break;
                }

                // Each option key is decoded by GetCheckRegistKeyInfo, and its registration-number
                // field is parsed as hex. Each key whose code is in the list adds 1 to num2, so
                // duplicate keys each count. A parse failure throws before any ref value is
                // changed.
                foreach (RegistKeyInfoOption info in _lRegistKeyInfoOption)
                {
                    //登録キーの情報を取得
                    if (GetCheckRegistKeyInfo(info.RegistKey, ref strRegKey,
                        ref strRegNo, ref strValue, ref strCategory))
                    {
                        value = int.Parse(strRegNo, System.Globalization.NumberStyles.HexNumber);
                        foreach (int iCode in _lASE203Code)
                        {
                            if (value == iCode)
                            {
                                num2++;
                                break;
                            }
                        }
                    }
                }

                // レコーダ数を取得
                nMaxRecorder += num2 * MAX_RECORDER;
                // Clamped to the range MAX_RECORDER to iMaxRecorder. Example: a caller value of 0
                // with num2 = 3 and rank 1 gives 3 × MAX_RECORDER, which is cut to 2 ×
                // MAX_RECORDER.
                if (nMaxRecorder < MAX_RECORDER)
                {
                    nMaxRecorder = MAX_RECORDER;
                }
                else if (nMaxRecorder > iMaxRecorder)
                {
                    nMaxRecorder = iMaxRecorder;
                }

                //HSモードの場合最大レコーダー数は1600で上書きする
                if (ConstantManager.Instance.GetAsInt("HSMode") != 0)
                {
                    // A non-zero HSMode replaces the clamped recorder count with 1600, whatever
                    // the rank or the option keys.
                    nMaxRecorder = 1600;
                }

                // Cameras grow in steps of 256 with the same clamping. Example: a caller value of
                // 256 with num2 = 1 at rank 0 gives 512, which is cut to the 256 limit.
                nMaxCamera += num2 * 256;
                if (nMaxCamera < 256)
                {
                    nMaxCamera = 256;
                }
                else if (nMaxCamera > iMaxCamera)
                {
                    nMaxCamera = iMaxCamera;
                }

                // Encoders grow in steps of MAX_ENCORDER and are clamped between MAX_ENCORDER and
                // iMaxEncorder.
                nMaxEncorder += num2 * MAX_ENCORDER;
                if (nMaxEncorder < MAX_ENCORDER)
                {
                    nMaxEncorder = MAX_ENCORDER;
                }
                else if (nMaxEncorder > iMaxEncorder)
                {
                    nMaxEncorder = iMaxEncorder;
                }

                // Network microphones grow in steps of 256 and are clamped between 256 and
                // iMaxNetworkMic.
                nMaxNetworkMic += num2 * 256;
                if (nMaxNetworkMic < 256)
                {
                    nMaxNetworkMic = 256;
                }
                else if (nMaxNetworkMic > iMaxNetworkMic)
                {
                    nMaxNetworkMic = iMaxNetworkMic;
                }

                // All four ref values are updated only on this path. Any exception above leaves
                // them as the caller passed them.
                ret = true;
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
         


        /// <summary>
        /// インストール時、MPRID情報を作成し、マシン情報に記録する
        /// </summary>
        /// <returns></returns>
        public bool CreateMPRIDInfo()
        {
            // The 16-character ID is a 2-hex-digit check value, then the version and product
            // category, then a 2-digit destination code, then 8 characters of a network address.
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                 APLog.LogLevel.Error, "Start");

            string _strFirstW = string.Empty;
            string _strMacAddress = string.Empty;
            string strVersion = string.Empty;
            string strProductCategory = string.Empty;
            string strDestinations = string.Empty;

            try
            {
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.Error, "call GetAllNetworkInterfaces");

                // Takes the first interface in enumeration order that is neither loopback nor
                // tunnel and whose physical address prints as 12 hex characters. Interfaces with
                // other lengths are logged and skipped.
                foreach (System.Net.NetworkInformation.NetworkInterface networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback
                        || networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Tunnel)
                        continue;

                    string strMacAddress = networkInterface.GetPhysicalAddress().ToString();
                    if (strMacAddress.Length != 12)
                    {
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                     APLog.LogLevel.Error, "continue: " + networkInterface.Name + ":" + networkInterface.Description);
                        continue;
                    }
                    else
                    {
                        // Characters 5 to 12 of the address are kept, which gives the 8 characters
                        // that end the ID.
                        _strMacAddress = _strMacAddress = strMacAddress.Substring(4, 8);
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                     APLog.LogLevel.Error, "Selected NetworkInterface MAC:" + strMacAddress + ":" + _strMacAddress);
                        break;
                    }
                }

                strVersion = _instrallationInfo.EncryptedVersion;
                strProductCategory = _instrallationInfo.ProductCategory;
                // The destination code is formatted as at least two digits so the ID layout stays
                // fixed.
                strDestinations = _instrallationInfo.DestinationsCode.ToString("00");

                string strHex = strVersion + strProductCategory + strDestinations + _strMacAddress;
                // The first seven byte pairs of the concatenated hex string are summed, and the
                // sum is written in hex. Example: pairs 01 to 07 sum to 28, which is "1C".
                string strCheckNumberTotal = Convert.ToString(Convert.ToInt32(strHex.Substring(0, 2), 16) + Convert.ToInt32(strHex.Substring(2, 2), 16) + Convert.ToInt32(strHex.Substring(4, 2), 16) + Convert.ToInt32(strHex.Substring(6, 2), 16) + Convert.ToInt32(strHex.Substring(8, 2), 16) + Convert.ToInt32(strHex.Substring(10, 2), 16) + Convert.ToInt32(strHex.Substring(12, 2), 16), 16);

                // Only the last two hex digits of the sum are kept. Example: a sum of 0x21C gives
                // "1C".
                _strFirstW = strCheckNumberTotal.Substring(strCheckNumberTotal.Length - 2, 2).ToUpper();

                string strMPRIDInfo = _strFirstW + strVersion + strProductCategory + strDestinations + _strMacAddress;

                // The length reaches 16 only when version and category together are 4 characters
                // and an address was found. Otherwise nothing is stored and the method returns
                // false.
                if (strMPRIDInfo.Length == 16)
                {
                    // Kept in upper case in the field before the write, so _strMPRIDInfo is set
                    // even if the write fails.
                    _strMPRIDInfo = strMPRIDInfo.ToUpper();

                    //マシン情報にHwKeyInfoを暗号化して格納
                    bool ret = false;
                    try
                    {
                        // _local chooses a direct local registry write or the remote object. Both
                        // paths pass _setupKey and the same key path and value name.
                        if (!_local)
                        {
                            ret = LicenceRemoteObjectWrapper.Call(msg, _SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME, _strMPRIDInfo, _setupKey, true);
                        }
                        else
                        {
                            ret = WriteRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME, _strMPRIDInfo, _setupKey, true);
                        }
                        // Set to true whenever the call does not throw, even if it returned false.
                        // It is set to false only when an exception occurs.
                        _registryAccessReady = true;
                    }
                    catch
                    {
                        _registryAccessReady = false;
                    }

                    // The result of the write is returned, not the result of building the ID.
                    return ret;
                }

                return false;
            }
            catch (Exception ex)
            {
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                                                            APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns inside try.
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                 APLog.LogLevel.Error, "End");
            }
        }


        /// <summary>
        /// 64bitOSチェック
        /// </summary>
        /// <returns></returns>
        private bool Check64bitOs()
        {
            // Only NT-family platforms are checked. Any other platform is reported as not 64-bit.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Reads the machine-level PROCESSOR_ARCHITECTURE variable. A missing value or
                // "x86" gives false, and any other value gives true.
                string strOsArch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                
                if (strOsArch == null || strOsArch.Equals("x86"))
                {
                    return false;
                }

                return true;
            }
            return false; 
        }

        /// <summary>
        /// スタート日取得
        /// </summary>
        /// <param name="startDate"></param>
        /// <returns></returns>
        private bool GetStartDate(ref DateTime startDate)
        {
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                                APLog.LogLevel.Error, "Start");
            bool ret = false;
            bool readkeyRet = false;
            string outkey = string.Empty;

            #region HwKeyInfo取得・分解
            // Reads the stored start date through the remote object or the local registry,
            // depending on _local. startDate changes only when the read succeeds and the text
            // parses as a DateTime in the current culture.
            try
            {
                if (!_local)
                {
                    readkeyRet = LicenceRemoteObjectWrapper.ReadKey(msg, _SoftwarePass + "\\fssk\\diskmng\\.4", START_DATE_USE_NAME, "4", ref outkey, true);
                }
                else
                {
                    readkeyRet = ReadRegistryKey(_SoftwarePass + "\\fssk\\diskmng\\.4", START_DATE_USE_NAME, "4", ref outkey, true);
                }

                if (readkeyRet && !String.IsNullOrEmpty(outkey) &&
                    DateTime.TryParse(outkey, out DateTime result))
                {
                    startDate = result;
                    ret = true;
                }

                // Becomes true whenever the read did not throw, even when the value is missing or
                // does not parse.
                _registryAccessReady = true;
            }
            catch
            {
                _registryAccessReady = false;
                ret = false;
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                                            APLog.LogLevel.ERROR, "_registryAccessReady=false");
            }

            #endregion //HwKeyInfo取得・分解

            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                                APLog.LogLevel.Error, "End");
            return ret;
        }

        /// <summary>
        /// スタート日取得
        /// </summary>
        /// <param name="startDate"></param>
        /// <returns></returns>
        private bool GetStartDateDirect(ref DateTime startDate)
        {
            // Always reads the local registry, whatever _local is, and leaves _registryAccessReady
            // unchanged. Any exception gives false with startDate unchanged.
            bool ret = false;

            string outkey = string.Empty;

            #region HwKeyInfo取得・分解
            try
            {
                if (ReadRegistryKey(_SoftwarePass + "\\fssk\\diskmng\\.4", START_DATE_USE_NAME, "4", ref outkey, true) && !String.IsNullOrEmpty(outkey) &&
                    DateTime.TryParse(outkey, out DateTime result))
                {
                    startDate = result;
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }

            #endregion //HwKeyInfo取得・分解

            return ret;
        }


        /// <summary>
        /// セットアップキー取得
        /// </summary>
        /// <param name="setupKey"></param>
        /// <returns></returns>
        private bool GetSetupKey(ref string setupKey)
        {
            // Reads the setup key through the remote object or the local registry, depending on
            // _local, using SETUP_KEY_DECODE_KEY as the decoding argument. setupKey changes only
            // when a non-empty value comes back.
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.Error, "Start");
            bool ret = false;
            string outkey = string.Empty;
            bool readkeyRet = false;

            #region HwKeyInfo取得・分解
            try
            {
                if (!_local)
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                        APLog.LogLevel.Error, "call LicenceRemoteObjectWrapper.ReadKey(," + _SoftwarePass + MPRD_INFO_USE_PASS + ",num1,44,,true)");

                    readkeyRet = LicenceRemoteObjectWrapper.ReadKey(msg, _SoftwarePass + "\\fssk\\diskmng\\.4", SETUP_KEY_USE_NAME, SETUP_KEY_DECODE_KEY, ref outkey, true);
                }
                else
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                        APLog.LogLevel.Error, "call ReadRegistryKey(," + _SoftwarePass + MPRD_INFO_USE_PASS + ",num1,44,,true)");

                    readkeyRet = ReadRegistryKey(_SoftwarePass + "\\fssk\\diskmng\\.4", SETUP_KEY_USE_NAME, SETUP_KEY_DECODE_KEY, ref outkey, true);
                }

                if (readkeyRet && !String.IsNullOrEmpty(outkey))
                {
                    setupKey = outkey;
                    ret = true;
                }
                // True whenever the read did not throw, whether or not a key was found.
                _registryAccessReady = true;
            }
            catch
            {
                _registryAccessReady = false;

                // An exception marks registry access as unavailable and leaves setupKey unchanged.
                ret = false;
            }

            #endregion //HwKeyInfo取得・分解

            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.Error, "End");

            return ret;
        }

        /// <summary>
        /// セットアップキー取得
        /// </summary>
        /// <param name="setupKey"></param>
        /// <returns></returns>
        private bool GetSetupKeyDirect(ref string setupKey)
        {
            // Local-registry form of GetSetupKey. It ignores _local and does not update
            // _registryAccessReady.
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.Error, "Start");
            bool ret = false;
            string outkey = string.Empty;

            #region HwKeyInfo取得・分解
            try
            {
                // Requires both a successful read and a non-empty value before setupKey is
                // overwritten.
                if (ReadRegistryKey(_SoftwarePass + "\\fssk\\diskmng\\.4", SETUP_KEY_USE_NAME, SETUP_KEY_DECODE_KEY, ref outkey, true) && !String.IsNullOrEmpty(outkey))
                {
                    setupKey = outkey;
                    ret = true;
                }
            }
            catch
            {
                // Exceptions are swallowed here without logging. Only the Start and End lines are
                // logged.
                ret = false;
            }

            #endregion //HwKeyInfo取得・分解

            APLog.Print(mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.Error, "End");

            return ret;
        }

    }

    

}
