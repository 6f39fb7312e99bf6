/*
 * Checks the option registration keys in _lRegistKeyInfoOption against each other, against the
 * installed model code in _instrallationInfo and against the Category of the main registered key.
 * It returns a numeric result and fills the caller's error and deletion lists. The single method
 * runs fixed stages in order: duplicate keys, recorder-code count limit, model and category
 * compatibility, per-category key tables, sorting keys into per-function registered and
 * unregistered lists, then pairing and deletion rules. It returns at the first stage that records
 * an error. Each stage decodes a key's hexadecimal model code through GetCheckRegistKeyInfo and
 * compares the integer with fixed code tables, while plugin keys are matched through
 * _dicPluginInfo and CheckPluginProductCode. It also rewrites the shared _lASE203Code list on
 * every call.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ライセンスキー
    /// <para name="createDate">2015/06/29</para>
    /// </summary>
    public partial class LicenceKeyManage
    {
        /// <summary>
        /// 登録キー組み合わせチェック(選択機能)処理
        /// <para name="createDate">2015/06/29</para>
        /// <para name="score">AS乗り換え対応のため</para>
        /// </summary>
        /// <param name="errorRegistKey">エラー時：不正だったキー情報のリスト</param>
        /// <param name="delRegistKey">削除対象のキー情報のリスト</param>
        /// <param name="regAse204NoCheck">AS登録以外のAS204存在をチェックしない</param>
        /// <returns>0:正常、1:登録キーの組み合わせ不正、2,3,5,6,7:機種・登録状態との不整合、4:例外</returns>
        public int CheckRegistKeyCombinationOption(ref List<RegistKeyInfoOption> errorRegistKey, ref List<RegistKeyInfoOption> delRegistKey, bool regAse204NoCheck)
        {
            // This is read before the try block, so a failure while getting the RecorderLicense
            // constant reaches the caller instead of becoming result 4. The value is the ceiling
            // for recorderLicenseRegisted in the counting stage. With a value of 2, the third key
            // whose code is in _lASE203Code is the first to be reported.
            int recorderLicenseCount = ConstantManager.Instance.GetAsInt("RecorderLicense");

            // Any exception past this point is caught by the bare catch at the end and reported as
            // 4. Examples are a hex parse of a null or malformed code, a missing dictionary key or
            // a null reference. Entries already added to the caller's errorRegistKey or
            // delRegistKey before the exception stay there.
            try
            {

                // These four are output slots for GetCheckRegistKeyInfo and every call overwrites
                // them. Only modelCode is read afterwards, and each time it is read right after
                // the call that filled it, so no value carries over from one key to the next.
                string registrationNo = null;
                string modelCode = null;
                string income = null;
                string contractCode = null;
                int modelCodeInt = 0;

                // The installation's model code is hexadecimal text, so "201" parses to 513, and
                // every model case label below is compared with this integer. A null or non-hex
                // ModelCode throws here and the method returns 4.
                modelCodeInt = Int32.Parse(_instrallationInfo.ModelCode, System.Globalization.NumberStyles.HexNumber);

                // 登録あり
                List<RegistKeyInfoOption> ase200Ari = new List<RegistKeyInfoOption>();
                // There is one registered-key list per function group. The sorting stage adds each
                // key whose RegistrationExistence is 1 to the list whose code group it matches,
                // and the pairing stage rejects any list that ends up with more than one entry.
                List<RegistKeyInfoOption> recorderLinkRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> clientPcRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> clientConnRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> scenarioRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> ti1SuppRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> faceRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> remoteAuthRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> troubleRecgRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> carecalAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> behaviorRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> dcsSuppRegAri = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> offsRegAri = new List<RegistKeyInfoOption>();

                // プラグインに紐づく機能の登録あり
                Dictionary<int, List<RegistKeyInfoOption>> pluginRegAri = new Dictionary<int, List<RegistKeyInfoOption>>();
                // プラグイン対応
                if (_dicPluginInfo != null)
                {
                    // This builds an empty list for each plugin, keyed by its ProductCode read as
                    // hexadecimal. The same parse is repeated in the two loops below so that
                    // pluginRegAri, pluginRegUnari and pluginProductInfo get the same key set. The
                    // later lookups pluginRegAri[plcode] and pluginRegUnari[valuePair.Key] depend
                    // on that.
                    foreach (var pluginInfo in _dicPluginInfo)
                    {
                        var strNum = pluginInfo.ProductCode;
                        if (strNum != null)
                        {
                            // Replace removes every "0x" occurrence, so "0x1234" becomes "1234". A
                            // null ProductCode stays null, and Convert.ToInt32 turns a null string
                            // into 0, so that plugin is keyed as 0.
                            strNum = strNum.Replace("0x", "");
                        }
                        // A code that is not valid hexadecimal, or whose value is already a key
                        // (Dictionary.Add throws on a duplicate), is logged under ASM300 and
                        // skipped, so one bad plugin entry does not stop the check. If a key is
                        // later matched to a plugin whose code was skipped, the lookup by plcode
                        // throws and the method returns 4.
                        try
                        {
                            var pluginCode = Convert.ToInt32(strNum, 16);
                            pluginRegAri.Add(pluginCode, new List<RegistKeyInfoOption>());
                        }
                        catch (Exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "plugin err strNum=" + strNum);
                        }
                    }
                }

                // 登録なし
                List<RegistKeyInfoOption> ase200Unari = new List<RegistKeyInfoOption>();
                // These are the counterparts of the lists above for keys whose
                // RegistrationExistence is not 1. A non-empty list marks its function as not
                // registered; it is checked against its registered partner and used to pick keys
                // for deletion.
                List<RegistKeyInfoOption> recorderLinkRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> clientPcRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> clientConnRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> scenarioRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> ti1SuppRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> faceRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> remoteAuthRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> troubleRecgRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> carecalUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> behaviorRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> dcsSuppRegUnari = new List<RegistKeyInfoOption>();
                List<RegistKeyInfoOption> offsRegUnari = new List<RegistKeyInfoOption>();

                // プラグインに紐づく機能の登録なし
                Dictionary<int, List<RegistKeyInfoOption>> pluginRegUnari = new Dictionary<int, List<RegistKeyInfoOption>>();
                // プラグイン対応
                if (_dicPluginInfo != null)
                {
                    // This uses the same key derivation as the pluginRegAri loop, so both
                    // dictionaries share keys. A parse failure for the same plugin is logged once
                    // more here.
                    foreach (var pluginInfo in _dicPluginInfo)
                    {
                        var strNum = pluginInfo.ProductCode;
                        if (strNum != null)
                        {
                            strNum = strNum.Replace("0x", "");
                        }
                        try
                        {
                            var pluginCode = Convert.ToInt32(strNum, 16);
                            pluginRegUnari.Add(pluginCode, new List<RegistKeyInfoOption>());
                        }
                        catch (Exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "plugin err strNum=" + strNum);
                        }
                    }
                }

                // 登録ありのBaseキー情報
                RegistKeyInfoOption ase200AriInfo = new RegistKeyInfoOption();
                // These slots hold the last registered Base (Category 1) key of each function and
                // are replaced by the sorted key object itself. The pairing stage treats a
                // non-empty RegistKey as proof that a Base key of that function is registered. It
                // therefore relies on a slot that was never replaced having an empty RegistKey.
                // The carecal group has no Base slot.
                RegistKeyInfoOption recorderLinkRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption clientPcRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption clientConnRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption scenarioRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption ti1SuppRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption faceRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption remoteAuthRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption troubleRecgRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption behaviorRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption dcsSuppRegAriInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption offsRegAriInfo = new RegistKeyInfoOption();

                // プラグイン対応
                Dictionary<int, RegistKeyInfoOption> pluginProductInfo = new Dictionary<int, RegistKeyInfoOption>();
                // プラグイン対応
                if (_dicPluginInfo != null)
                {
                    // For each plugin key this holds the registered Base key found for that
                    // plugin, starting from an empty placeholder. Only the final plugin rule reads
                    // it, to forbid a registered Base key next to an unregistered key of the same
                    // plugin.
                    foreach (var pluginInfo in _dicPluginInfo)
                    {
                        var strNum = pluginInfo.ProductCode;
                        if (strNum != null)
                        {
                            strNum = strNum.Replace("0x", "");
                        }
                        try
                        {
                            // This uses the same key derivation as the two loops above, so
                            // pluginProductInfo ends up with exactly the keys of pluginRegUnari.
                            // The final plugin rule indexes pluginRegUnari with these keys.
                            var pluginCode = Convert.ToInt32(strNum, 16);
                            pluginProductInfo.Add(pluginCode, new RegistKeyInfoOption());
                        }
                        catch (Exception)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "plugin err strNum=" + strNum);
                        }
                    }
                }

                // 登録ありのOptionキー情報
                RegistKeyInfoOption ase200AriOptionInfo = new RegistKeyInfoOption();
                // These slots hold the last registered Option (Category 2) key of each function.
                // When a function also has an unregistered key, the deletion stage moves this
                // Option key into delRegistKey. The behavior and carecal groups have no Option
                // slot.
                RegistKeyInfoOption recorderLinkRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption clientPcRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption clientConnRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption scenarioRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption ti1SuppRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption faceRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption remoteAuthRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption troubleRecgRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption dcsSuppRegAriOptionInfo = new RegistKeyInfoOption();
                RegistKeyInfoOption offsRegAriOptionInfo = new RegistKeyInfoOption();

                //リストに格納されているProductCodeのチェック 

                List<string> aryCode = new List<string>();
                // aryCode collects each distinct RegistKey, and dupCode collects each key seen a
                // second time, once only. With keys A, B, A, A the result is aryCode {A, B} and
                // dupCode {A}. Keys are compared as strings including null, so two entries with a
                // null RegistKey count as duplicates.
                List<string> dupCode = new List<string>();
                foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                {
                    if (aryCode.Contains(tmpInfo.RegistKey))
                    {
                        if (!dupCode.Contains(tmpInfo.RegistKey))
                        {
                            dupCode.Add(tmpInfo.RegistKey);
                        }

                        // The continue keeps a repeated key from being added to aryCode a second
                        // time, so aryCode stays a list of distinct keys.
                        continue;
                    }

                    aryCode.Add(tmpInfo.RegistKey);
                }

                // Every entry that carries a duplicated key is reported, the first occurrence
                // included, so with A, B, A both A entries go to errorRegistKey. The Contains
                // check stops the same object from being added twice when the caller's list
                // already holds it.
                if (0 < dupCode.Count)
                {
                    foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                    {
                        if (dupCode.Contains(tmpInfo.RegistKey))
                        {
                            // 重複しているキーを設定
                            if (!errorRegistKey.Contains(tmpInfo))
                            {
                                errorRegistKey.Add(tmpInfo);
                            }
                        }
                    }

                    // 登録キーの不整合
                    return 1;
                }

                // recorderLicenseRegisted counts keys whose code is in _lASE203Code. _lASE203Code
                // is a shared field that is cleared and refilled here from the installed model, so
                // after the call it holds this model's recorder codes. A model not named in any
                // branch below leaves it empty, and nothing is counted.
                int recorderLicenseRegisted = 0;
                _lASE203Code.Clear();

                // The branches are separate ifs over disjoint model sets, so at most one fills the
                // list. For model 513 it holds 801, 806, 792 and 807.
                if (modelCodeInt == 513)
                {
                    _lASE203Code.Add(801);
                    _lASE203Code.Add(806);
                    _lASE203Code.Add(792);
                    _lASE203Code.Add(807);
                }

                // These seven models share a larger list that adds 802, 805 and 803 to the four
                // codes used for 513.
                if (modelCodeInt == 518 ||
                    modelCodeInt == 561 ||
                    modelCodeInt == 577 ||
                    modelCodeInt == 578 ||
                    modelCodeInt == 593 ||
                    modelCodeInt == 594 ||
                    modelCodeInt == 657
                    )
                {
                    _lASE203Code.Add(801);
                    _lASE203Code.Add(806);
                    _lASE203Code.Add(792);

                    _lASE203Code.Add(802);
                    _lASE203Code.Add(805);
                    _lASE203Code.Add(803);
                    _lASE203Code.Add(807);
                }

                // Models 514, 517, 563 and 564 count 806, 792, 802 and 805; 801 and 807 are not
                // counted for them.
                if (modelCodeInt == 514 ||
                    modelCodeInt == 517 ||
                    modelCodeInt == 563 ||
                    modelCodeInt == 564
                    )
                {
                    _lASE203Code.Add(806);
                    _lASE203Code.Add(792);
                    _lASE203Code.Add(802);
                    _lASE203Code.Add(805);
                }

                // Model 515 counts 806, 792 and 803.
                if (modelCodeInt == 515)
                {
                    _lASE203Code.Add(806);
                    _lASE203Code.Add(792);
                    _lASE203Code.Add(803);
                }

                // Models 516, 562 and 658 count only 804.
                if (modelCodeInt == 516 ||
                     modelCodeInt == 562 ||
                     modelCodeInt == 658
                    )
                {
                    _lASE203Code.Add(804);
                }


                // This loop checks that every key can be read and counts recorder codes. Entries
                // with Function 7 and no RegistKey are skipped here and in every later loop over
                // keys, so GetCheckRegistKeyInfo never receives those null keys. A key that
                // GetCheckRegistKeyInfo rejects is reported and not counted.
                foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                {
                    if (tmpInfo.Function == 7 && tmpInfo.RegistKey == null)
                    {
                        continue;
                    }
                    if (!GetCheckRegistKeyInfo(tmpInfo.RegistKey, ref registrationNo, ref modelCode, ref income, ref contractCode))
                    {
                        // 取得した情報のチェックがNGのため、エラー情報を格納
                        if (!errorRegistKey.Contains(tmpInfo))
                        {
                            errorRegistKey.Add(tmpInfo);
                        }
                        continue;
                    }
                    // GetCheckRegistKeyInfo returns modelCode as hexadecimal text, which is parsed
                    // the same way as the installation model. The later loops repeat this call and
                    // parse but ignore the call's result. They rely on this loop having returned 2
                    // if any non-skipped key failed.
                    int registKeyNumber = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);
                    foreach (int code in _lASE203Code)
                    {
                        // A key adds at most one to the count, even if its code appeared twice in
                        // _lASE203Code, because the loop breaks on the first match.
                        if (registKeyNumber == code)
                        {
                            recorderLicenseRegisted++;
                            break;
                        }
                    }
                    // The limit is compared after every entry, matching or not, and the count
                    // never goes down, so once it passes the limit every later entry is reported
                    // too. With a limit of 1 and entries X and Y (recorder codes) followed by Z
                    // (another code), the count reaches 2 at Y, so Y and Z are both reported.
                    if (recorderLicenseRegisted > recorderLicenseCount)
                    {
                        errorRegistKey.Add(tmpInfo);
                    }
                }

                // 個数オーバーならリターン
                if (errorRegistKey.Count > 0)
                {
                    // Result 2 here covers both unreadable keys and a recorder count above
                    // RecorderLicense, because both add to errorRegistKey in the loop above. It is
                    // also returned if the caller passed in a non-empty errorRegistKey, since the
                    // test is on the list's total count.
                    return 2;
                }

                // Each flag matches one value of the main key's Category: 1, 2, 3, 4 or 5.
                // Category holds a single value, so at most one flag is true, and any other value
                // leaves all five false. Category 2 is tested with else-if and the rest with
                // separate ifs, which gives the same outcome.
                bool catAse200Ari = false;
                bool catAse204Ari = false;
                bool catOtherAse802Ari = false;
                bool catOtherAse204Ari = false;
                bool catAse203Ari = false;

                // RegistKeyInfoMainRegisted is read once here. If it is null, the Category access
                // throws and the method returns 4. The branch for main categories other than 3
                // reads it again for its RegistrationNo.
                RegistKeyInfoMain registKeyInfoMain = RegistKeyInfoMainRegisted;
                if (registKeyInfoMain.Category == 1)
                {
                    catAse200Ari = true;
                }
                else if (registKeyInfoMain.Category == 2)
                {
                    catAse204Ari = true;
                }
                if (registKeyInfoMain.Category == 3)
                {
                    catOtherAse802Ari = true;
                }
                if (registKeyInfoMain.Category == 4)
                {
                    catOtherAse204Ari = true;
                }
                if (registKeyInfoMain.Category == 5)
                {
                    catAse203Ari = true;
                }

                // This loop checks each key against the installed model and the main category.
                // Only this loop skips Function 17 entries; the later check stages and the sorting
                // stage still handle them.
                foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                {
                    if (tmpInfo.Function == 17)
                    {
                        continue;
                    }
                    if (tmpInfo.Function == 7 && tmpInfo.RegistKey == null)
                    {
                        continue;
                    }

                    bool checkRet = false;
                    // The returned flag is not needed here because the count stage already
                    // returned 2 for any key that failed. The call is repeated only to refill
                    // modelCode for this key.
                    GetCheckRegistKeyInfo(tmpInfo.RegistKey, ref registrationNo, ref modelCode, ref income, ref contractCode);
                    int registKeyNumber = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);

                    switch (modelCodeInt)
                    {
                        // For these six models every key needs main Category 1, whatever the key's
                        // own Category. Under any other main category each key reaching this
                        // switch is reported.
                        case 529:
                        case 530:
                        case 565:
                        case 566:
                        case 595:
                        case 596:
                            {
                                if (catAse200Ari)
                                {
                                    checkRet = true;
                                }
                                else
                                {
                                    checkRet = false;
                                }
                                break;
                            }
                        // Models 36866 and 36867 reject every key that reaches this switch, under
                        // any main category.
                        case 36866:
                        case 36867:
                            {
                                checkRet = false;
                                break;
                            }
                        // For this list of models the decision depends on the key's own Category
                        // and the main category. Models not listed here, including 657 and 658,
                        // fall to the default and reject every key that reaches the switch.
                        case 513:
                        case 514:
                        case 515:
                        case 516:
                        case 517:
                        case 518:
                        case 561:
                        case 562:
                        case 563:
                        case 564:
                        case 577:
                        case 578:
                        case 593:
                        case 594:
                            {
                                // For example, model 514 with main Category 2 sets only
                                // catAse204Ari. An entry with Category 2 passes, while an entry
                                // with Category 1 finds none of its four flags set and is
                                // reported. An entry whose Category is neither 1 nor 2 is always
                                // reported.
                                if (tmpInfo.Category == 2)
                                {
                                    if (catAse200Ari || catAse204Ari || catOtherAse802Ari || catOtherAse204Ari || catAse203Ari)
                                    {
                                        checkRet = true;
                                    }
                                }
                                else if (tmpInfo.Category == 1)
                                {
                                    if (catAse200Ari || catOtherAse802Ari || catOtherAse204Ari || catAse203Ari)
                                    {
                                        checkRet = true;
                                    }
                                }
                                else
                                {
                                    checkRet = false;
                                }
                                break;
                            }
                        default:
                            checkRet = false;
                            break;
                    }
                    // 設定値NGであれば、エラー情報を格納
                    if (!checkRet && !errorRegistKey.Contains(tmpInfo))
                    {
                        errorRegistKey.Add(tmpInfo);
                    }
                }

                if (errorRegistKey.Count > 0)
                {
                    // This returns result 2 again, now for model or category mismatches, which is
                    // the same number as the count stage. errorRegistKey lists every rejected key,
                    // because the loop does not stop at the first one.
                    return 2;
                }

                // Main categories 4 and 5 restrict the whole key set. A Base key (Category 1) must
                // decode to 1029 or 1030, and every other key must decode to 16385. For example, a
                // Base key decoding to 1043 is reported and the method returns 1, not 2. This loop
                // does not skip Function 17.
                if (catOtherAse204Ari || catAse203Ari)
                {
                    foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                    {
                        if (tmpInfo.Function == 7 && tmpInfo.RegistKey == null)
                        {
                            continue;
                        }

                        bool checkRet = true;
                        GetCheckRegistKeyInfo(tmpInfo.RegistKey, ref registrationNo, ref modelCode, ref income, ref contractCode);
                        int registKeyNumber = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);

                        if (tmpInfo.Category == 1)
                        {
                            if (registKeyNumber < 1029 || registKeyNumber > 1030)
                            {
                                checkRet = false;
                            }
                        }
                        else
                        {
                            if (registKeyNumber != 16385)
                            {
                                checkRet = false;
                            }
                        }
                        // 設定値NGであれば、エラー情報を格納
                        if (!checkRet && !errorRegistKey.Contains(tmpInfo))
                        {
                            errorRegistKey.Add(tmpInfo);
                        }
                    }
                    if (errorRegistKey.Count > 0)
                    {
                        return 1;
                    }
                }

                // 機種ごとに必須又は対象外の登録キー情報チェック
                if (catOtherAse802Ari)
                {
                    // modelNotSupportFlg is shared by all keys in the loop. If any single Base key
                    // is outside its model's table, the whole result becomes 7, even when other
                    // keys failed for a different reason.
                    bool modelNotSupportFlg = false;
                    foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                    {
                        // When regAse204NoCheck is set, registered entries with Function 4 are
                        // left out of this category-3 table check. They still go through sorting
                        // and the pairing rules later.
                        if (regAse204NoCheck)
                        {
                            // AS登録以外のAS204存在をチェックしない場合は、
                            // 登録キー情報にAS登録以外のAS204が含まれているかで確認する。
                            // 含まれている場合、その情報はチェックしない。
                            if (tmpInfo.Function == 4 &&
                                tmpInfo.RegistrationExistence == 1)
                            {
                                continue;
                            }
                        }

                        if (tmpInfo.Function == 7 && tmpInfo.RegistKey == null)
                        {
                            continue;
                        }
                        bool checkRet = true;
                        GetCheckRegistKeyInfo(tmpInfo.RegistKey, ref registrationNo, ref modelCode, ref income, ref contractCode);
                        int registKeyNumber = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);
                        // Base keys are checked against a table chosen by the installed model.
                        // Each table has keys accepted outright, keys accepted only when
                        // catAse200Ari is set, and a default that rejects the key and marks the
                        // model as unsupported.
                        if (tmpInfo.Category == 1)   // Base
                        {
                            switch (modelCodeInt)
                            {
                                case 513:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 785:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 801:
                                            case 806:
                                            case 849:
                                            case 850:
                                            case 1029:
                                            case 1043:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            case 817:
                                            case 822:
                                            case 1042:
                                            case 36865:
                                                {
                                                    // AS登録ありの場合のみ可
                                                    if (!catAse200Ari)
                                                    {
                                                        // A rejection in this case does not set
                                                        // modelNotSupportFlg. If it is the only kind of
                                                        // failure in the loop, the result is 6 rather than
                                                        // 7.
                                                        checkRet = false;
                                                    }
                                                    break;
                                                }
                                            default:
                                                {
                                                    checkRet = false;
                                                    modelNotSupportFlg = true;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                // Models 36866 and 36867 reject every Base key and mark the model
                                // unsupported, which gives result 7.
                                case 36866:
                                case 36867:
                                    {
                                        checkRet = false;
                                        modelNotSupportFlg = true;
                                        break;
                                    }
                                case 518:
                                case 561:
                                case 577:
                                case 578:
                                case 593:
                                case 594:
                                    {
                                        // This table is the widest of the category-3 Base tables.
                                        // For example, 1058 and 1059 are accepted outright here,
                                        // while for model 513 they hit the default and make the
                                        // result 7.
                                        switch (registKeyNumber)
                                        {
                                            case 785:
                                            case 786:
                                            case 787:
                                            case 789:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 801:
                                            case 802:
                                            case 803:
                                            case 805:
                                            case 806:
                                            case 807:
                                            case 833:
                                            case 835:
                                            case 836:
                                            case 837:
                                            case 1029:
                                            case 1043:
                                            case 1057:
                                            case 1058:
                                            case 1059:
                                                {
                                                    break;
                                                }
                                            case 817:
                                            case 818:
                                            case 819:
                                            case 821:
                                            case 822:
                                            case 849:
                                            case 850:
                                            case 1042:
                                            case 36865:
                                                {
                                                    // AS登録ありの場合のみ可
                                                    if (!catAse200Ari)
                                                    {
                                                        checkRet = false;
                                                    }
                                                    break;
                                                }
                                            default:
                                                {
                                                    checkRet = false;
                                                    modelNotSupportFlg = true;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 514:
                                case 517:
                                case 563:
                                case 564:
                                    {
                                        // These four models share one table. 849 and 850 are
                                        // accepted here only under catAse200Ari, while the 513
                                        // table accepts them outright.
                                        switch (registKeyNumber)
                                        {
                                            case 786:
                                            case 789:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 802:
                                            case 805:
                                            case 806:
                                            case 1029:
                                            case 1043:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            case 818:
                                            case 821:
                                            case 822:
                                            case 849:
                                            case 850:
                                                {
                                                    // AS登録ありの場合のみ可
                                                    if (!catAse200Ari)
                                                    {
                                                        checkRet = false;
                                                    }
                                                    break;
                                                }
                                            default:
                                                {
                                                    checkRet = false;
                                                    modelNotSupportFlg = true;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 515:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 787:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 803:
                                            case 806:
                                            case 1029:
                                            case 1043:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            case 819:
                                            case 822:
                                            case 849:
                                            case 850:
                                                {
                                                    // AS登録ありの場合のみ可
                                                    if (!catAse200Ari)
                                                    {
                                                        checkRet = false;
                                                    }
                                                    break;
                                                }
                                            default:
                                                {
                                                    checkRet = false;
                                                    modelNotSupportFlg = true;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                // Models 516 and 562 share the smallest table. It accepts 1030,
                                // while the other tables in this switch accept 1029 instead.
                                case 516:
                                case 562:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 788:
                                            case 804:
                                            case 834:
                                            case 1030:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            case 820:
                                            case 849:
                                                {
                                                    // AS登録ありの場合のみ可
                                                    if (!catAse200Ari)
                                                    {
                                                        checkRet = false;
                                                    }
                                                    break;
                                                }
                                            default:
                                                {
                                                    checkRet = false;
                                                    modelNotSupportFlg = true;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                // Any other installed model rejects the Base key without marking
                                // the model unsupported. That leads to result 6 unless some other
                                // key set the flag.
                                default:
                                    checkRet = false;
                                    break;
                            }
                        }
                        else   // Option
                        {
                            // Option keys are checked against one table for every model. Seven
                            // codes pass outright, 12292 and 36865 need catAse200Ari, and anything
                            // else is rejected without the unsupported flag.
                            switch (registKeyNumber)
                            {
                                case 1121:
                                case 12290:
                                case 12293:
                                case 16385:
                                case 16386:
                                case 16465:
                                case 36873:
                                    {
                                        break;
                                    }
                                case 12292:
                                case 36865:
                                    {
                                        // AS登録ありの場合のみ可
                                        if (!catAse200Ari)
                                        {
                                            checkRet = false;
                                        }
                                        break;
                                    }
                                default:
                                    checkRet = false;
                                    break;
                            }
                        }

                        // 設定値NGであれば、エラー情報を格納 
                        if (!checkRet && !errorRegistKey.Contains(tmpInfo))
                        {
                            errorRegistKey.Add(tmpInfo);
                        }
                    }

                    // errorRegistKey holds every rejected key before the result is chosen. Result
                    // 7 is returned over 6 whenever modelNotSupportFlg was set by any key.
                    if (0 < errorRegistKey.Count)
                    {
                        if (modelNotSupportFlg)
                        {
                            return 7;
                        }

                        return 6;
                    }
                }
                else
                {
                    // This branch runs for main categories other than 3, including categories 4
                    // and 5 that already passed the stricter stage above. Base keys are checked
                    // against per-model tables with no main-category condition, and some tables
                    // also accept plugin keys. Option keys are checked against one shared table.
                    // Each key that passes must then also pass
                    // CheckCombinationOfMainCodeAndOptionCode.
                    foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                    {
                        if (tmpInfo.Function == 7)
                        {
                            if (tmpInfo.RegistKey == null)
                            {
                                continue;
                            }
                        }

                        bool checkRet = true;
                        GetCheckRegistKeyInfo(tmpInfo.RegistKey, ref registrationNo, ref modelCode, ref income, ref contractCode);
                        int registKeyNumber = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);
                        if (tmpInfo.Category == 1) // Base
                        {
                            // Model 529 accepts any Base key at this point and leaves the decision
                            // to the combination check below. Models 530, 565, 566, 595, 596,
                            // 36866 and 36867 reject every Base key.
                            switch (modelCodeInt)
                            {
                                case 529:
                                    {
                                        break;
                                    }
                                case 530:
                                case 565:
                                case 566:
                                case 595:
                                case 596:
                                    {
                                        checkRet = false;
                                        break;
                                    }
                                case 36866:
                                case 36867:
                                    {
                                        checkRet = false;
                                        break;
                                    }
                                case 513:
                                    {
                                        // For model 513 the keys that the category-3 branch
                                        // accepts only under catAse200Ari (817, 822, 1042, 36865)
                                        // are accepted here outright.
                                        switch (registKeyNumber)
                                        {
                                            case 785:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 801:
                                            case 806:
                                            case 817:
                                            case 822:
                                            case 849:
                                            case 850:
                                            case 1029:
                                            case 1042:
                                            case 1043:
                                            case 1057:
                                            case 36865:
                                                {
                                                    break;
                                                }
                                            default:
                                                checkRet = false;
                                                break;
                                        }
                                        break;
                                    }
                                case 518:
                                case 561:
                                case 577:
                                case 578:
                                case 593:
                                case 594:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 785:
                                            case 786:
                                            case 787:
                                            case 789:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 801:
                                            case 802:
                                            case 803:
                                            case 805:
                                            case 806:
                                            case 807:
                                            case 817:
                                            case 818:
                                            case 819:
                                            case 821:
                                            case 822:
                                            case 833:
                                            case 835:
                                            case 836:
                                            case 837:
                                            case 849:
                                            case 850:
                                            case 851:
                                            case 852:
                                            case 853:
                                            case 855:
                                            case 1029:
                                            case 1033:
                                            case 1042:
                                            case 1043:
                                            case 1057:
                                            case 1058:
                                            case 1059:
                                            case 36865:
                                                {
                                                    break;
                                                }
                                            default:
                                                {
                                                    // 機能ごとのプラグインに紐づく登録キーかチェック 
                                                    var bPlugin = false;
                                                    // Keys outside the fixed table are still accepted
                                                    // when they belong to a plugin. Each plugin's
                                                    // representative ProductCode is tried first, then
                                                    // each of its SubProductCodes, stopping at the first
                                                    // match that CheckPluginProductCode reports. With no
                                                    // _dicPluginInfo, the key is rejected.
                                                    if (_dicPluginInfo != null)
                                                    {
                                                        foreach (var plugin in _dicPluginInfo)
                                                        {
                                                            // 製品プラグイン代表PF
                                                            if (!string.IsNullOrEmpty(plugin.ProductCode))
                                                            {
                                                                // 製品機能に紐づく登録キーかどうか判定
                                                                if (CheckPluginProductCode(plugin.ProductCode, registKeyNumber))
                                                                {
                                                                    bPlugin = true;
                                                                    // This break is outside the inner loop, so it leaves
                                                                    // the plugin loop at once. A match in
                                                                    // SubProductCodes only breaks the inner loop, which
                                                                    // is why bPlugin is tested again after that loop.
                                                                    break;
                                                                }
                                                            }

                                                            // 製品プラグイン取込み(複数の場合あり)
                                                            if (plugin.SubProductCodes != null)
                                                            {
                                                                foreach (var subPl in plugin.SubProductCodes)
                                                                {
                                                                    // 製品機能に紐づく登録キーかどうか判定
                                                                    if (CheckPluginProductCode(subPl, registKeyNumber))
                                                                    {
                                                                        bPlugin = true;
                                                                        break;
                                                                    }
                                                                }

                                                                if (bPlugin)
                                                                    break;
                                                            }
                                                        }
                                                    }

                                                    // プラグインの登録キーならOK
                                                    if (bPlugin == true)
                                                    {
                                                        // This break ends the default case with checkRet
                                                        // still true, so a plugin key goes on to the
                                                        // combination check like any key from the table.
                                                        break;
                                                    }

                                                    checkRet = false;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 514:
                                case 517:
                                case 563:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 786:
                                            case 789:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 802:
                                            case 805:
                                            case 806:
                                            case 818:
                                            case 821:
                                            case 822:
                                            case 849:
                                            case 850:
                                            case 1029:
                                            case 1043:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            default:
                                                checkRet = false;
                                                break;
                                        }
                                        break;
                                    }
                                // Model 564 is handled apart from 514, 517 and 563. Its table adds
                                // 853, 855 and 1033, and like the 518 group it accepts plugin keys
                                // through the same search.
                                case 564:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 786:
                                            case 789:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 802:
                                            case 805:
                                            case 806:
                                            case 818:
                                            case 821:
                                            case 822:
                                            case 849:
                                            case 850:
                                            case 853:
                                            case 855:
                                            case 1029:
                                            case 1033:
                                            case 1043:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            default:
                                                {
                                                    // 機能ごとのプラグインに紐づく登録キーかチェック 
                                                    var bPlugin = false;
                                                    if (_dicPluginInfo != null)
                                                    {
                                                        foreach (var plugin in _dicPluginInfo)
                                                        {
                                                            // 製品プラグイン代表PF
                                                            if (!string.IsNullOrEmpty(plugin.ProductCode))
                                                            {
                                                                // 製品機能に紐づく登録キーかどうか判定
                                                                if (CheckPluginProductCode(plugin.ProductCode, registKeyNumber))
                                                                {
                                                                    bPlugin = true;
                                                                    break;
                                                                }
                                                            }

                                                            // 製品プラグイン取込み(複数の場合あり)
                                                            if (plugin.SubProductCodes != null)
                                                            {
                                                                foreach (var subPl in plugin.SubProductCodes)
                                                                {
                                                                    // 製品機能に紐づく登録キーかどうか判定
                                                                    if (CheckPluginProductCode(subPl, registKeyNumber))
                                                                    {
                                                                        bPlugin = true;
                                                                        break;
                                                                    }
                                                                }

                                                                if (bPlugin)
                                                                    break;
                                                            }
                                                        }
                                                    }

                                                    // プラグインの登録キーならOK
                                                    if (bPlugin == true)
                                                    {
                                                        break;
                                                    }

                                                    checkRet = false;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                // Model 515 accepts the same keys as in the category-3 branch,
                                // with 819, 822, 849 and 850 no longer tied to catAse200Ari.
                                case 515:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 787:
                                            case 790:
                                            case 791:
                                            case 792:
                                            case 803:
                                            case 806:
                                            case 819:
                                            case 822:
                                            case 849:
                                            case 850:
                                            case 1029:
                                            case 1043:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            default:
                                                checkRet = false;
                                                break;
                                        }
                                        break;
                                    }
                                case 516:
                                case 562:
                                    {
                                        switch (registKeyNumber)
                                        {
                                            case 788:
                                            case 804:
                                            case 820:
                                            case 834:
                                            case 849:
                                            case 1030:
                                            case 1057:
                                                {
                                                    break;
                                                }
                                            default:
                                                checkRet = false;
                                                break;
                                        }
                                        break;
                                    }
                                // An installed model not listed in this switch rejects every Base
                                // key. In this branch no unsupported-model flag is kept, so the
                                // result is 3 or 5 either way.
                                default:
                                    checkRet = false;
                                    break;
                            }
                        }
                        else   // Option
                        {
                            // Option keys are rejected outright for models 529, 530, 565, 566, 595
                            // and 596, so for those models only Base keys can pass. The other
                            // models share one table that adds 16464 to the category-3 option list
                            // and accepts 12292 and 36865 with no main-category condition.
                            if (modelCodeInt == 529 ||
                                modelCodeInt == 530 ||
                                modelCodeInt == 565 ||
                                modelCodeInt == 566 ||
                                modelCodeInt == 595 ||
                                modelCodeInt == 596)
                            {
                                checkRet = false;
                            }
                            else
                            {
                                switch (registKeyNumber)
                                {
                                    case 1121:
                                    case 12290:
                                    case 12292:
                                    case 12293:
                                    case 16385:
                                    case 16386:
                                    case 16464:
                                    case 16465:
                                    case 36865:
                                    case 36873:
                                        {
                                            break;
                                        }
                                    default:
                                        checkRet = false;
                                        break;
                                }
                            }
                        }

                        // Only keys that passed the table check reach the combination check. The
                        // main key's model code is taken from its RegistrationNo. If
                        // GetModelCodeFromRegistrationNo returns false, modelCodeRegInt stays 0
                        // and CheckCombinationOfMainCodeAndOptionCode is called with 0, so its
                        // result alone decides the key.
                        if (checkRet == true)
                        {
                            string modelCodeReg = null;
                            int modelCodeRegInt = 0;
                            if (GetModelCodeFromRegistrationNo(RegistKeyInfoMainRegisted.RegistrationNo, ref modelCodeReg) == true)
                            {
                                // A returned code that is not valid hexadecimal throws here, and
                                // the method returns 4.
                                modelCodeRegInt = int.Parse(modelCodeReg, System.Globalization.NumberStyles.HexNumber);
                            }
                            checkRet = CheckCombinationOfMainCodeAndOptionCode(modelCodeRegInt, registKeyNumber);
                        }

                        // 設定値NGであれば、エラー情報を格納
                        if (!checkRet && !errorRegistKey.Contains(tmpInfo))
                        {
                            errorRegistKey.Add(tmpInfo);
                        }
                    }

                    if (0 < errorRegistKey.Count)
                    {
                        // Result 5 is only for installed model 529. Its Base keys pass the table
                        // without condition, so its failures come only from Option keys or the
                        // combination check. Every other model reports 3.
                        if (modelCodeInt == 529)
                        {
                            return 5;
                        }

                        return 3;
                    }
                }


                // 登録キー情報よりプロダクトコードを取得し、機能ごとに分類する
                foreach (RegistKeyInfoOption tmpInfo in _lRegistKeyInfoOption)
                {
                    // Once all checks have passed, this loop sorts every key into its function
                    // group by decoded code. A key with RegistrationExistence 1 goes to the
                    // registered list and, by Category, into that group's Base or Option slot; any
                    // other value sends it to the unregistered list. A code that matches no group
                    // and no plugin is added to no list.
                    if (tmpInfo.Function == 7)
                    {
                        if (tmpInfo.RegistKey == null)
                        {
                            continue;
                        }
                    }
                    // As in the earlier loops, only modelCode is needed from this call, and the
                    // count stage has already rejected any key it would fail on.
                    GetCheckRegistKeyInfo(tmpInfo.RegistKey, ref registrationNo, ref modelCode, ref income, ref contractCode);
                    int registKeyNumber = int.Parse(modelCode, System.Globalization.NumberStyles.HexNumber);

                    // Base (Category 1) and Option (Category 2) entries of a group go into the
                    // same registered list. A group with one registered Base key and one
                    // registered Option key therefore already has two entries and is rejected with
                    // 1 below. If several keys land in one slot the last one wins, but that group
                    // then also fails the count rule.
                    switch (registKeyNumber)
                    {
                        case 785:
                        case 786:
                        case 787:
                        case 788:
                        case 789:
                        case 790:
                        case 791:
                        case 12290:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    // ase200 group: codes 785 through 791 and 12290.
                                    ase200Ari.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        ase200AriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        ase200AriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    ase200Unari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 817:
                        case 818:
                        case 819:
                        case 820:
                        case 821:
                        case 822:
                        case 12292:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    recorderLinkRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        recorderLinkRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        recorderLinkRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    recorderLinkRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 1042:
                        case 16464:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    clientPcRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        clientPcRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        clientPcRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    clientPcRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 36865:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    clientConnRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        clientConnRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        clientConnRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    clientConnRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 849:
                        case 850:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    // Codes 849 and 850 are only collected into the carecal lists;
                                    // that group has no Base or Option slot.
                                    carecalAri.Add(tmpInfo);
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    carecalUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 1057:
                        case 1058:
                        case 36873:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    scenarioRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        scenarioRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        scenarioRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    scenarioRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 833:
                        case 834:
                        case 835:
                        case 836:
                        case 837:
                        case 12293:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    ti1SuppRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        ti1SuppRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        ti1SuppRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    ti1SuppRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 1029:
                        case 1030:
                        case 16385:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    faceRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        faceRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        faceRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    faceRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 1033:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    dcsSuppRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        dcsSuppRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        dcsSuppRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    dcsSuppRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 1059:
                        case 16386:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    remoteAuthRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        remoteAuthRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        remoteAuthRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    remoteAuthRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 1043:
                        case 16465:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    troubleRecgRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        troubleRecgRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        troubleRecgRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    troubleRecgRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 851:
                        case 852:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    // The behavior group keeps only a Base slot. A registered
                                    // Option key of this group is counted in behaviorRegAri but
                                    // stored in no slot.
                                    behaviorRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        behaviorRegAriInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    behaviorRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        case 853:
                        case 855:
                        case 1121:
                            {
                                // 事前にキー情報を種別ごとで分類しておく
                                if (tmpInfo.RegistrationExistence == 1)
                                {
                                    offsRegAri.Add(tmpInfo);

                                    if (tmpInfo.Category == 1)
                                    {
                                        offsRegAriInfo = tmpInfo;
                                    }
                                    else if (tmpInfo.Category == 2)
                                    {
                                        offsRegAriOptionInfo = tmpInfo;
                                    }
                                }
                                else
                                {
                                    // 登録キー情報が"登録なし"の場合
                                    offsRegUnari.Add(tmpInfo);
                                }

                                break;
                            }
                        default:
                            {
                                // プラグイン対応
                                // 機能ごとのプラグインに紐づく登録キーかチェック 
                                var bPlugin = false;
                                // plcode names the plugin entry the key is filed under and indexes
                                // the plugin dictionaries. It must equal a key created at the
                                // start; otherwise the indexer below throws and the method returns
                                // 4.
                                var plcode = 0;
                                if (_dicPluginInfo != null)
                                {
                                    foreach (var plugin in _dicPluginInfo)
                                    {
                                        // 製品プラグイン代表PF
                                        if (!string.IsNullOrEmpty(plugin.ProductCode))
                                        {
                                            // 製品機能に紐づく登録キーかどうか判定
                                            if (CheckPluginProductCode(plugin.ProductCode, registKeyNumber))
                                            {
                                                bPlugin = true;
                                                // After a match on the representative ProductCode,
                                                // plcode is the key's own decoded code, not the
                                                // parsed ProductCode.
                                                plcode = registKeyNumber;
                                                break;
                                            }
                                        }

                                        // 製品プラグイン取込み(複数の場合あり)
                                        if (plugin.SubProductCodes != null)
                                        {
                                            foreach (var subPl in plugin.SubProductCodes)
                                            {
                                                // 製品機能に紐づく登録キーかどうか判定
                                                if (CheckPluginProductCode(subPl, registKeyNumber))
                                                {
                                                    bPlugin = true;
                                                    // Convert.ToInt32 with base 16 accepts an optional
                                                    // 0x prefix, so this gives the same value the setup
                                                    // loops computed after stripping it. A sub-product
                                                    // key is therefore filed under its plugin's
                                                    // representative code. A null ProductCode gives 0,
                                                    // matching the key a null code received at the
                                                    // start.
                                                    plcode = Convert.ToInt32(plugin.ProductCode, 16);
                                                    break;
                                                }
                                            }

                                            if (bPlugin)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                // プラグインの登録キーなら格納
                                if (bPlugin == true)
                                {
                                    // plcode 製品プラグインプロダクトコード

                                    // 事前にキー情報を種別ごとで分類しておく
                                    if (tmpInfo.RegistrationExistence == 1)
                                    {
                                        // A registered plugin key goes to that plugin's list, and
                                        // a registered Base key also becomes the plugin's entry in
                                        // pluginProductInfo. An unregistered key goes to
                                        // pluginRegUnari. A registered plugin Option key is
                                        // counted but kept in no slot.
                                        pluginRegAri[plcode].Add(tmpInfo);
                                        if (tmpInfo.Category == 1)
                                        {
                                            pluginProductInfo[plcode] = tmpInfo;
                                        }
                                    }
                                    else
                                    {
                                        // 登録キー情報が"登録なし"の場合
                                        pluginRegUnari[plcode].Add(tmpInfo);
                                    }
                                }

                                break;
                            }
                    }
                }

                // 機種、機能ごとの整合性チェック
                // 機能が複数登録されていないか、登録ありと登録なしが同時にないか
                if (1 < ase200Ari.Count)
                {
                    // The pairing rules run group by group in a fixed order, and the first
                    // violation ends the method with 1, so errorRegistKey holds only that group's
                    // keys. The assignment replaces the caller's list with this method's own list
                    // instead of adding to it. Nothing is lost, because every earlier stage
                    // returns as soon as errorRegistKey is non-empty.
                    errorRegistKey = ase200Ari;

                    return 1;
                }

                if (1 < ase200Unari.Count)
                {
                    errorRegistKey = ase200Unari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(ase200AriInfo.RegistKey) && 0 < ase200Unari.Count)
                {
                    // Every group follows the same three rules: at most one registered key, at
                    // most one unregistered key, and no unregistered key when a registered Base
                    // key exists. A registered Option key next to an unregistered key is allowed
                    // here and is handled by the deletion stage.
                    errorRegistKey = ase200Unari;

                    return 1;
                }

                if (1 < recorderLinkRegAri.Count)
                {
                    // Recorder-link group: keys decoding to 817 through 822 and 12292.
                    errorRegistKey = recorderLinkRegAri;

                    return 1;
                }

                if (1 < recorderLinkRegUnari.Count)
                {
                    errorRegistKey = recorderLinkRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(recorderLinkRegAriInfo.RegistKey) && 0 < recorderLinkRegUnari.Count)
                {
                    errorRegistKey = recorderLinkRegUnari;

                    return 1;
                }

                // クライアントPCライセンス
                if (1 < clientPcRegAri.Count)
                {
                    // Client PC group: codes 1042 and 16464.
                    errorRegistKey = clientPcRegAri;

                    return 1;
                }

                if (1 < clientPcRegUnari.Count)
                {
                    errorRegistKey = clientPcRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(clientPcRegAriInfo.RegistKey) && 0 < clientPcRegUnari.Count)
                {
                    errorRegistKey = clientPcRegUnari;

                    return 1;
                }

                // An unregistered client PC key cannot coexist with any behavior key. With
                // unregistered behavior keys, both sets are added with AddRange to the caller's
                // list, which is still empty at this point. With a registered behavior key, only
                // the client PC keys are reported.
                if (0 < clientPcRegUnari.Count)
                {
                    if (0 < behaviorRegUnari.Count)
                    {
                        errorRegistKey.AddRange(clientPcRegUnari);
                        errorRegistKey.AddRange(behaviorRegUnari);

                        return 1;
                    }

                    if (0 < behaviorRegAri.Count)
                    {
                        errorRegistKey = clientPcRegUnari;

                        return 1;
                    }
                }

                // クライアント同時アクセス数ライセンス
                if (1 < clientConnRegAri.Count)
                {
                    // Client connection group: code 36865 only, filed as Base or Option by the
                    // entry's Category.
                    errorRegistKey = clientConnRegAri;

                    return 1;
                }

                if (1 < clientConnRegUnari.Count)
                {
                    errorRegistKey = clientConnRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(clientConnRegAriInfo.RegistKey) && 0 < clientConnRegUnari.Count)
                {
                    errorRegistKey = clientConnRegUnari;

                    return 1;
                }

                // シナリオ連携ライセンス
                if (1 < scenarioRegAri.Count)
                {
                    // Scenario group: codes 1057, 1058 and 36873.
                    errorRegistKey = scenarioRegAri;

                    return 1;
                }

                if (1 < scenarioRegUnari.Count)
                {
                    errorRegistKey = scenarioRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(scenarioRegAriInfo.RegistKey) && 0 < scenarioRegUnari.Count)
                {
                    errorRegistKey = scenarioRegUnari;

                    return 1;
                }

                if (1 < ti1SuppRegAri.Count)
                {
                    // The ti1Supp group takes codes 833 through 837 and 12293.
                    errorRegistKey = ti1SuppRegAri;

                    return 1;
                }

                if (1 < ti1SuppRegUnari.Count)
                {
                    errorRegistKey = ti1SuppRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(ti1SuppRegAriInfo.RegistKey) && 0 < ti1SuppRegUnari.Count)
                {
                    errorRegistKey = ti1SuppRegUnari;

                    return 1;
                }

                // 動体検知連携（顔認証）
                if (1 < faceRegAri.Count)
                {
                    // The face group takes 1029, 1030 and 16385, the same codes that main
                    // categories 4 and 5 require.
                    errorRegistKey = faceRegAri;

                    return 1;
                }

                if (1 < faceRegUnari.Count)
                {
                    errorRegistKey = faceRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(faceRegAriInfo.RegistKey) && 0 < faceRegUnari.Count)
                {
                    errorRegistKey = faceRegUnari;

                    return 1;
                }

                // DCS
                if (1 < dcsSuppRegAri.Count)
                {
                    // dcsSupp group: code 1033 only.
                    errorRegistKey = dcsSuppRegAri;

                    return 1;
                }

                if (1 < dcsSuppRegUnari.Count)
                {
                    errorRegistKey = dcsSuppRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(dcsSuppRegAriInfo.RegistKey) && 0 < dcsSuppRegUnari.Count)
                {
                    errorRegistKey = dcsSuppRegUnari;

                    return 1;
                }

                // DCS and recorder-link registration must agree. Registered DCS with unregistered
                // recorder link, registered recorder link with unregistered DCS, or both
                // unregistered all give 1. For example, one registered DCS key plus one
                // unregistered recorder-link key reports the recorder-link key.
                if (0 < dcsSuppRegAri.Count && 0 < recorderLinkRegUnari.Count)
                {
                    errorRegistKey = recorderLinkRegUnari;

                    return 1;
                }

                if (0 < recorderLinkRegAri.Count && 0 < dcsSuppRegUnari.Count)
                {
                    errorRegistKey = dcsSuppRegUnari;

                    return 1;
                }

                if (0 < recorderLinkRegUnari.Count && 0 < dcsSuppRegUnari.Count)
                {
                    errorRegistKey = dcsSuppRegUnari;

                    return 1;
                }

                // 遠隔認証サーバ連携機能
                if (1 < remoteAuthRegAri.Count)
                {
                    // remoteAuth group: codes 1059 and 16386.
                    errorRegistKey = remoteAuthRegAri;

                    return 1;
                }

                if (1 < remoteAuthRegUnari.Count)
                {
                    errorRegistKey = remoteAuthRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(remoteAuthRegAriInfo.RegistKey) && 0 < remoteAuthRegUnari.Count)
                {
                    errorRegistKey = remoteAuthRegUnari;

                    return 1;
                }

                // 動体検知連携（輸送機関向け迷惑行為判定）
                if (1 < troubleRecgRegAri.Count)
                {
                    // troubleRecg group: codes 1043 and 16465.
                    errorRegistKey = troubleRecgRegAri;

                    return 1;
                }

                if (1 < troubleRecgRegUnari.Count)
                {
                    errorRegistKey = troubleRecgRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(troubleRecgRegAriInfo.RegistKey) && 0 < troubleRecgRegUnari.Count)
                {
                    errorRegistKey = troubleRecgRegUnari;

                    return 1;
                }

                // 動体検知連携（BHV）
                if (1 < behaviorRegAri.Count)
                {
                    // The behavior group takes codes 851 and 852. Its unregistered list also feeds
                    // the client PC rules above and the deletion stage below.
                    errorRegistKey = behaviorRegAri;

                    return 1;
                }

                if (1 < behaviorRegUnari.Count)
                {
                    errorRegistKey = behaviorRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(behaviorRegAriInfo.RegistKey) && 0 < behaviorRegUnari.Count)
                {
                    errorRegistKey = behaviorRegUnari;

                    return 1;
                }

                // 動体検知連携（OFFS）
                if (1 < offsRegAri.Count)
                {
                    // offs group: codes 853, 855 and 1121.
                    errorRegistKey = offsRegAri;

                    return 1;
                }

                if (1 < offsRegUnari.Count)
                {
                    errorRegistKey = offsRegUnari;

                    return 1;
                }

                if (!string.IsNullOrEmpty(offsRegAriInfo.RegistKey) && 0 < offsRegUnari.Count)
                {
                    errorRegistKey = offsRegUnari;

                    return 1;
                }

                // プラグイン対応
                // プラグインに紐づく機能の登録ありチェック 
                foreach (KeyValuePair<int, List<RegistKeyInfoOption>> valuePair in pluginRegAri)
                {
                    // 機能が複数登録されていないか
                    if (1 < valuePair.Value.Count)
                    {
                        // Plugin groups get only the count rules here and, through
                        // pluginProductInfo, the rule against a registered Base key next to an
                        // unregistered key. When several plugins break a rule, the order in which
                        // the dictionary enumerates its keys decides which one is reported.
                        errorRegistKey = valuePair.Value;
                        return 1;
                    }
                }

                // プラグインに紐づく機能の登録なしチェック 
                foreach (KeyValuePair<int, List<RegistKeyInfoOption>> valuePair in pluginRegUnari)
                {
                    // 機能が複数登録されていないか
                    if (1 < valuePair.Value.Count)
                    {
                        // This is the same count rule for unregistered plugin keys: two
                        // unregistered keys filed under one plugin code give 1.
                        errorRegistKey = valuePair.Value;
                        return 1;
                    }
                }

                // プラグインに紐づく機能の登録ありと登録なしが同時にないか
                foreach (KeyValuePair<int, RegistKeyInfoOption> valuePair in pluginProductInfo)
                {
                    // pluginRegUnari has the same keys as pluginProductInfo because both were
                    // built by the same parse, so this index does not throw. The test succeeds
                    // only where a registered Base key replaced the placeholder.
                    if (!string.IsNullOrEmpty(valuePair.Value.RegistKey) && 0 < pluginRegUnari[valuePair.Key].Count)
                    {
                        errorRegistKey = pluginRegUnari[valuePair.Key];
                        return 1;
                    }
                }

                // 登録なしのキーがある場合、対応する登録ありのキーを削除対象とする
                if (!string.IsNullOrEmpty(ase200AriOptionInfo.RegistKey) && 0 < ase200Unari.Count)
                {
                    // Reaching this stage means every pairing rule held. An unregistered key now
                    // marks the function's registered Option key for deletion. For a group with
                    // one registered Option key and one unregistered key, the Option key is
                    // appended to delRegistKey, errorRegistKey stays empty and the result is 0.
                    delRegistKey.Add(ase200AriOptionInfo);
                }

                if (!string.IsNullOrEmpty(recorderLinkRegAriOptionInfo.RegistKey) && 0 < recorderLinkRegUnari.Count)
                {
                    delRegistKey.Add(recorderLinkRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(clientPcRegAriOptionInfo.RegistKey) && 0 < clientPcRegUnari.Count)
                {
                    delRegistKey.Add(clientPcRegAriOptionInfo);
                }

                // An unregistered behavior key also marks client PC keys for deletion, the Option
                // slot here and the Base slot below. The pairing stage returns 1 when client PC
                // and behavior both have unregistered keys, so this rule and the client PC rule
                // above never both add clientPcRegAriOptionInfo.
                if (!string.IsNullOrEmpty(clientPcRegAriOptionInfo.RegistKey) && 0 < behaviorRegUnari.Count)
                {
                    delRegistKey.Add(clientPcRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(clientPcRegAriInfo.RegistKey) && 0 < behaviorRegUnari.Count)
                {
                    // A registered client PC Base key next to unregistered behavior keys passes
                    // the pairing rules, since those only reject unregistered client PC keys. It
                    // is therefore queued for deletion here rather than reported.
                    delRegistKey.Add(clientPcRegAriInfo);
                }

                if (!string.IsNullOrEmpty(clientConnRegAriOptionInfo.RegistKey) && 0 < clientConnRegUnari.Count)
                {
                    delRegistKey.Add(clientConnRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(scenarioRegAriOptionInfo.RegistKey) && 0 < scenarioRegUnari.Count)
                {
                    delRegistKey.Add(scenarioRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(ti1SuppRegAriOptionInfo.RegistKey) && 0 < ti1SuppRegUnari.Count)
                {
                    delRegistKey.Add(ti1SuppRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(faceRegAriOptionInfo.RegistKey) && 0 < faceRegUnari.Count)
                {
                    delRegistKey.Add(faceRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(dcsSuppRegAriOptionInfo.RegistKey) && 0 < dcsSuppRegUnari.Count)
                {
                    delRegistKey.Add(dcsSuppRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(remoteAuthRegAriOptionInfo.RegistKey) && 0 < remoteAuthRegUnari.Count)
                {
                    delRegistKey.Add(remoteAuthRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(troubleRecgRegAriOptionInfo.RegistKey) && 0 < troubleRecgRegUnari.Count)
                {
                    delRegistKey.Add(troubleRecgRegAriOptionInfo);
                }

                if (!string.IsNullOrEmpty(offsRegAriOptionInfo.RegistKey) && 0 < offsRegUnari.Count)
                {
                    delRegistKey.Add(offsRegAriOptionInfo);
                }

                // Result 0 means every stage passed. delRegistKey may still have gained entries in
                // the stage above, so a result of 0 alone does not mean the caller's lists are
                // unchanged.
                return 0;
            }
            catch
            {
                //ライセンスチェックエラー
                return 4;
            }
        }

    }
}
