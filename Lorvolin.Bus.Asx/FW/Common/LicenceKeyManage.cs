/*
 * Checks licence registration keys against the machine and against each other, and decides which
 * registered keys or trial options to delete. CheckRegistKeyIntegrity compares the last four
 * characters of _strMPRIDInfo with the caller's MAC value, then sorts the model code into main
 * software or option software; main software is licence-checked unless it is on a
 * language-dependent exemption list, and option software is never licence-checked.
 * CheckRegistKeyCombinationMain runs the shared list _lRegistKeyInfoMain through four passes:
 * duplicates, parsing, classification and combination. For each key it calls
 * CheckRegistKeyCombination, which uses CheckAsmType to require the new model code to share the
 * installed one's SoftCategory before applying per-code rule tables. Results come back through ref
 * parameters and a GenRegistKeyReturnValue code, and one path shows a modal OK/Cancel dialog
 * before it commits a trial-option deletion; exceptions in the two public checks become false or
 * NO_ERROR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ライセンス管理クラスです。
    /// </summary>
    public partial class LicenceKeyManage
    {
        #region ━━ メソッド ━━
        /// <summary>
        /// 登録キー整合性チェック
        /// </summary>
        /// <param name="strModelCode">モデルコード</param>
        /// <param name="strMacAddress">MACアドレス</param>
        /// <param name="CheckLicence">チェック対象フラグ</param>
        /// <param name="category">分類または機能</param>
        /// <returns>true:整合性あり、false:整合性なし</returns>
        public bool CheckRegistKeyIntegrity(
            string strModelCode, 
            string strMacAddress,
            ref bool CheckLicence,
            ref int category)
        {
            // The whole check runs inside a catch-all, so any exception returns false and leaves
            // CheckLicence and category unchanged; int.Parse on a model code that is not
            // hexadecimal is one such case.
            try
            {
                #region MAC_ADDRESS情報チェック
                // ライセンス情報(16文字)の末尾4文字が実機の値と異なる場合は整合性なし
                if (!string.IsNullOrEmpty(this._strMPRIDInfo))
                {
                    // Only a value of exactly 16 characters can pass; any other length fails the
                    // check at once, and so does a null or empty value in the outer test.
                    if (16 == this._strMPRIDInfo.Length)
                    {
                        // Substring(12, 4) takes indices 12 to 15, which are the last four
                        // characters; for "ABCDEFGHIJKL1A2B" that is "1A2B". The comparison below
                        // is ordinal and case-sensitive, so a caller value of "1a2b" would not
                        // match.
                        string strLicenceMAC = this._strMPRIDInfo.Substring(12, 4);
                        // ライセンス情報の値が実機の値と異なる場合
                        if (strMacAddress != strLicenceMAC)
                        {
                            // 整合性なし
                            return (false);
                        }
                    }
                    else
                    {
                        // 整合性なし
                        return (false);
                    }
                }
                else
                {
                    // 整合性なし
                    return (false);
                }
                #endregion

                #region メインソフト
                // モデルコードからメインソフトの機能/分類を取得
                string sKindCode = string.Empty;
                // type, OS and main are all filled by GetMainInfoFromModelCode2, but only type is
                // used here, as the category handed back to the caller.
                int type = 0;
                int OS = 0;
                int main = 0;
                // A model code recognised by GetMainInfoFromModelCode2 counts as main software. If
                // that code is on the exemption list for the current language, this block does not
                // return and control falls through to the option lookup below. There, an exempt
                // code that is also known as an option returns true with CheckLicence false;
                // otherwise the method returns false.
                if (GetMainInfoFromModelCode2(strModelCode, ref sKindCode, ref type, ref OS, ref main))
                {
                    // getInstallLanguage returns an empty string on every failure path, so a
                    // missing or unreadable registry value takes the same branch as an explicit
                    // "ja".
                    string installLanguage = getInstallLanguage();
                    if (installLanguage == ""  || installLanguage == "ja")
                    {                        
                        //言語が日本語か、未設定の場合はproLiteの時はライセンスチェックしない
                        if (int.Parse(strModelCode, System.Globalization.NumberStyles.HexNumber) != 0x291 &&
                            int.Parse(strModelCode, System.Globalization.NumberStyles.HexNumber) != 0x292 &&
                            int.Parse(strModelCode, System.Globalization.NumberStyles.HexNumber) != 0x408 &&
                            int.Parse(strModelCode, System.Globalization.NumberStyles.HexNumber) != 0x1552)
                        {
                            // Reached only when the hex-parsed model code is none of 0x291, 0x292,
                            // 0x408 and 0x1552. For example, "0231" parses to 0x231 and returns
                            // here, while "0408" skips this return and falls through to the option
                            // lookup.
                            CheckLicence = true;
                            category = type;
                            return (true);
                        }
                    }
                    else
                    {
                        //proLiteの時はライセンスチェックしない
                        if (int.Parse(strModelCode, System.Globalization.NumberStyles.HexNumber) != 0x9002 &&
                            int.Parse(strModelCode, System.Globalization.NumberStyles.HexNumber) != 0x9003)
                        {
                            // In the branch for other languages only 0x9002 and 0x9003 are exempt,
                            // so codes such as 0x291 or 0x408 are licence-checked here even though
                            // the Japanese or unset branch exempts them.
                            CheckLicence = true;
                            category = type;
                            return (true);
                        }
                    }
                }
                #endregion

                #region オプションソフト
                // モデルコードからオプションソフトの機能を取得
                string strKindCode = string.Empty;
                // f, s, m and strOptionName are out values of GetOptionInfoFromModelCode; only f
                // is passed back to the caller, as category.
                int f = 0;
                int s = 0;
                int m = 0;
                string strOptionName = null;
                // This lookup is reached for model codes that are not main software and for main
                // codes exempted above. A hit returns true with CheckLicence false; a code known
                // to neither lookup returns false.
                if (GetOptionInfoFromModelCode(strModelCode, ref strKindCode, ref f, ref s, ref m, ref strOptionName, false))
                {
                    // オプションソフトはライセンスチェック対象外
                    CheckLicence = false;
                    category = f;
                    return (true);
                }
                #endregion              

                // 整合性なし
                return (false);
            }
            catch
            {
                // 整合性なし
                return (false);
            }
        }

        /// <summary>
        /// アプリの選択している言語を取得する
        /// </summary>
        /// <returns>判定結果</returns>
        private String getInstallLanguage()
        {
            // The result stays empty when the subkey is missing, when the value is empty, or when
            // reading throws; the caller depends on this empty value to choose its default branch.
            string sInstalltype = "";
            Microsoft.Win32.RegistryKey regkey = null;
            try
            {
                //インストール言語をレジストリから取得
                regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass("SOFTWARE\\Lorvolin\\ASM300", "SOFTWARE\\garsaVik\\ASM300"));
                if (regkey != null)
                {
                    // GetValue returns null when LanguageDefault is absent, so ToString then
                    // throws; that case ends in the catch block, is logged at Info level, and
                    // still yields an empty string.
                    string sInstallLanguage = regkey.GetValue("LanguageDefault").ToString();
                    if (!string.IsNullOrEmpty(sInstallLanguage))
                    {
                        sInstalltype = sInstallLanguage;
                        APLog.Print("getInstallLanguage", APLog.LogLevel.Info,"成功(通常)");
                    }
                    else
                    {
                        APLog.Print("getInstallLanguage", APLog.LogLevel.Info,"値なし(通常)");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged and never rethrown, so the caller sees the same empty
                // string for an error as for an unset language.
                APLog.Print("getInstallLanguage", APLog.LogLevel.Info, "失敗 ex=" + ex.ToString());
            }
            finally
            {
                if (regkey != null)
                {
                    // Closing the key in finally releases the registry handle on both the normal
                    // path and the exception path.
                    regkey.Close();
                }
            }

            return (sInstalltype);
        }
        /// <summary>
        /// 登録キー組み合わせチェック
        /// </summary>
        /// <param name="errorRegistKey">整合性エラーとなった登録キーリスト</param>
        /// <param name="delRegistKey">削除対象の登録キー情報</param>
        /// <param name="registrationDate">登録日（試用版の登録日から算出しなおす）</param>
        /// <param name="delRegistKeyInfoOption">削除対象オプションキー情報</param>
        /// <param name="exceptAsr500DelMsg">追加の削除確認メッセージ文言</param>
        /// <param name="dlgMsgList">ダイアログメッセージリスト</param>
        /// <returns>判定結果</returns>
        public int CheckRegistKeyCombinationMain(
            ref List<RegistKeyInfoMain> errorRegistKey,
            ref List<RegistKeyInfoMain> delRegistKey,
            ref DateTime registrationDate,
            ref RegistKeyInfoOption delRegistKeyInfoOption,
            string exceptAsr500DelMsg,
            List<string> dlgMsgList)
        {
            // A catch-all wraps the method: any exception, such as an out-of-range dlgMsgList
            // index or a non-hex model code, returns GenRegistKeyReturnValue.NO_ERROR. Entries
            // already added to the ref lists before the exception stay in place.
            try
            {
                // temp_regkey200 and temp_regkey300 end up holding the last key in
                // _lRegistKeyInfoMain whose registration number maps to their SoftCategory group.
                // Their RegistKey values are what CheckRegistKeyCombination receives as the
                // already registered keys.
                RegistKeyInfoMain temp_regkey200 = new RegistKeyInfoMain(); // 既登録ASF-200キー用Temp
                RegistKeyInfoMain temp_regkey300 = new RegistKeyInfoMain(); // 既登録ASF-300キー用Temp
                // temp_regkey holds the single key chosen for deletion by the combination pass.
                // When several keys set it, the last assignment wins, and it is added to
                // delRegistKey only if its RegistKey is non-empty.
                RegistKeyInfoMain temp_regkey = new RegistKeyInfoMain();    // 削除予定リスト最終格納用
                RegistKeyInfoMain mixTypeReg = new RegistKeyInfoMain();     // 購入版（分類2）の登録キー
                RegistKeyInfoMain type200Reg = new RegistKeyInfoMain();     // 試用版（分類2）の登録キー

                // These four strings are reused as out buffers for every GetCheckRegistKeyInfo
                // call in the parse pass; there only the call's boolean result matters.
                string asrInfoStr = null;
                string modelCodeStr = null;
                string modelCodeRetailStr = null;
                string modelCodeRetailStr300 = null;
                bool mixLicFlg = false;                                      // 購入版（分類3）の登録キーが存在するか
                bool mixRegFlg = false;                                      // 試用版（分類3）の登録キーが存在するか
                bool installCHFlg = false;                                   // 重複した登録キーにモデルコード0x291/0x292が含まれるか
                // checkList records each RegistKey once and overlapList each RegistKey seen twice
                // or more; for keys A, B, A, A the lists end as [A, B] and [A].
                List<string> checkList = new List<string>();                  // 重複チェック用
                List<string> overlapList = new List<string>();                // 重複が存在したレジストリキー格納用
                bool bDelFlg = false;                                        // 試用版削除フラグ
                // These four flags are set by the combination pass and pick the final return code;
                // when several are set, the earliest test in the closing if-else chain wins.
                bool isExistFree200 = false;
                bool isExistFree300 = false;
                bool isExistLite = false;
                bool isExistCal = false;

                #region 登録キーの重複チェック
                // 登録キーの重複チェック
                foreach (RegistKeyInfoMain key in this._lRegistKeyInfoMain)
                {
                    // 重複を指摘するためにcheckListに存在するかを判定
                    if (checkList.Contains(key.RegistKey))
                    {
                        if (!overlapList.Contains(key.RegistKey))
                        {
                            // 重複を指摘したキーは1回だけ
                            overlapList.Add(key.RegistKey);
                        }
                    }
                    else
                    {
                        // 重複を検出するためのリスト
                        checkList.Add(key.RegistKey);
                    }
                }
                // 重複リストに何か入っているか
                if (overlapList.Count > 0)
                {
                    // The second scan adds every entry whose RegistKey is duplicated, so for A, B,
                    // A, A all three A entries are added to errorRegistKey, except any entry the
                    // list already contains by Equals.
                    foreach (RegistKeyInfoMain key in this._lRegistKeyInfoMain)
                    {
                        // 重複対象登録キーをエラーリストに格納
                        if (overlapList.Contains(key.RegistKey) && !(errorRegistKey.Contains(key)))
                        {
                            // 重複エラーは問答無用でエラーリストに格納
                            errorRegistKey.Add(key);

                            // キーを分解
                            string retSoftModel = "";
                            string retModelCode = "";
                            string retSoftModelCode = "";
                            string retSoftModelCodeName = "";
                            // Only entries that GetCheckRegistKeyInfo can split are inspected. Its
                            // second out value is parsed as hexadecimal, and a non-hex value
                            // throws into the outer catch.
                            if (GetCheckRegistKeyInfo(key.RegistKey, ref retSoftModel, ref retModelCode, ref retSoftModelCode, ref retSoftModelCodeName))
                            {
                                // モデルコード0x291/0x292の場合
                                if (int.Parse(retModelCode, System.Globalization.NumberStyles.HexNumber) == 0x291
                                 || int.Parse(retModelCode, System.Globalization.NumberStyles.HexNumber) == 0x292)
                                {
                                    // A single duplicated key with model code 0x291 or 0x292 is
                                    // enough to turn the whole result into ALL_CHECK_ERROR.
                                    installCHFlg = true;
                                }
                            }
                        }
                    }

                    // Any duplicate ends the method here, before the parse and combination passes.
                    // Without 0x291 or 0x292 among the duplicates, the code returned is NO_ERROR,
                    // with the duplicates listed in errorRegistKey.
                    if (installCHFlg)
                    {
                        return ((int)GenRegistKeyReturnValue.ALL_CHECK_ERROR);
                    }
                    else
                    {
                        return ((int)GenRegistKeyReturnValue.NO_ERROR);
                    }
                }
                #endregion

                #region 登録キーの整合性なしチェック
                // Parse pass: every key that GetCheckRegistKeyInfo cannot split is listed as an
                // error. errorRegistKey is never cleared, so entries the caller passed in also
                // make the method stop with NO_ERROR just below.
                foreach (RegistKeyInfoMain key in this._lRegistKeyInfoMain)
                {
                    if (!(GetCheckRegistKeyInfo(key.RegistKey, ref asrInfoStr, ref modelCodeStr
                                    , ref modelCodeRetailStr, ref modelCodeRetailStr300)))
                    {
                        // 登録キーの重複チェック
                        if (!(errorRegistKey.Contains(key)))
                        {
                            // 整合性なしの場合はエラーリストに格納
                            errorRegistKey.Add(key);
                        }
                    }
                }

                // 整合性エラーリストに何か入っているか
                if (errorRegistKey.Count > 0)
                {
                    // 整合性NG
                    return ((int)GenRegistKeyReturnValue.NO_ERROR);
                }
                #endregion

                #region 登録キー組み合わせチェック
                // 登録キーの分類を判定
                foreach (RegistKeyInfoMain key in this._lRegistKeyInfoMain)
                {
                    // 試用版(ライセンス有)のとき
                    if (key.RegistrationExistence == 1)
                    {
                        // Classification pass for keys whose RegistrationExistence is 1. The
                        // registration number is mapped to a SoftCategory: Asm300, Asm30 and
                        // Asm300CH keys go to temp_regkey300, and Asm200 and Asm20 keys go to
                        // temp_regkey200. A number that cannot be mapped leaves both unchanged.
                        LicenceKeyManage.SoftCategory asmType = LicenceKeyManage.SoftCategory.None;
                        if (CheckRegistKeyAsmType(key.RegistrationNo, ref asmType))
                        {
                            if (asmType == LicenceKeyManage.SoftCategory.Asm300 
                                || asmType == LicenceKeyManage.SoftCategory.Asm30
                                || asmType == LicenceKeyManage.SoftCategory.Asm300CH)
                            {
                                temp_regkey300 = key;
                            }
                            else if (asmType == LicenceKeyManage.SoftCategory.Asm200 || asmType == LicenceKeyManage.SoftCategory.Asm20)
                            {
                                temp_regkey200 = key;
                            }
                        }

                        // Category 1 is accepted with no effect, category 3 only raises mixRegFlg,
                        // and category 2 is kept in type200Reg, where a later category-2 key
                        // replaces an earlier one.
                        switch (key.Category)
                        { 
                        case 1:
                            break;
                        case 3:
                            //試用版（分類3）存在フラグを立てる
                            mixRegFlg = true;
                            break;
                        case 2:
                            //試用版（分類2）の登録キーを保持する
                            type200Reg = key;
                            break;
                        default:
                            //想定外の機能/分類が入ってきた
                            break;
                        }
                    }
                    // 購入版（ライセンス無）のとき
                    else
                    {
                        // For keys with any other RegistrationExistence, category 2 is kept in
                        // mixTypeReg and category 3 raises mixLicFlg; category 1 and all other
                        // values are ignored here.
                        switch (key.Category)
                        {
                        case 2:
                            //購入版（分類2）の登録キーを保持する
                            mixTypeReg = key;
                            break;
                        case 3:
                            //購入版（分類3）存在フラグを立てる
                            mixLicFlg = true;
                            break;
                        default:
                            //想定外の機能/分類が入ってきた
                            break;
                        }

                    }
                }

                // 各登録キーの組み合わせを判定
                foreach (RegistKeyInfoMain key in this._lRegistKeyInfoMain)
                {
                    // Combination pass: a key whose registration number yields no model code is
                    // skipped, so it can neither add an error nor choose a deletion.
                    string modelCode = string.Empty;
                    if (GetModelCodeFromRegistrationNo(key.RegistrationNo, ref modelCode))
                    {
                        // The hex model code string becomes an int; for example, "0408" gives
                        // 0x408 (1032), which is then matched against the case labels in
                        // CheckRegistKeyCombination.
                        int modelCodeInt = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);
                        LicenceKeyManage.CombinationType type = LicenceKeyManage.CombinationType.ERR;

                        // Every key is compared against the same pair of registered keys found by
                        // the classification pass. If no such key was seen, the RegistKey of the
                        // freshly constructed placeholder is passed instead.
                        CheckRegistKeyCombination(
                            temp_regkey200.RegistKey, temp_regkey300.RegistKey, modelCodeInt, key.RegistrationExistence, ref type);

                        int period = 0;
                        switch (type)
                        {
                        case LicenceKeyManage.CombinationType.OK:
                            break;
                        // PERIOD300: for a category-1 key, the registered key in temp_regkey300 is
                        // queued for deletion without a date check. For other categories,
                        // Instance.CheckRegistKeyPeriod decides: either that key is queued and its
                        // RegistrationDate adopted, or the current key is recorded as an error.
                        case LicenceKeyManage.CombinationType.PERIOD300:
                            // 分類1の場合は既登録ASF-300キーを削除対象とする
                            if (key.Category == 1)
                            {
                                temp_regkey = temp_regkey300;
                            }
                            else
                            { 
                                // 既登録ASF-300キーの有効期限を判定する
                                if (Instance.CheckRegistKeyPeriod(temp_regkey300.RegistrationDate, ref period))
                                {
                                    // ライセンスの有効期限に問題なし
                                    temp_regkey = temp_regkey300;
                                    // registrationDate is overwritten only here, on the
                                    // PERIOD200_DEMO path and by the three-key rule below;
                                    // otherwise the caller's value comes back unchanged.
                                    registrationDate = temp_regkey300.RegistrationDate;
                                }
                                else
                                { 
                                    if (!(errorRegistKey.Contains(key)))
                                    { 
                                        errorRegistKey.Add(key); 
                                    }
                                }
                            }
                            break;
                        case LicenceKeyManage.CombinationType.PERIOD200:
                            // PERIOD200 and the four PERIOD300_* outcomes below queue the first
                            // entry of _lRegistKeyInfoMain for deletion, not the registered key.
                            // The list is non-empty whenever this loop body runs, so index 0
                            // exists.
                            temp_regkey = this._lRegistKeyInfoMain[0];
                            break;
                        // PERIOD200_DEMO follows the same pattern as the PERIOD300 path for
                        // categories other than 1, but it checks the date of temp_regkey200
                        // instead.
                        case LicenceKeyManage.CombinationType.PERIOD200_DEMO:
                            // 試用版の場合、temp_regkey200の有効期限を判定する
                            if (Instance.CheckRegistKeyPeriod(temp_regkey200.RegistrationDate, ref period))
                            {
                                // ライセンスの有効期限に問題なし
                                temp_regkey = temp_regkey200;
                                registrationDate = temp_regkey200.RegistrationDate;
                            }
                            else
                            { 
                                if (!(errorRegistKey.Contains(key)))
                                {
                                    errorRegistKey.Add(key);
                                }
                            }
                            break;
                        // At the end, isExistFree300 selects ALL_CHECK_FREE_200_TO_LITE,
                        // isExistFree200 selects ALL_CHECK_FREE_200_EXTEND_TO_CAL, isExistLite
                        // selects ALL_CHECK_200_EXTEND_TO_LITE, and isExistCal selects
                        // ALL_CHECK_200_EXTEND_TO_CAL.
                        case LicenceKeyManage.CombinationType.PERIOD300_DEMO_TO_LITE:
                            temp_regkey = this._lRegistKeyInfoMain[0];
                            isExistFree300 = true;
                            break;
                        case LicenceKeyManage.CombinationType.PERIOD300_LITE:
                            temp_regkey = this._lRegistKeyInfoMain[0];
                            isExistLite = true;
                            break;
                        case LicenceKeyManage.CombinationType.PERIOD300_CAL:
                            temp_regkey = this._lRegistKeyInfoMain[0];
                            isExistCal = true;
                            break;
                        case LicenceKeyManage.CombinationType.PERIOD300_DEMO_TO_CAL:
                            temp_regkey = this._lRegistKeyInfoMain[0];
                            isExistFree200 = true;
                            break;
                        case LicenceKeyManage.CombinationType.ERR:
                            //登録キーの組み合わせが不正
                            if (!(errorRegistKey.Contains(key)))
                            {
                                errorRegistKey.Add(key);
                            }
                            break;
                        default:
                            break;
                        }
                    }
                }
                //組み合わせエラーがあった
                if (errorRegistKey.Count > 0)
                {
                    // 整合性NG
                    return ((int)GenRegistKeyReturnValue.NO_ERROR);
                }

                //キーの数が3つ以上 かつ 試用版（分類3）と購入版（分類2）が混在
                if (this._lRegistKeyInfoMain.Count >= 3)
                {
                    // With three or more keys, a category-3 key with RegistrationExistence 1 next
                    // to a category-2 key of the other kind rejects the whole set. mixTypeReg
                    // counts as present only when its RegistKey is non-empty.
                    if (mixRegFlg && !string.IsNullOrEmpty(mixTypeReg.RegistKey))
                    {
                        // errorRegistKey is pointed at the _lRegistKeyInfoMain list object itself,
                        // not a copy. After return, the caller's list and this instance's list are
                        // the same object, so a change made through either shows in both.
                        errorRegistKey = this._lRegistKeyInfoMain;

                        // 整合性NG
                        return ((int)GenRegistKeyReturnValue.ALL_CHECK_ERROR);
                    }
                }

                // キーの数が3つ以上 かつ 試用版（分類2）存在の場合、試用版を削除対象とする
                if (this._lRegistKeyInfoMain.Count >= 3
                    && !string.IsNullOrEmpty(type200Reg.RegistKey))
                {
                    // The category-2 key with RegistrationExistence 1 is added to delRegistKey
                    // here, before the confirmation dialog below, so it stays in that list even if
                    // the user cancels later.
                    delRegistKey.Add(type200Reg);
                    // 購入版（分類2）も存在する場合
                    if (!string.IsNullOrEmpty(mixTypeReg.RegistKey))
                    {
                        // 試用版の登録日を登録日として処理
                        registrationDate = type200Reg.RegistrationDate;
                    }
                }

                // 購入版（分類3）存在の場合
                if (mixLicFlg)
                {
                    // Reached when some key has category 3 and a RegistrationExistence other than
                    // 1. The first option key with Function 4 and RegistrationExistence 1 supplies
                    // the deletion line for the confirmation text and becomes the option proposed
                    // for deletion.
                    string retailMessage = "";

                    // 試用版オプションのライセンスが存在するかチェック
                    RegistKeyInfoOption delRegistKeyInfoOption2 = new RegistKeyInfoOption();
                    foreach (RegistKeyInfoOption key in this._lRegistKeyInfoOption)
                    {
                        // 試用版有りのオプションキー存在の場合、表示メッセージと削除対象オプションを決める
                        if (4 == key.Function && 1 == key.RegistrationExistence)
                        {
                            // レジストリから選択言語を取得
                            string checkLanagage = string.Empty;
                            // The language comes from RegistryRemoteObjectWrapper when instance is
                            // non-null, otherwise from this class's GetStringRegistry. Both calls
                            // receive the same section and value name, which is a different value
                            // from LanguageDefault read by getInstallLanguage.
                            if (instance != null)
                            {
                                checkLanagage = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
                                
                            }
                            else
                            {
                                checkLanagage = GetStringRegistry("ASM300_Setting", "LanguageSetting");
                            }

                            //---------------------------------------------------------------
                            // 表示メッセージと削除対象オプションレジストリの決定
                            //---------------------------------------------------------------
                            if ("ja" == checkLanagage)
                            {
                                // 日本語の場合
                                retailMessage = "・" + key.ProductNo + dlgMsgList[1];
                                delRegistKeyInfoOption2 = key;

                                break;
                            }
                            else if ("zh-CN" == checkLanagage)
                            {
                                // 簡体中文の場合
                                retailMessage = "・删除" + key.ProductNo + "的试用版。\n";
                                delRegistKeyInfoOption2 = key;

                                break;
                            }
                            else
                            {
                                // 他の言語の場合
                                retailMessage = "・" + dlgMsgList[1] + key.ProductNo + ".\n";
                                delRegistKeyInfoOption2 = key;

                                break;
                            }
                        }
                    }

                    // 試用版削除メッセージまたは追加の削除確認メッセージがある場合
                    if (!string.IsNullOrEmpty(retailMessage) || !string.IsNullOrEmpty(exceptAsr500DelMsg))
                    {
                        // The dialog also appears with no matching option when exceptAsr500DelMsg
                        // is non-empty. dlgMsgList is read at indices 0 to 3, so it needs four
                        // entries or the outer catch fires. For example, [H, P, T, C] with
                        // ProductNo X, an English setting and an empty exceptAsr500DelMsg gives
                        // text H + "・PX.\n" + T with caption C.
                        string confirmMessage = dlgMsgList[0];
                        if (!string.IsNullOrEmpty(retailMessage))
                        {
                            confirmMessage = confirmMessage + retailMessage;
                        }

                        if (!string.IsNullOrEmpty(exceptAsr500DelMsg))
                        {
                            confirmMessage = confirmMessage + exceptAsr500DelMsg;
                        }
                        // MessageBoxDefaultButton.Button2 makes Cancel the default button, so
                        // pressing Enter cancels. Cancel returns ALL_CHECK_CANCEL before
                        // temp_regkey is queued and before delRegistKeyInfoOption or bDelFlg
                        // change.
                        confirmMessage = confirmMessage + dlgMsgList[2];

                        // 試用版の削除を確認する
                        if (DialogResult.Cancel == MessageBox.Show(
                            confirmMessage,
                            dlgMsgList[3],
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2))
                        {
                            // キャンセルを押下時は何もせず戻す
                            return ((int)GenRegistKeyReturnValue.ALL_CHECK_CANCEL);
                        }

                        // When the dialog appeared only because exceptAsr500DelMsg was non-empty,
                        // no option matched, and delRegistKeyInfoOption receives the freshly
                        // constructed RegistKeyInfoOption.
                        delRegistKeyInfoOption = delRegistKeyInfoOption2;
                        bDelFlg = true;
                    }
                }
                #endregion

                // 削除対象の登録キー情報を追加
                if (!string.IsNullOrEmpty(temp_regkey.RegistKey))
                {
                    // temp_regkey keeps its initial placeholder when no combination outcome chose
                    // a key, and in that case nothing is added here.
                    delRegistKey.Add(temp_regkey);
                }

                // Return precedence is isExistFree300, isExistFree200, isExistLite, isExistCal,
                // then bDelFlg, else ALL_CHECK_NO_ERROR. For example, with isExistLite and bDelFlg
                // both set, the caller sees only ALL_CHECK_200_EXTEND_TO_LITE, although
                // delRegistKeyInfoOption was already written.
                if (isExistFree300)
                {
                    return ((int)GenRegistKeyReturnValue.ALL_CHECK_FREE_200_TO_LITE);
                }
                else if (isExistFree200)
                {
                    return ((int)GenRegistKeyReturnValue.ALL_CHECK_FREE_200_EXTEND_TO_CAL);
                }
                else if (isExistLite)
                {
                    return ((int)GenRegistKeyReturnValue.ALL_CHECK_200_EXTEND_TO_LITE);
                }
                else if (isExistCal)
                {
                    return ((int)GenRegistKeyReturnValue.ALL_CHECK_200_EXTEND_TO_CAL);
                }
                else if (bDelFlg)
                {
                    // 試用版オプションを削除する場合
                    return ((int)GenRegistKeyReturnValue.ALL_CHECK_DEL_RETAIL);
                }
                else
                {
                    return ((int)GenRegistKeyReturnValue.ALL_CHECK_NO_ERROR);
                }

            }
            catch
            {
                // 整合性NG
                return ((int)GenRegistKeyReturnValue.NO_ERROR);
            }
        }

        /// <summary>
        /// 登録キー有り<->登録キー無しの整合性チェック
        /// </summary>
        /// <param name="strRegistedRetail">既登録メインソフトの登録キー</param>
        /// <param name="strRegistedRetail300">既登録オプション(ASF-300)の登録キー</param>
        /// <param name="modelCode">新規インストールするサービスのモデルコード</param>
        /// <param name="registrationExistence">試用版区分（1:試用版）</param>
        /// <param name="combinationType">組み合わせチェック結果</param>
        public void CheckRegistKeyCombination(
            string strRegistedRetail,
            string strRegistedRetail300,
            int modelCode,
            int registrationExistence,
            ref LicenceKeyManage.CombinationType combinationType)
        {
            // asmTypeRe and asmTypeRe300 stay 0 when their key is null or cannot be split; 0
            // matches no case label below, so such a key leads to ERR wherever its code is
            // examined.
            int asmTypeRe = 0;
            int asmTypeRe300 = 0;

            string strAsmString = null;
            string strregistedRetailCode = null;
            string strAsmStringRe = null;
            string strregistedRetail300Code = null;
            // dummy1 to dummy4 only fill the ref parameters of GetCheckRegistKeyInfo; their values
            // are never read.
            string dummy1 = null;
            string dummy2 = null;
            string dummy3 = null;
            string dummy4 = null;
            bool checkResult = false;

            // currentType will hold the SoftCategory of the installed model code from
            // _instrallationInfo.ModelCode, and requestType that of the new model code; the two
            // must be equal before any rule table is applied.
            LicenceKeyManage.SoftCategory currentType = LicenceKeyManage.SoftCategory.None;
            LicenceKeyManage.SoftCategory requestType = LicenceKeyManage.SoftCategory.None;

            #region 試用版キーチェック
            // 登録する登録キーが試用版の場合
            if (1 == registrationExistence)
            {
                // 試用版キーの場合、組み合わせをチェックせず整合性OK（そのままインストール）
                combinationType = LicenceKeyManage.CombinationType.OK;
                // A key with registrationExistence 1 is OK whatever is installed or registered,
                // and the category comparison below is never applied to it.
                return;
            }
            #endregion

            #region 既登録メインソフトキーチェック
            // 既登録メインソフトキーがある場合
            if (null != strRegistedRetail)
            {
                // モデルコードと機能を取得
                if (GetCheckRegistKeyInfo(strRegistedRetail, ref strAsmString, ref strregistedRetailCode,
                    ref dummy1, ref dummy2))
                {
                    // 10進数に変換
                    asmTypeRe = int.Parse(strregistedRetailCode, System.Globalization.NumberStyles.HexNumber);
                }
            }
            #endregion

            #region 既登録オプション(ASF-300)キーチェック
            // 既登録オプション(ASF-300)キーがある場合
            if (null != strRegistedRetail300)
            {
                // モデルコードと機能を取得
                if (GetCheckRegistKeyInfo(strRegistedRetail300, ref strAsmStringRe, ref strregistedRetail300Code,
                    ref dummy3, ref dummy4))
                {
                    // 10進数に変換
                    asmTypeRe300 = int.Parse(strregistedRetail300Code, System.Globalization.NumberStyles.HexNumber);
                }
            }
            #endregion

            // インストール済みのサービスと新規サービスの製品機能が一致するか
            checkResult = CheckAsmType(int.Parse(this._instrallationInfo.ModelCode, System.Globalization.NumberStyles.HexNumber),
                                       LicenceKeyManage.SoftCategory.None,
                                       ref currentType);

            // Both codes must map to a SoftCategory and the two must be equal, otherwise the
            // result is ERR. Because currentType is passed as installType, 0x0241, 0x0408, 0x1002
            // and 0x1552 follow the installed category. Installed 0x0232 gives Asm300CH, and new
            // 0x0408 then also gives Asm300CH, so it passes; installed 0x0201 (Asm200) with new
            // 0x0231 (Asm300) fails.
            if (CheckAsmType(modelCode, currentType, ref requestType) && checkResult)
            {
                if (currentType != requestType)
                {
                    combinationType = LicenceKeyManage.CombinationType.ERR;
                    return;
                }
            }
            else
            {
                combinationType = LicenceKeyManage.CombinationType.ERR;
                return;
            }

            #region 組み合わせチェック
            // 新たにインストールするモデルコード
            switch (modelCode)
            {
                // Rule table keyed by the new model code; a registered key counts as absent only
                // when it is null. 0x9002 and 0x9003 are OK only when both registered keys are
                // absent. In the groups that check both keys, the option-key switch runs after the
                // main-key switch and overwrites its result.
                case 0x9002:
                case 0x9003:
                    // 既登録キーが無い場合のみOK
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.OK;
                        return;
                    }

                    // NG判定
                    combinationType = LicenceKeyManage.CombinationType.ERR;
                    return;

                // For these six codes, a main key alone gives OK if it is in the listed set and
                // ERR otherwise. When an option key is present, its code decides. For example, new
                // 0x0231 with option 0x0233 gives PERIOD300 whether the main key is 0x0201 or an
                // unlisted 0x0999.
                case 0x0231:
                case 0x0232:
                case 0x0233:
                case 0x0234:
                case 0x0251:
                case 0x0252:
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.OK;
                        return;
                    }

                    // 既登録メインソフトチェック
                    if (null != strRegistedRetail)
                    {
                        // This main-key list (0x0201 to 0x0206, 0x0211, 0x0212, 0x0291, 0x0292,
                        // 0x1001, 0x2001) is repeated in the 0x1002, 0x0235 and 0x0236 groups. The
                        // 0x0408 and 0x1552 groups leave out 0x2001, and 0x0241/0x0242 use a
                        // shorter list.
                        switch (asmTypeRe)
                        {
                            case 0x0201:
                            case 0x0202:
                            case 0x0203:
                            case 0x0204:
                            case 0x0205:
                            case 0x0206:
                            case 0x0211:
                            case 0x0212:
                            case 0x0291:
                            case 0x0292:
                            case 0x1001:
                            case 0x2001:
                                combinationType = LicenceKeyManage.CombinationType.OK;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                    }

                    // 既登録オプションチェック
                    if (null != strRegistedRetail300)
                    {
                        switch (asmTypeRe300)
                        {
                            case 0x0231:
                            case 0x0232:
                            case 0x0233:
                            case 0x0234:
                            case 0x0235:
                            case 0x0236:
                            case 0x0241:
                            case 0x0242:
                            case 0x0251:
                            case 0x0252:
                            case 0x0253:
                            case 0x0254:
                            case 0x0408:
                            case 0x1002:
                            case 0x1552:
                            case 0x2002:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                        return;
                    }
                    // This break is reached only when no option key is registered, so the main-key
                    // result stands.
                    break;

                // For new 0x1002 or 0x2002, only an option key of 0x1002 or 0x2002 gives
                // PERIOD300; every other option code is ERR.
                case 0x1002:
                case 0x2002:
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.OK;
                        return;
                    }

                    // 既登録メインソフトチェック
                    if (null != strRegistedRetail)
                    {
                        switch (asmTypeRe)
                        {
                            case 0x0201:
                            case 0x0202:
                            case 0x0203:
                            case 0x0204:
                            case 0x0205:
                            case 0x0206:
                            case 0x0211:
                            case 0x0212:
                            case 0x0291:
                            case 0x0292:
                            case 0x1001:
                            case 0x2001:
                                combinationType = LicenceKeyManage.CombinationType.OK;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                    }

                    // 既登録オプションチェック
                    if (null != strRegistedRetail300)
                    {
                        switch (asmTypeRe300)
                        {
                            case 0x1002:
                            case 0x2002:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                        return;
                    }
                    break;

                // This group's option list includes 0x0235 but not 0x0236, while the 0x0236 group
                // lists 0x0236 and leaves out 0x0235, 0x0253 and 0x0254. Each group keeps its own
                // copy, so editing one list does not change the others.
                case 0x0235:
                case 0x0253:
                case 0x0254:
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.OK;
                        return;
                    }

                    // 既登録メインソフトチェック
                    if (null != strRegistedRetail)
                    {
                        switch (asmTypeRe)
                        {
                            case 0x0201:
                            case 0x0202:
                            case 0x0203:
                            case 0x0204:
                            case 0x0205:
                            case 0x0206:
                            case 0x0211:
                            case 0x0212:
                            case 0x0291:
                            case 0x0292:
                            case 0x1001:
                            case 0x2001:
                                combinationType = LicenceKeyManage.CombinationType.OK;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                    }

                    // 既登録オプションチェック
                    if (null != strRegistedRetail300)
                    {
                        switch (asmTypeRe300)
                        {
                            case 0x0231:
                            case 0x0232:
                            case 0x0233:
                            case 0x0234:
                            case 0x0235:
                            case 0x0241:
                            case 0x0242:
                            case 0x0251:
                            case 0x0252:
                            case 0x0253:
                            case 0x0254:
                            case 0x0408:
                            case 0x1002:
                            case 0x1552:
                            case 0x2002:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                        return;
                    }
                    break;

                case 0x0236:
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.OK;
                        return;
                    }

                    // 既登録メインソフトチェック
                    if (null != strRegistedRetail)
                    {
                        switch (asmTypeRe)
                        {
                            case 0x0201:
                            case 0x0202:
                            case 0x0203:
                            case 0x0204:
                            case 0x0205:
                            case 0x0206:
                            case 0x0211:
                            case 0x0212:
                            case 0x0291:
                            case 0x0292:
                            case 0x1001:
                            case 0x2001:
                                combinationType = LicenceKeyManage.CombinationType.OK;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                    }

                    // 既登録オプションチェック
                    if (null != strRegistedRetail300)
                    {
                        switch (asmTypeRe300)
                        {
                            case 0x0231:
                            case 0x0232:
                            case 0x0233:
                            case 0x0234:
                            case 0x0236:
                            case 0x0241:
                            case 0x0242:
                            case 0x0251:
                            case 0x0252:
                            case 0x0408:
                            case 0x1002:
                            case 0x1552:
                            case 0x2002:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                        return;
                    }
                    break;

                // For new 0x0408 the option key selects a specific outcome: 0x1002 gives
                // PERIOD300_DEMO_TO_LITE and 0x1552 gives PERIOD300_CAL. Either outcome makes the
                // caller queue the first list entry and raise a return flag.
                case 0x0408:
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.OK;
                        return;
                    }

                    // 既登録メインソフトチェック
                    if (null != strRegistedRetail)
                    {
                        switch (asmTypeRe)
                        {
                            case 0x0201:
                            case 0x0202:
                            case 0x0203:
                            case 0x0204:
                            case 0x0205:
                            case 0x0206:
                            case 0x0211:
                            case 0x0212:
                            case 0x0291:
                            case 0x0292:
                            case 0x1001:
                                combinationType = LicenceKeyManage.CombinationType.OK;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                    }

                    // 既登録オプションチェック
                    if (null != strRegistedRetail300)
                    {
                        switch (asmTypeRe300)
                        {
                            case 0x1002:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300_DEMO_TO_LITE;
                                break;
                            case 0x1552:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300_CAL;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                        return;
                    }
                    break;

                // For new 0x1552 the pairing is reversed: option 0x1002 gives
                // PERIOD300_DEMO_TO_CAL, option 0x0408 gives PERIOD300_LITE, and any other option
                // code gives ERR.
                case 0x1552:
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.OK;
                        return;
                    }

                    // 既登録メインソフトチェック
                    if (null != strRegistedRetail)
                    {
                        switch (asmTypeRe)
                        {
                            case 0x0201:
                            case 0x0202:
                            case 0x0203:
                            case 0x0204:
                            case 0x0205:
                            case 0x0206:
                            case 0x0211:
                            case 0x0212:
                            case 0x0291:
                            case 0x0292:
                            case 0x1001:
                                combinationType = LicenceKeyManage.CombinationType.OK;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                    }

                    // 既登録オプションチェック
                    if (null != strRegistedRetail300)
                    {
                        switch (asmTypeRe300)
                        {
                            case 0x1002:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300_DEMO_TO_CAL;
                                break;
                            case 0x0408:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD300_LITE;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                        return;
                    }
                    break;

                // 0x0241 and 0x0242 require a registered main key: with no keys, or with only an
                // option key, the result is ERR. A main key of 0x0201 to 0x0206, 0x0291 or 0x0292
                // returns PERIOD200 at once, so the option key is never looked at when both are
                // present.
                case 0x0241:
                case 0x0242:
                    // 既登録キーが無い場合はNG
                    if (null == strRegistedRetail && null == strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.ERR;
                        return;
                    }

                    // 既登録メインソフトチェック
                    if (null != strRegistedRetail)
                    {
                        switch (asmTypeRe)
                        {
                            case 0x0201:
                            case 0x0202:
                            case 0x0203:
                            case 0x0204:
                            case 0x0205:
                            case 0x0206:
                            case 0x0291:
                            case 0x0292:
                                combinationType = LicenceKeyManage.CombinationType.PERIOD200;
                                break;
                            default:
                                combinationType = LicenceKeyManage.CombinationType.ERR;
                                break;
                        }
                        return;
                    }

                    // 既登録オプションのみの場合はNG
                    if (null != strRegistedRetail300)
                    {
                        combinationType = LicenceKeyManage.CombinationType.ERR;
                        return;
                    }
                    break;

                // Any new model code without its own case ends as ERR, including codes that passed
                // the category check, such as 0x0201.
                default:
                    combinationType = LicenceKeyManage.CombinationType.ERR;
                    break;
            }
            #endregion
        }


        /// <summary>
        /// モデルコードから製品機能を判定する
        /// </summary>
        /// <param name="modelCode">新規インストールするサービスのモデルコード</param>
        /// <param name="installType">インストールされているサービスの製品機能</param>
        /// <param name="asmType">新規サービスの製品機能</param>
        /// <returns>true:判定可能、false:判定不可</returns>
        public bool CheckAsmType(
            int modelCode,
            LicenceKeyManage.SoftCategory installType,
            ref LicenceKeyManage.SoftCategory asmType)
        {
            // Maps a hex model code to a SoftCategory; any code without a case label, 0x0292 among
            // them, yields None and false.
            bool checkResult = false;
            switch (modelCode)
            {
                // ASF-300
                case 0x0231:
                case 0x0233:
                case 0x0234:
                case 0x0242:
                case 0x0251:
                case 0x0252:
                case 0x9002:
                    asmType = LicenceKeyManage.SoftCategory.Asm300;
                    checkResult = true;
                    break;

                // インストール済みの製品機能に合わせる
                case 0x0241:
                case 0x0408:
                case 0x1002:
                case 0x1552:
                    // installType matters only for 0x0241, 0x0408, 0x1002 and 0x1552: these become
                    // Asm300CH when the installed category is Asm300CH, and Asm300 for every other
                    // installType, including None.
                    if (installType == LicenceKeyManage.SoftCategory.Asm300CH)
                    {
                        asmType = LicenceKeyManage.SoftCategory.Asm300CH;
                    }
                    else
                    {
                        asmType = LicenceKeyManage.SoftCategory.Asm300;
                    }

                    checkResult = true;
                    break;

                // ASF-300(中文)
                case 0x0232:
                    asmType = LicenceKeyManage.SoftCategory.Asm300CH;
                    checkResult = true;
                    break;

                // ASM30
                case 0x0235:
                case 0x0236:
                case 0x0253:
                case 0x0254:
                case 0x2002:
                case 0x9003:
                    asmType = LicenceKeyManage.SoftCategory.Asm30;
                    checkResult = true;
                    break;

                // ASM200
                case 0x0201:
                case 0x0202:
                case 0x0203:
                case 0x0204:
                case 0x0205:
                case 0x0206:
                case 0x0291:
                case 0x1001:
                    asmType = LicenceKeyManage.SoftCategory.Asm200;
                    checkResult = true;
                    break;

                // ASM20
                case 0x0211:
                case 0x0212:
                case 0x2001:
                    asmType = LicenceKeyManage.SoftCategory.Asm20;
                    checkResult = true;
                    break;

                // The callers treat false as no match: CheckRegistKeyCombination turns it into
                // ERR, and the classification pass leaves the key out of both temp_regkey200 and
                // temp_regkey300.
                default:
                    asmType = LicenceKeyManage.SoftCategory.None;
                    checkResult = false;
                    break;

            }
            return (checkResult);
        }

        /// <summary>
        /// 登録番号から製品機能を判定する
        /// </summary>
        /// <param name="strRegistrationNo">登録番号</param>
        /// <param name="asmType">新規サービスの製品機能</param>
        /// <returns>true:判定可能、false:判定不可</returns>
        public bool CheckRegistKeyAsmType(string strRegistrationNo, ref LicenceKeyManage.SoftCategory asmType)
        {
            // Returns false when no model code can be derived from the registration number; a
            // non-hex model code instead throws from int.Parse, and this method does not catch it.
            bool checkResult = false;
            string modelCode = string.Empty;
            // 登録番号からモデルコード取得
            if (GetModelCodeFromRegistrationNo(strRegistrationNo, ref modelCode))
            {
                // 10進数に変換
                int modelCodeInt = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);
                // installType is None here, so 0x0241, 0x0408, 0x1002 and 0x1552 always come back
                // as Asm300 from this method, never Asm300CH, and the classification pass
                // therefore puts them in temp_regkey300.
                checkResult = CheckAsmType(modelCodeInt, LicenceKeyManage.SoftCategory.None, ref asmType);
            }
            return (checkResult);
        }
        #endregion // ━━ メソッド ━━
    }
}
