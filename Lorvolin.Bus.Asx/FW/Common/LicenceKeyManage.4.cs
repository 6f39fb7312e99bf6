using System;
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.Globalization;
using Lorvolin.Bus.Asx.Logic.LicenceRemoteObject;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ライセンスキー管理クラス
    /// </summary>
    public partial class LicenceKeyManage
    {
        #region メソッド
        /// <summary>
        /// インストール情報を取得する
        /// </summary>
        /// <param name="instrallationInfo">機種コード、向けコード、暗号化クライアントパスワード、本体カテゴリ</param>
        /// <returns>成功時：true : 失敗時：false</returns>
        private bool GetInstallationInfoFromRegstry(ref InstallationInfo instrallationInfo)
        {
            // The reflected type and method name form the log source prefix for every APLog.Print
            // call in this method.
            MethodBase mb = MethodInfo.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Normal, "Start");
            // ret stays false unless both the model code and the destinations code end up usable;
            // resultModelCode holds the outcome of both registry reads in turn.
            bool ret = false;
            bool resultModelCode = false;
            // Both read buffers start empty, so a read that returns without assigning them behaves
            // like an empty value in the checks below.
            string readModelCode = string.Empty;
            string readDestinationsCode = string.Empty;

            try
            {
                // 機種コードを取得する
                if (!_local)
                {
                    // The remote branch passes msg through to LicenceRemoteObjectWrapper;
                    // otherwise it takes the same path, value name, null key and final true flag
                    // as the local branch.
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Normal, "call LicenceRemoteObjectWrapper.ReadKey(," + _SoftwarePass + MPRD_INFO_USE_PASS + ",ProductCode,null,,true)");
                    // A null key argument is passed for the installation values, while the MPRD
                    // and product-type reads further down pass _setupKey.
                    resultModelCode = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + MPRD_INFO_USE_PASS, INSTALL_INFO_MODELCODE, null, ref readModelCode, true);
                }
                else
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Normal, "call LicenceRemoteObjectWrapper.ReadKey(," + _SoftwarePass + MPRD_INFO_USE_PASS + ",ProductCode,null,,true)");
                    // The local read logs the same text as the remote one, so the log alone does
                    // not show which route was taken; the Start line does not record _local
                    // either.
                    resultModelCode = ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, INSTALL_INFO_MODELCODE, null, ref readModelCode, true);
                }

                // A failed read ends the method at once with false, before the destinations code
                // is read; _registryAccessReady keeps its earlier value on this path.
                if (resultModelCode == false)
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Error, "false");
                    return false;
                }

                // An empty value is not an error here, and ModelCode keeps whatever the caller's
                // instrallationInfo already held. A non-empty value is read as decimal and
                // rewritten as lowercase hexadecimal padded to four digits, so "1234" becomes
                // "4d2" and then "04d2". A value that is not a decimal integer, or is out of Int32
                // range, makes Convert.ToInt32 throw, and the catch turns that into false.
                if (!string.IsNullOrEmpty(readModelCode))
                {
                    // 機種コードを10進数→16進数4桁に変換
                    string strModelCode = Convert.ToString(Convert.ToInt32(readModelCode, 10), 16).PadLeft(4, '0');

                    // 機種コード
                    instrallationInfo.ModelCode = strModelCode;
                }

                // 向けコードを取得する
                if (!_local)
                {
                    // The destinations code sits under the same path as the model code and differs
                    // only in its value name.
                    resultModelCode = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + MPRD_INFO_USE_PASS, INSTALL_INFO_DESTINATIONSCODE, null, ref readDestinationsCode, true);
                }
                else
                {
                    // The local branch uses the same path and null key as the local model-code
                    // read.
                    resultModelCode = ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, INSTALL_INFO_DESTINATIONSCODE, null, ref readDestinationsCode, true);
                }

                // A failed destinations read also returns false at once, again without changing
                // _registryAccessReady.
                if (resultModelCode == false)
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Normal, "");
                    return false;
                }

                int iConvertVal = 0;
                // TryParse leaves DestinationsCode unchanged when the value is empty or not a
                // decimal integer. The check below parses again so that such a value still gives
                // false.
                if (Int32.TryParse(readDestinationsCode, out iConvertVal))
                {
                    // 向けコード
                    instrallationInfo.DestinationsCode = iConvertVal;
                }

                // Success needs a non-empty ModelCode, which may be the caller's prior value when
                // the registry value was empty, and a destinations code that parses.
                if (!string.IsNullOrEmpty(instrallationInfo.ModelCode) && Int32.TryParse(readDestinationsCode, out iConvertVal))
                {
                    ret = true;
                }

                // This flag records that the reads completed without an exception. It is set even
                // when ret is false because a value was unusable.
                _registryAccessReady = true;
            }
            catch
            {
                // Any exception, including a failed model-code conversion, marks registry access
                // as not ready and reports failure.
                _registryAccessReady = false;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// レジストリの値が不正な場合、直接レジストリ(非ドメイン)から取得する。
        /// </summary>
        /// <param name="instrallationInfo">機種コード、向けコード、暗号化クライアントパスワード、本体カテゴリ</param>
        /// <returns>成功時：true : 失敗時：false</returns>
        private bool GetInstallationInfoFromRegstryDirect(ref InstallationInfo instrallationInfo)
        {
            // Follows the same decoding rules as GetInstallationInfoFromRegstry, but reads only
            // through ReadRegistryKey whatever _local holds, and never sets _registryAccessReady.
            bool ret = false;
            string readModelCode = string.Empty;
            string readDestinationsCode = string.Empty;
            // No logging is done in this variant, so its failures leave no trace in APLog.
            try
            {
                // 機種コードを取得する
                if (!ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, INSTALL_INFO_MODELCODE, null, ref readModelCode, true))
                {
                    // A failed model-code read returns false before the destinations code is read.
                    return false;
                }

                // Uses the same decimal-to-hex rule as above, so "255" becomes "ff" and then
                // "00ff". A non-numeric value throws and the catch reports it as false.
                if (!string.IsNullOrEmpty(readModelCode))
                {
                    // 機種コードを10進数→16進数に変換
                    string strModelCode = Convert.ToString(Convert.ToInt32(readModelCode, 10), 16).PadLeft(4, '0');

                    // 機種コード
                    instrallationInfo.ModelCode = strModelCode;
                }

                // 向けコードを取得する
                if (!ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, INSTALL_INFO_DESTINATIONSCODE, null, ref readDestinationsCode, true))
                {
                    return false;
                }

                // An unparseable destinations code leaves the caller's DestinationsCode as it was
                // and fails the final check below.
                int iConvertVal = 0;
                if (Int32.TryParse(readDestinationsCode, out iConvertVal))
                {
                    // 向けコード
                    instrallationInfo.DestinationsCode = iConvertVal;
                }

                // An empty ModelCode from both the registry and the caller, or a destinations code
                // that does not parse, gives false.
                if (!string.IsNullOrEmpty(instrallationInfo.ModelCode) && Int32.TryParse(readDestinationsCode, out iConvertVal))
                {
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// インストール情報を取得する
        /// </summary>
        /// <param name="instrallationInfo">機種コード、向けコード、暗号化クライアントパスワード、本体カテゴリ</param>
        /// <returns>成功時：true : 失敗時：false</returns>
        private bool GetInstallationInfoFromXml(ref InstallationInfo instrallationInfo)
        {
            // Values come from ConstantManager.Instance rather than the registry, so there is no
            // _local branch and no _registryAccessReady update.
            bool ret = false;
            string readEncrypteVersion = string.Empty;
            string readProductCategory = string.Empty;
            // The keys INSTALL_INFO_ENCRYPTEDVERSION_KEY_NAME and
            // INSTALL_INFO_PRODUCTCATEGORY_KEY_NAME are looked up as strings and are not converted
            // in any way.
            try
            {

                // 暗号化クライアントパスワードを取得する
                readEncrypteVersion = ConstantManager.Instance.GetAsString(INSTALL_INFO_ENCRYPTEDVERSION_KEY_NAME);

                // An empty or null setting leaves EncryptedVersion as the caller supplied it
                // instead of clearing it.
                if (!string.IsNullOrEmpty(readEncrypteVersion))
                {
                    // 暗号化クライアントパスワード
                    instrallationInfo.EncryptedVersion = readEncrypteVersion;
                }

                // プロダクトカテゴリを取得する
                readProductCategory = ConstantManager.Instance.GetAsString(INSTALL_INFO_PRODUCTCATEGORY_KEY_NAME);

                // ProductCategory follows the same rule: an empty setting keeps the caller's
                // existing value.
                if (!string.IsNullOrEmpty(readProductCategory))
                {
                    // プロダクトカテゴリ
                    instrallationInfo.ProductCategory = readProductCategory;
                }

                // Both fields must be non-empty after the reads, whether the values came from
                // ConstantManager or were already present in instrallationInfo.
                if (!string.IsNullOrEmpty(instrallationInfo.EncryptedVersion)
                    && !string.IsNullOrEmpty(instrallationInfo.ProductCategory))
                {
                    ret = true;
                }
            }
            catch
            {
                // An exception from ConstantManager becomes false. Any field assigned before the
                // exception stays assigned on the caller's instrallationInfo.
                ret = false;
            }
            return ret;
        }

        /// <summary>MPRID情報を取得</summary>
        /// <param name="strMPRDInfo">MRPDID(番号)</param>
        /// <returns>成功時:true/失敗時:false</returns>
        private bool GetMPRIDInfo(ref string strMPRDInfo)
        {
            // ret becomes true when strMPRDInfo is non-empty at the check. That includes a
            // non-empty value passed in by the caller, even if every read fails.
            bool ret = false;
            bool readMRPDResult = false;
            // strMPRDInfoRegistry receives both the primary and the alternate read, so it is the
            // only buffer the caller's value is copied from.
            string strMPRDInfoRegistry = string.Empty;

            MethodBase mb = MethodInfo.GetCurrentMethod();
            // The log line records which route, remote or local, this call will take.
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Normal, "Start _local=" + _local);

            try
            {
                // MPRD情報を取得する
                if (!_local)
                {
                    // The setup key is written into the log text as *** rather than as its value.
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Normal, "call LicenceRemoteObjectWrapper.ReadKey(, " + _SoftwarePass + " + " + MPRD_INFO_USE_PASS + ",CREATEID,***," + strMPRDInfoRegistry + ",true)");
                    // The MPRD value is read with _setupKey as its key argument, unlike the
                    // installation values, which use null.
                    readMRPDResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME, _setupKey, ref strMPRDInfoRegistry, true);
                }
                else
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Normal, "call ReadRegistryKey( " + _SoftwarePass + MPRD_INFO_USE_PASS + ",CREATEID,***," + strMPRDInfoRegistry + ",true)");
                    // The local read uses the same path, name and key as the remote one.
                    readMRPDResult = ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME, _setupKey, ref strMPRDInfoRegistry, true);
                }

                // Only a successful read with a non-empty value replaces the caller's string;
                // otherwise the caller's value is kept.
                if (readMRPDResult == true && !string.IsNullOrEmpty(strMPRDInfoRegistry))
                {
                    strMPRDInfo = strMPRDInfoRegistry;
                }

                // The caller's value counts here, so a non-empty argument skips the alternate-path
                // lookup below.
                if (!string.IsNullOrEmpty(strMPRDInfo))
                {
                    ret = true;
                }

                // When the primary path gave nothing, the same value name is tried under
                // MPRD_INFO_USE_PASS_AS2M00 instead of MPRD_INFO_USE_PASS.
                if (ret == false)
                {
                    // MPRD情報を取得する
                    if (!_local)
                    {
                        readMRPDResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + MPRD_INFO_USE_PASS_AS2M00, MPRD_INFO_USE_NAME, _setupKey, ref strMPRDInfoRegistry, true);
                    }
                    else
                    {
                        readMRPDResult = ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS_AS2M00, MPRD_INFO_USE_NAME, _setupKey, ref strMPRDInfoRegistry, true);
                    }

                    // As on the primary path, only a successful non-empty read replaces
                    // strMPRDInfo.
                    if (readMRPDResult == true && !string.IsNullOrEmpty(strMPRDInfoRegistry))
                    {
                        strMPRDInfo = strMPRDInfoRegistry;
                    }

                    // A value found under the alternate path is written back under
                    // MPRD_INFO_USE_PASS with the same name and _setupKey, so later reads of the
                    // primary path find it directly.
                    if (!string.IsNullOrEmpty(strMPRDInfo))
                    {
                        try
                        {
                            if (!_local)
                            {
                                // LicenceRemoteObjectWrapper.Call stands in for WriteRegistryKey
                                // on the remote route. It takes the same path, name, value and key
                                // arguments, plus msg.
                                LicenceRemoteObjectWrapper.Call(msg, _SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME, strMPRDInfo, _setupKey, true);
                            }
                            else
                            {
                                WriteRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME, strMPRDInfo, _setupKey, true);
                            }
                        }
                        catch
                        {
                            // A failed write-back does not cancel the result, because the value
                            // has already been found and ret is still set to true below.
                            _registryAccessReady = false;
                        }
                        ret = true;
                    }
                }

                // This line is reached whenever no exception escaped the outer try, whether or not
                // an MPRD value was found.
                _registryAccessReady = true;
            }
            catch
            {
                _registryAccessReady = false;
                ret = false;
            }
            return ret;
        }

        /// <summary>MPRID情報を直接レジストリから取得する</summary>
        /// <param name="strMPRDInfo">MRPDID(番号)</param>
        /// <returns>成功時:true/失敗時:false</returns>
        private bool GetMPRIDInfoDirect(ref string strMPRDInfo)
        {
            // A local-only form of GetMPRIDInfo: it makes one read under MPRD_INFO_USE_PASS, with
            // no alternate path, no write-back, no logging and no _registryAccessReady update.
            bool ret = false;
            string strMPRDInfoRegistry = string.Empty;

            try
            {
                // MPRD情報を取得する
                if (ReadRegistryKey(_SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME, _setupKey, ref strMPRDInfoRegistry, true))
                {
                    // An empty value is ignored so the caller's string survives; the result then
                    // depends on that string alone.
                    if (!string.IsNullOrEmpty(strMPRDInfoRegistry))
                    {
                        strMPRDInfo = strMPRDInfoRegistry;
                    }
                }

                // A caller that passes a non-empty string gets true even when the registry read
                // fails.
                if (!string.IsNullOrEmpty(strMPRDInfo))
                {
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>機種情報を取得(完全登録キー情報取得用)</summary>
        /// <param name="lRegistKeyInfoMain">レジストリ完全登録キー情報数</param>
        private bool GetRegistKeyInfoMain(ref List<RegistKeyInfoMain> lRegistKeyInfoMain)
        {
            // Entries found for MAIN_TYPE_NAME are appended to the field _lRegistKeyInfoMain. If
            // that name yields no registered entry, the field is cleared instead.
            if (GetRegistKeyInfoMain(ref lRegistKeyInfoMain, MAIN_TYPE_NAME))
            {
                foreach (RegistKeyInfoMain registKeyInfoMain in lRegistKeyInfoMain)
                {
                    _lRegistKeyInfoMain.Add(registKeyInfoMain);
                }
            }
            else
            {
                _lRegistKeyInfoMain.Clear();
            }

            // The second type name is read into the same caller list, and the list's whole
            // contents are then appended to _lRegistKeyInfoMain. A miss on this name leaves the
            // field as it is.
            if (GetRegistKeyInfoMain(ref lRegistKeyInfoMain, MAIN_TYPE_NAME2))
            {
                foreach (RegistKeyInfoMain registKeyInfoMain in lRegistKeyInfoMain)
                {
                    _lRegistKeyInfoMain.Add(registKeyInfoMain);
                }
            }

            // The result is true in every case, so callers learn what was found from the list and
            // the field, not from the return value.
            return true;
        }

        /// <summary>機種情報を取得(完全登録キー情報取得用)</summary>
        /// <param name="lRegistKeyInfoMain">レジストリ完全登録キー情報数</param>
        /// <param name="typeName">キー名称</param>
        private bool GetRegistKeyInfoMain(ref List<RegistKeyInfoMain> lRegistKeyInfoMain, string typeName)
        {
            // ret is true only when an entry for typeName is judged registered and appended to
            // lRegistKeyInfoMain. Every other outcome returns false, including successful reads of
            // incomplete data.
            bool ret = false;
            bool readResult = false;
            string readRegistData = string.Empty;
            string readRegistDate = string.Empty;
            string registrationNo = string.Empty;
            string registDate = string.Empty;
            string releaseMethod = string.Empty;
            // A new record is built for each call, so the caller's list gets a separate object per
            // type name.
            RegistKeyInfoMain registKeyInfoMain = new RegistKeyInfoMain();

            try
            {
                // 機種情報を取得する
                // レジストリキー情報取得
                if (!_local)
                {
                    // The registration data lives under PRODUCT_TYPE_PASS_NO and its date under
                    // PRODUCT_TYPE_PASS_DAY, both under the value name typeName.
                    readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_NO, typeName, _setupKey, ref readRegistData, true);
                }
                else
                {
                    readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_NO, typeName, _setupKey, ref readRegistData, true);
                }
                if (readResult)
                {
                    if (!string.IsNullOrEmpty(readRegistData))
                    {
                        // The stored string is a 12-character registration number followed by the
                        // release method, so "ABCDEFGHIJKL1" splits into "ABCDEFGHIJKL" and "1". A
                        // value of 12 characters or fewer leaves both parts empty, and the entry
                        // is dropped below.
                        if ((readRegistData.Length) > 12)
                        {
                            registrationNo = readRegistData.Substring(0, 12);
                            releaseMethod = readRegistData.Substring(12, (readRegistData.Length) - 12);
                        }
                    }

                    // アプリ登録情報を取得する
                    // レジストリキー情報取得
                    if (!_local)
                    {
                        // The date is read only when the data read succeeded; a failed data read
                        // leaves registDate empty.
                        readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_DAY, typeName, _setupKey, ref readRegistDate, true);
                    }
                    else
                    {
                        readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, typeName, _setupKey, ref readRegistDate, true);
                    }
                    // A failed or empty date read leaves registDate empty, which alone is enough
                    // to skip the entry.
                    if (readResult == true && !string.IsNullOrEmpty(readRegistDate))
                    {
                        registDate = readRegistDate;
                    }
                }

                // 登録番号および登録日が存在する場合
                if (!string.IsNullOrEmpty(registrationNo) && !string.IsNullOrEmpty(releaseMethod) && !string.IsNullOrEmpty(registDate))
                {
                    string registKeyFromRegistrationNo = string.Empty;
                    // A registration number that cannot be turned into a key still yields an entry
                    // with an empty RegistKey, provided the model-code steps below succeed.
                    if (GetRegistKeyFromRegistrationNo(registrationNo, ref registKeyFromRegistrationNo))
                    {
                        registKeyInfoMain.RegistKey = registKeyFromRegistrationNo;
                    }
                    else
                    {
                        registKeyInfoMain.RegistKey = string.Empty;
                    }
                    // The registration number is stored before the model lookup, but the record
                    // reaches the list only if every later step succeeds.
                    registKeyInfoMain.RegistrationNo = registrationNo;

                    string modelCodeFromRegistrationNo = string.Empty;
                    // The model code taken from the registration number selects the product
                    // number, category, software category and destinations. If either lookup
                    // fails, nothing is added and ret stays false.
                    if (GetModelCodeFromRegistrationNo(registrationNo, ref modelCodeFromRegistrationNo))
                    {

                        string productNoFromModelCode = string.Empty;
                        int categoryFromModelCode = 0;
                        int softCategoryFromModelNo = 0;
                        int destinationsFromModelCode = 0;

                        if (GetMainInfoFromModelCode(modelCodeFromRegistrationNo
                             , ref productNoFromModelCode
                             , ref categoryFromModelCode
                             , ref softCategoryFromModelNo
                             , ref destinationsFromModelCode))
                        {

                            // These fields are filled before the registration decision, so the
                            // category tested below is the one from the model-code lookup.
                            registKeyInfoMain.ProductNo = productNoFromModelCode;
                            registKeyInfoMain.Category = categoryFromModelCode;
                            registKeyInfoMain.SoftCategory = softCategoryFromModelNo;
                            registKeyInfoMain.Destinations = destinationsFromModelCode;

                            // 解除方法にENG認証/COLIENTパスワードによる解除の場合
                            if (releaseMethod == PRODUCT_VALUE)
                            {
                                //台数指定数タイプ試用期限切れは登録なしと判定する
                                if (registKeyInfoMain.Category == (int)CategoryFirstLevel.UntilTheExpirationNumberSpecifiedType)
                                {
                                    ret = false;
                                }
                                else
                                {
                                    // 登録キーが存在する場合はもっていることとする。
                                    ret = true;
                                }
                            }
                            // 解除方法に期限指定による解除の場合
                            else
                            {
                                // 文字列によってDateTimeのインスタンスを初期化
                                DateTime dt;
                                // For the other release methods the stored date must parse with
                                // DateTime.TryParse under the current culture. An unparseable date
                                // leaves ret false and keeps the entry out of the list.
                                if (DateTime.TryParse(registDate, out dt))
                                {
                                    // The parsed date is stored on the record but not compared
                                    // with the current date in this method.
                                    registKeyInfoMain.RegistrationDate = dt;

                                    // 恒久タイプは登録なしと判定する
                                    if (registKeyInfoMain.Category == (int)CategoryFirstLevel.PermanentType)
                                    {
                                        ret = false;
                                    }
                                    else
                                    {
                                        // 期限数指定タイプまたは試用タイプの登録キーが存在する場合、有効期限内とみなし、すでに登録と判定する。
                                        ret = true;
                                    }
                                }
                            }

                            if (ret == true)
                            {
                                // RegistrationExistence is set to 1 only on entries that reach the
                                // list, so every appended entry is marked as registered.
                                registKeyInfoMain.RegistrationExistence = 1;
                                lRegistKeyInfoMain.Add(registKeyInfoMain);
                            }
                        }
                    }
                }

                // This is set after any run without an exception, including runs that found
                // nothing.
                _registryAccessReady = true;
            }
            catch
            {
                // An exception anywhere, including inside the decoding helpers, marks access as
                // not ready and returns false without appending.
                _registryAccessReady = false;
                ret = false;
            }
            return ret;
        }

        /// <summary>機種情報を取得(完全登録キー情報取得用)</summary>
        /// <param name="lRegistKeyInfoMain">レジストリ完全登録キー情報数</param>
        private bool GetRegistKeyInfoMainDirect(ref List<RegistKeyInfoMain> lRegistKeyInfoMain)
        {
            // Calls the direct overload for MAIN_TYPE_NAME. A miss clears the field
            // _lRegistKeyInfoMain, even though the direct overloads otherwise fill only the
            // caller's list.
            if (GetRegistKeyInfoMainDirect(ref lRegistKeyInfoMain, MAIN_TYPE_NAME))
            {
                foreach (RegistKeyInfoMain registKeyInfoMain in lRegistKeyInfoMain)
                {
                    // Each element being enumerated already belongs to lRegistKeyInfoMain, so
                    // Contains is true and no Add happens. This leaves the list unchanged while it
                    // is enumerated.
                    if (!lRegistKeyInfoMain.Contains(registKeyInfoMain))
                    {
                        lRegistKeyInfoMain.Add(registKeyInfoMain);
                    }
                }
            }
            else
            {
                _lRegistKeyInfoMain.Clear();
            }

            // Unlike the non-direct version, a miss on MAIN_TYPE_NAME2 makes the whole method
            // return false, even when MAIN_TYPE_NAME added an entry.
            if (GetRegistKeyInfoMainDirect(ref lRegistKeyInfoMain, MAIN_TYPE_NAME2))
            {
                foreach (RegistKeyInfoMain registKeyInfoMain in lRegistKeyInfoMain)
                {
                    if (!lRegistKeyInfoMain.Contains(registKeyInfoMain))
                    {
                        lRegistKeyInfoMain.Add(registKeyInfoMain);
                    }
                }
            }
            else
            {
                 return false;
            }

            return true;
        }

        /// <summary>機種情報を直接レジストリ(非ドメイン)から取得(完全登録キー情報取得用)</summary>
        /// <param name="lRegistKeyInfoMain">レジストリ完全登録キー情報数</param>
        /// <param name="typeName">キー名称</param>
        private bool GetRegistKeyInfoMainDirect(ref List<RegistKeyInfoMain> lRegistKeyInfoMain, string typeName)
        {
            // The local-registry twin of GetRegistKeyInfoMain(ref, string). It applies the same
            // split, decoding and registration rules, but uses ReadRegistryKey whatever _local
            // holds and never touches _registryAccessReady.
            bool ret = false;
            string readRegistData = string.Empty;
            string readRegistDate = string.Empty;
            string registrationNo = string.Empty;
            string registDate = string.Empty;
            string releaseMethod = string.Empty;
            RegistKeyInfoMain registKeyInfoMain = new RegistKeyInfoMain();

            try
            {
                // 機種情報を取得する
                if (ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_NO, typeName, _setupKey, ref readRegistData, true))
                {
                    if (!string.IsNullOrEmpty(readRegistData))
                    {
                        // This is the same 12-character split as the non-direct version; a value
                        // of exactly 12 characters yields no entry.
                        if ((readRegistData.Length) > 12)
                        {
                            registrationNo = readRegistData.Substring(0, 12);
                            releaseMethod = readRegistData.Substring(12, (readRegistData.Length) - 12);
                        }
                    }

                    // アプリ登録情報を取得する
                    if (ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, typeName, _setupKey, ref readRegistDate, true))
                    {
                        // The date is read only after a successful data read. A failed or empty
                        // date read leaves registDate empty and the entry is skipped.
                        if (!string.IsNullOrEmpty(readRegistDate))
                        {
                            registDate = readRegistDate;
                        }
                    }
                }

                // 登録番号および登録日が存在する場合
                if (!string.IsNullOrEmpty(registrationNo) && !string.IsNullOrEmpty(releaseMethod) && !string.IsNullOrEmpty(registDate))
                {
                    string registKeyFromRegistrationNo = string.Empty;
                    // As in the non-direct version, a registration key that cannot be derived is
                    // stored as empty rather than stopping the entry.
                    if (GetRegistKeyFromRegistrationNo(registrationNo, ref registKeyFromRegistrationNo))
                    {
                        registKeyInfoMain.RegistKey = registKeyFromRegistrationNo;
                    }
                    else
                    {
                        registKeyInfoMain.RegistKey = string.Empty;
                    }
                    registKeyInfoMain.RegistrationNo = registrationNo;

                    string modelCodeFromRegistrationNo = string.Empty;
                    // Both the model code and the main-info lookup must succeed before any record
                    // is added.
                    if (GetModelCodeFromRegistrationNo(registrationNo, ref modelCodeFromRegistrationNo))
                    {

                        string productNoFromModelCode = string.Empty;
                        int categoryFromModelCode = 0;
                        int softCategoryFromModelNo = 0;
                        int destinationsFromModelCode = 0;
                        if (GetMainInfoFromModelCode(modelCodeFromRegistrationNo
                             , ref productNoFromModelCode
                             , ref categoryFromModelCode
                             , ref softCategoryFromModelNo
                             , ref destinationsFromModelCode))
                        {

                            registKeyInfoMain.ProductNo = productNoFromModelCode;
                            registKeyInfoMain.Category = categoryFromModelCode;
                            registKeyInfoMain.SoftCategory = softCategoryFromModelNo;
                            registKeyInfoMain.Destinations = destinationsFromModelCode;

                            // 解除方法にENG認証/COLIENTパスワードによる解除の場合
                            if (releaseMethod == PRODUCT_VALUE)
                            {
                                //台数指定数タイプ試用期限切れは登録なしと判定する
                                if (registKeyInfoMain.Category == (int)CategoryFirstLevel.UntilTheExpirationNumberSpecifiedType)
                                {
                                    ret = false;
                                }
                                else
                                {
                                    // 登録キーが存在する場合はもっていることとする。
                                    ret = true;
                                }
                            }
                            // 解除方法に期限指定による解除の場合
                            else
                            {
                                // 文字列によってDateTimeのインスタンスを初期化
                                DateTime dt;
                                // This is the same culture-sensitive parse as above; a failure
                                // leaves ret false.
                                if (DateTime.TryParse(registDate, out dt))
                                {
                                    registKeyInfoMain.RegistrationDate = dt;

                                    // 恒久タイプは登録無しと判定する
                                    if (registKeyInfoMain.Category == (int)CategoryFirstLevel.PermanentType)
                                    {
                                        ret = false;
                                    }
                                    else
                                    {
                                        // 期限数指定タイプまたは試用タイプの登録キーが存在する場合、有効期限内とみなし、すでに登録と判定する。
                                        ret = true;
                                    }
                                }
                            }

                            // Only entries judged registered are marked with RegistrationExistence
                            // 1 and appended.
                            if (ret == true)
                            {
                                registKeyInfoMain.RegistrationExistence = 1;
                                lRegistKeyInfoMain.Add(registKeyInfoMain);
                            }
                        }
                    }
                }

            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// オプション情報を取得する
        /// </summary>
        /// <param name="lRegistKeyInfoOption">レジストリ完全登録キー情報数</param>
        private bool GetRegistKeyInfoOption(ref List<RegistKeyInfoOption> lRegistKeyInfoOption)
        {
            // Unlike the main-key reader, this method returns true after any run without an
            // exception, because a placeholder plugin entry is added whenever no plugin option was
            // registered.
            bool ret = false;
            bool readResult = false;
            bool setFlg = false;
            string readRegistData = string.Empty;
            string readRegistDate = string.Empty;
            string registrationNo = string.Empty;
            string registDate = string.Empty;
            string releaseMethod = string.Empty;
            string readOptionNum = string.Empty;
            // registOptionNum stays 0 when the count value is missing, empty or not a decimal
            // integer, in which case the loop below does not run.
            int registOptionNum = 0;
            // plugin_flg is set only when a real PluginOptionInfo2 option is appended, and it
            // decides whether the placeholder is added after the loop.
            bool plugin_flg = false;

            try
            {
                // オプション情報を取得
                // レジストリキー情報取得
                if (!_local)
                {
                    // The number of option entries is kept under PRODUCT_TYPE_PASS_DAY with the
                    // value name OPTION_NUM_NAME.
                    readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_NUM_NAME, _setupKey, ref readOptionNum, true);
                }
                else
                {
                    readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_NUM_NAME, _setupKey, ref readOptionNum, true);
                }
                if (readResult
                    && !string.IsNullOrEmpty(readOptionNum))
                {
                    int iConvertVal = 0;
                    if (Int32.TryParse(readOptionNum, out iConvertVal))
                    {
                        registOptionNum = iConvertVal;
                    }
                }

                #region 機種情報ANDオプション情報の取得
                // オプション情報分ループ
                for (int i = 1; i <= registOptionNum; i++)
                {
                    // Option entries are numbered from 1, so a count of "3" reads the names
                    // OPTION_TYPE_NAME plus "1", "2" and "3". The per-entry state is reset here so
                    // values from the previous entry cannot carry over.
                    setFlg = false;
                    RegistKeyInfoOption registKeyInfoOption = new RegistKeyInfoOption();
                    readRegistData = string.Empty;
                    readRegistDate = string.Empty;
                    registrationNo = string.Empty;
                    releaseMethod = string.Empty;
                    registDate = string.Empty;
                    // 機種情報を取得する
                    if (!_local)
                    {
                        // Each numbered option uses the same data/date pair layout as the main
                        // entries, with the index appended to the value name.
                        readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistData, true);
                    }
                    else
                    {
                        readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistData, true);
                    }
                    if (readResult)
                    {
                        if (!string.IsNullOrEmpty(readRegistData))
                        {
                            // The split follows the main-entry rule: the first 12 characters are
                            // the registration number and the rest is the release method.
                            if ((readRegistData.Length) > 12)
                            {
                                registrationNo = readRegistData.Substring(0, 12);
                                releaseMethod = readRegistData.Substring(12, (readRegistData.Length) - 12);
                            }
                        }

                        // アプリ登録情報を取得する
                        if (!_local)
                        {
                            readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistDate, true);
                        }
                        else
                        {
                            readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistDate, true);
                        }
                        // A missing date leaves registDate empty, which skips this index.
                        if (readResult == true && !string.IsNullOrEmpty(readRegistDate))
                        {
                            registDate = readRegistDate;
                        }

                        // 登録番号および登録日が存在する場合
                        if (!string.IsNullOrEmpty(registrationNo) && !string.IsNullOrEmpty(registDate) && !string.IsNullOrEmpty(releaseMethod))
                        {
                            string registKeyFromRegistrationNo = string.Empty;
                            if (GetRegistKeyFromRegistrationNo(registrationNo, ref registKeyFromRegistrationNo))
                            {
                                registKeyInfoOption.RegistKey = registKeyFromRegistrationNo;
                            }
                            else
                            {
                                registKeyInfoOption.RegistKey = string.Empty;
                            }
                            // The registration number is stored before filtering, but the record
                            // is appended only if every filter below passes.
                            registKeyInfoOption.RegistrationNo = registrationNo;

                            string modelCodeFromRegistrationNo = string.Empty;

                            if (GetModelCodeFromRegistrationNo(registrationNo, ref modelCodeFromRegistrationNo))
                            {
                                string productNoFromModelCode = string.Empty;
                                int categoryFromModelCode = 0;
                                int opFuncFromModelNo = 0;
                                int opNo = 0;
                                string strPluginName = null;
                                // Both model codes are parsed as hexadecimal. A string that is not
                                // valid hex throws, ending the loop through the catch with false,
                                // while entries already added stay in the caller's list.
                                int convertMData = Convert.ToInt32(modelCodeFromRegistrationNo, 16);
                                int convertSetModel = Convert.ToInt32(_instrallationInfo.ModelCode, 16);
                                // When the installed model code is 529, options whose model code
                                // parses to 785 or 12290 are skipped. The continue applies to the
                                // for loop and moves on to the next numbered entry.
                                if (convertSetModel == 529)
                                {
                                    switch (convertMData)
                                    {
                                        case 785:
                                        case 12290:
                                            continue;
                                    }
                                }

                                // A failed option lookup leaves this index out; the final true
                                // argument is passed through unchanged.
                                if (GetOptionInfoFromModelCode(modelCodeFromRegistrationNo, ref productNoFromModelCode, ref categoryFromModelCode, ref opFuncFromModelNo, ref opNo, ref strPluginName, true))
                                {
                                    registKeyInfoOption.ProductNo = productNoFromModelCode;
                                    registKeyInfoOption.Category = categoryFromModelCode;
                                    registKeyInfoOption.Function = opFuncFromModelNo;
                                    registKeyInfoOption.PluginName = strPluginName;

                                    // 解除方法にENG認証/COLIENTパスワードによる解除の場合
                                    if (releaseMethod == PRODUCT_VALUE)
                                    {
                                        //台数指定数タイプ試用期限切れは登録なしと判定する
                                        if (registKeyInfoOption.Category == (int)CategoryFirstLevel.UntilTheExpirationNumberSpecifiedType)
                                        {
                                            setFlg = false;
                                        }
                                        else
                                        {
                                            // 登録キーが存在する場合はもっていることとする。
                                            setFlg = true;
                                        }
                                    }
                                    // 解除方法に期限指定による解除の場合
                                    else
                                    {
                                        // 文字列によってDateTimeのインスタンスを初期化
                                        DateTime dt;
                                        // The date parse uses the current culture; an unparseable
                                        // date leaves setFlg false and the option out.
                                        if (DateTime.TryParse(registDate, out dt))
                                        {
                                            registKeyInfoOption.RegistrationDate = dt;

                                            // 恒久タイプは登録無しと判定する
                                            if (registKeyInfoOption.Category == (int)CategoryFirstLevel.PermanentType)
                                            {
                                                setFlg = false;
                                            }
                                            else
                                            {
                                                // 期限数指定タイプまたは試用タイプの登録キーが存在する場合、有効期限内とみなし、すでに登録と判定する。
                                                setFlg = true;
                                            }
                                        }
                                    }
                                    // A registered option is further filtered by the category of
                                    // the main key held in Instance.RegistKeyInfoMainRegisted.
                                    // When that category is FileMakerRuntimeType, no option is
                                    // added at all.
                                    if (setFlg)
                                    {
                                        //有償機能指定ファイルのチェック
                                        string registKey2 = null;
                                        string productNo2 = null;
                                        string Function2 = null;
                                        string registrationNo2 = null;
                                        RegistKeyInfoMain registKeyInfoMain = Instance.RegistKeyInfoMainRegisted;
                                        if(registKeyInfoMain.Category != (int)CategoryFirstLevel.FileMakerRuntimeType){
                                            // For main keys of NumberOfDaysSpecifiedType or
                                            // DatePeriodSpecifiedType, GetCheckRegistKeyInfo
                                            // decodes the option's registration key. The product
                                            // number it returns, read as hexadecimal, must then be
                                            // 0x0405, 0x4001 or 0x0406.
                                            if (registKeyInfoMain.Category == (int)CategoryFirstLevel.NumberOfDaysSpecifiedType || registKeyInfoMain.Category == (int)CategoryFirstLevel.DatePeriodSpecifiedType)
                                            {
                                                GetCheckRegistKeyInfo(registKeyInfoOption.RegistKey, ref registKey2, ref productNo2, ref Function2, ref registrationNo2);
                                                // int.Parse throws on a null or non-hex productNo2,
                                                // and the outer catch reports that as false.
                                                int productNoIntData = int.Parse(productNo2, NumberStyles.HexNumber);
                                                #region 許容するストレージ登録キー製品 有償機能指定ファイル
                                                // Any other product number reaches default, whose
                                                // continue skips to the next numbered option rather
                                                // than leaving the switch.
                                                switch (productNoIntData)
                                                { 
                                                    case 0x0405:
                                                    case 0x4001:
                                                    case 0x0406:
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                                #endregion
                                            }

                                            // Options are appended only when the installed model
                                            // code is not 565, 595 or 596. For those three, break
                                            // leaves the switch without adding the entry.
                                            int convertSetModel2 = Convert.ToInt32(_instrallationInfo.ModelCode, 16);
                                            #region 登録解除できないオプション
                                            switch (convertSetModel2)
                                            { 
                                                case 565:
                                                case 595:
                                                case 596:
                                                    break;
                                                default:
                                                    registKeyInfoOption.RegistrationExistence = 1;
                                                    lRegistKeyInfoOption.Add(registKeyInfoOption);
                                                    // A real PluginOptionInfo2 option suppresses the
                                                    // placeholder added after the loop.
                                                    if (registKeyInfoOption.Function == (int)ProductCodeOpFuncion.PluginOptionInfo2)
                                                    {
                                                        plugin_flg = true;
                                                    }
                                                    ret = true; // 登録オプションが存在するので、true
                                                    break;
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // プラグイン機能の登録情報が存在しない場合
                if (plugin_flg == false)
                {
                    // The placeholder sets only Category and Function, to PermanentType and
                    // PluginOptionInfo2, so a run without an exception always leaves at least one
                    // PluginOptionInfo2 entry in the list. Its other fields keep the defaults of a
                    // new RegistKeyInfoOption.
                    RegistKeyInfoOption registKeyInfoOption = new RegistKeyInfoOption();
                    registKeyInfoOption.Category = (int)CategoryFirstLevel.PermanentType;
                    registKeyInfoOption.Function = (int)ProductCodeOpFuncion.PluginOptionInfo2;
                    lRegistKeyInfoOption.Add(registKeyInfoOption);
                    ret = true;
                }
                // This is set only when the loop and the placeholder step finished without an
                // exception.
                _registryAccessReady = true;
            }
            catch
            {
                // An exception partway through leaves any already appended options in the caller's
                // list, but reports false.
                _registryAccessReady = false;
                ret = false;
            }
            return ret;
        }

        /// <summary>オプション情報を直接レジストリから取得する</summary>
        /// <param name="lRegistKeyInfoOption">レジストリ追加登録キー情報数</param>
        private bool GetRegistKeyInfoOptionDirect(ref List<RegistKeyInfoOption> lRegistKeyInfoOption)
        {
            // The local-only counterpart of GetRegistKeyInfoOption, with the same count, split and
            // registration rules. It has no model-code exclusions, main-key or product-number
            // filters, plugin placeholder or _registryAccessReady update. It returns true only
            // when at least one option was added and no exception followed.
            bool ret = false;
            bool setFlg = false;
            string readRegistData = string.Empty;
            string readRegistDate = string.Empty;
            string registrationNo = string.Empty;
            string registDate = string.Empty;
            string releaseMethod = string.Empty;
            string readOptionNum = string.Empty;
            // iRegistOptionNum stays 0 for a missing or non-numeric count, so nothing is read and
            // the result is false.
            int iRegistOptionNum = 0;

            try
            {
                // オプション情報を取得
                // レジストリキー情報取得
                if (ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_NUM_NAME, _setupKey, ref readOptionNum, true))
                {
                    if (!string.IsNullOrEmpty(readOptionNum))
                    {
                        int iConvertVal = 0;
                        if (Int32.TryParse(readOptionNum, out iConvertVal))
                        {
                            iRegistOptionNum = iConvertVal;
                        }
                    }
                }

                #region 機種情報ANDオプション情報の取得
                // オプション情報分ループ
                for (int i = 1; i <= iRegistOptionNum; i++)
                {
                    // Per-entry values are cleared so that a failed read at this index cannot
                    // reuse data from the previous one.
                    setFlg = false;
                    RegistKeyInfoOption registKeyInfoOption = new RegistKeyInfoOption();
                    readRegistData = string.Empty;
                    readRegistDate = string.Empty;
                    registrationNo = string.Empty;
                    releaseMethod = string.Empty;
                    registDate = string.Empty;
                    // 機種情報を取得する
                    if (ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistData, true))
                    {
                        if (!string.IsNullOrEmpty(readRegistData))
                        {
                            if ((readRegistData.Length) > 12)
                            {
                                registrationNo = readRegistData.Substring(0, 12);
                                releaseMethod = readRegistData.Substring(12, (readRegistData.Length) - 12);
                            }
                        }

                        // アプリ登録情報を取得する
                        if (ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistDate, true))
                        {
                            if (!string.IsNullOrEmpty(readRegistDate))
                            {
                                registDate = readRegistDate;
                            }
                        }

                        // 登録番号および登録日が存在する場合
                        if (!string.IsNullOrEmpty(registrationNo) && !string.IsNullOrEmpty(registDate) && !string.IsNullOrEmpty(releaseMethod))
                        {
                            string registKeyFromRegistrationNo = string.Empty;
                            // A registration key that cannot be derived is stored as empty; the
                            // entry can still be appended.
                            if (GetRegistKeyFromRegistrationNo(registrationNo, ref registKeyFromRegistrationNo))
                            {
                                registKeyInfoOption.RegistKey = registKeyFromRegistrationNo;
                            }
                            else
                            {
                                registKeyInfoOption.RegistKey = string.Empty;
                            }
                            registKeyInfoOption.RegistrationNo = registrationNo;

                            string modelCodeFromRegistrationNo = string.Empty;

                            if (GetModelCodeFromRegistrationNo(registrationNo, ref modelCodeFromRegistrationNo))
                            {

                                string productNoFromModelCode = string.Empty;
                                int categoryFromModelCode = 0;
                                int opFuncFromModelNo = 0;
                                int opNo = 0;
                                string strPluginName = null;
                                // Unlike GetRegistKeyInfoOption, the option is judged without
                                // first comparing its model code with the installed one.
                                if (GetOptionInfoFromModelCode(modelCodeFromRegistrationNo, ref productNoFromModelCode, ref categoryFromModelCode, ref opFuncFromModelNo, ref opNo, ref strPluginName, true))
                                {
                                    registKeyInfoOption.ProductNo = productNoFromModelCode;
                                    registKeyInfoOption.Category = categoryFromModelCode;
                                    registKeyInfoOption.Function = opFuncFromModelNo;
                                    registKeyInfoOption.PluginName = strPluginName;

                                    // 解除方法にENG認証/COLIENTパスワードによる解除の場合
                                    if (releaseMethod == PRODUCT_VALUE)
                                    {
                                        //台数指定数タイプ試用期限切れは登録なしと判定する
                                        if (registKeyInfoOption.Category == (int)CategoryFirstLevel.UntilTheExpirationNumberSpecifiedType)
                                        {
                                            setFlg = false;
                                        }
                                        else
                                        {
                                            // 登録キーが存在する場合はもっていることとする。
                                            setFlg = true;
                                        }
                                    }
                                    // 解除方法に期限指定による解除の場合
                                    else
                                    {
                                        // 文字列によってDateTimeのインスタンスを初期化
                                        DateTime dt;
                                        // The date parse uses the current culture; an unparseable
                                        // date leaves setFlg false and the option out.
                                        if (DateTime.TryParse(registDate, out dt))
                                        {
                                            registKeyInfoOption.RegistrationDate = dt;

                                            // 恒久タイプは登録無しと判定する
                                            if (registKeyInfoOption.Category == (int)CategoryFirstLevel.PermanentType)
                                            {
                                                setFlg = false;
                                            }
                                            else
                                            {
                                                // 期限数指定タイプまたは試用タイプの登録キーが存在する場合、有効期限内とみなし、すでに登録と判定する。
                                                setFlg = true;
                                            }
                                        }
                                    }
                                    // Every appended option is marked with RegistrationExistence
                                    // 1, and ret turns true with the first one.
                                    if (setFlg)
                                    {
                                        registKeyInfoOption.RegistrationExistence = 1;
                                        lRegistKeyInfoOption.Add(registKeyInfoOption);
                                        ret = true; // 登録オプションが存在するので、true
                                    }
                                }
                            }
                        }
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

        /// <summary>オプション情報のレジストリ削除する</summary>
        /// <param name="deleteRegistKey">削除対象のオプション登録キー</param>
        /// <param name="deleteRegistDate">削除対象のオプション登録日</param>
        private bool DeleteRegistKeyInfoOption(string deleteRegistKey, string deleteRegistDate)
        {
            // Walks the numbered option entries with the same decoding as GetRegistKeyInfoOption.
            // It removes both values, data and date, of the first entry whose registration key and
            // date text match the arguments.
            bool ret = false;
            bool readResult = false;
            string readRegistData = string.Empty;
            string readRegistDate = string.Empty;
            string registrationNo = string.Empty;
            string registDate = string.Empty;
            string releaseMethod = string.Empty;
            string readOptionNum = string.Empty;
            int iRegistOptionNum = 0;

            try
            {
                // オプション情報を取得
                // レジストリキー情報取得
                if (!_local)
                {
                    // The option count is read from the same location the readers use, so the
                    // delete covers the same index range they see.
                    readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_NUM_NAME, _setupKey, ref readOptionNum, true);
                }
                else
                {
                    readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_NUM_NAME, _setupKey, ref readOptionNum, true);
                }
                if (readResult
                    && !string.IsNullOrEmpty(readOptionNum))
                {
                    int iConvertVal = 0;
                    if (Int32.TryParse(readOptionNum, out iConvertVal))
                    {
                        iRegistOptionNum = iConvertVal;
                    }
                }

                #region 機種情報ANDオプション情報の取得
                // オプション情報分ループ
                for (int i = 1; i <= iRegistOptionNum; i++)
                {
                    // Unlike the readers, ret is not reset for each entry, so an entry with
                    // incomplete data keeps the judgement of the previous one.
                    RegistKeyInfoOption registKeyInfoOption = new RegistKeyInfoOption();
                    readRegistData = string.Empty;
                    readRegistDate = string.Empty;
                    registrationNo = string.Empty;
                    releaseMethod = string.Empty;
                    registDate = string.Empty;
                    // 機種情報を取得する
                    if (!_local)
                    {
                        readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistData, true);
                    }
                    else
                    {
                        readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistData, true);
                    }
                    if (readResult)
                    {
                        if (!string.IsNullOrEmpty(readRegistData))
                        {
                            if ((readRegistData.Length) > 12)
                            {
                                registrationNo = readRegistData.Substring(0, 12);
                                releaseMethod = readRegistData.Substring(12, (readRegistData.Length) - 12);
                            }
                        }

                        // アプリ登録情報を取得する
                        if (!_local)
                        {
                            readResult = LicenceRemoteObjectWrapper.ReadKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistDate, true);
                        }
                        else
                        {
                            readResult = ReadRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + i.ToString(), _setupKey, ref readRegistDate, true);
                        }
                        // A missing date leaves registDate empty, which skips this index without
                        // changing ret.
                        if (readResult == true && !string.IsNullOrEmpty(readRegistDate))
                        {
                            registDate = readRegistDate;
                        }

                        // 登録番号および登録日が存在する場合
                        if (!string.IsNullOrEmpty(registrationNo) && !string.IsNullOrEmpty(registDate) && !string.IsNullOrEmpty(releaseMethod))
                        {
                            string registKeyFromRegistrationNo = string.Empty;
                            // The registration key derived here is the value compared with
                            // deleteRegistKey below; it is empty when it cannot be derived.
                            if (GetRegistKeyFromRegistrationNo(registrationNo, ref registKeyFromRegistrationNo))
                            {
                                registKeyInfoOption.RegistKey = registKeyFromRegistrationNo;
                            }
                            else
                            {
                                registKeyInfoOption.RegistKey = string.Empty;
                            }
                            registKeyInfoOption.RegistrationNo = registrationNo;

                            string modelCodeFromRegistrationNo = string.Empty;

                            // If no model code can be derived, the entry is still judged below,
                            // with Category at the default of a new RegistKeyInfoOption.
                            if (GetModelCodeFromRegistrationNo(registrationNo, ref modelCodeFromRegistrationNo))
                            {

                                string productNoFromModelCode = string.Empty;
                                int categoryFromModelCode = 0;
                                int opFuncFromModelNo = 0;
                                int opNo = 0;
                                string strPluginName = null;
                                if (GetOptionInfoFromModelCode(modelCodeFromRegistrationNo, ref productNoFromModelCode, ref categoryFromModelCode, ref opFuncFromModelNo, ref opNo, ref strPluginName, true))
                                {
                                    registKeyInfoOption.ProductNo = productNoFromModelCode;
                                    registKeyInfoOption.Category = categoryFromModelCode;
                                    registKeyInfoOption.Function = opFuncFromModelNo;
                                    registKeyInfoOption.PluginName = strPluginName;
                                }
                                else
                                {
                                    // A failed option lookup sets ret false, but the
                                    // release-method judgement below can assign ret again.
                                    ret = false;
                                }
                            }

                            // 解除方法にENG認証/COLIENTパスワードによる解除の場合
                            if (releaseMethod == PRODUCT_VALUE)
                            {
                                //台数指定数タイプ試用期限切れは登録なしと判定する
                                if (registKeyInfoOption.Category == (int)CategoryFirstLevel.UntilTheExpirationNumberSpecifiedType)
                                {
                                    ret = false;
                                }
                                else
                                {
                                    // 登録キーが存在する場合はもっていることとする。
                                    ret = true;
                                }
                            }
                            // 解除方法に期限指定による解除の場合
                            else
                            {
                                // 文字列によってDateTimeのインスタンスを初期化
                                DateTime dt;
                                // Only this branch sets RegistrationDate. For the PRODUCT_VALUE
                                // release method, the date comparison below therefore uses the
                                // value RegistrationDate holds on a new RegistKeyInfoOption.
                                if (DateTime.TryParse(registDate, out dt))
                                {
                                    registKeyInfoOption.RegistrationDate = dt;

                                    // 恒久タイプは登録無しと判定する
                                    if (registKeyInfoOption.Category == (int)CategoryFirstLevel.PermanentType)
                                    {
                                        ret = false;
                                    }
                                    else
                                    {
                                        // 期限数指定タイプまたは試用タイプの登録キーが存在する場合、有効期限内とみなし、すでに登録と判定する。
                                        ret = true;
                                    }
                                }
                            }

                            // deleteRegistDate must equal RegistrationDate.ToString() exactly, so
                            // the caller has to format the date the same way and under the same
                            // culture as this call. The key comparison is an exact string match.
                            if (ret && deleteRegistKey == registKeyInfoOption.RegistKey && deleteRegistDate == registKeyInfoOption.RegistrationDate.ToString())
                            {
                                if (!_local)
                                {
                                    // Both the data and the date value for index i are deleted.
                                    // The count under OPTION_NUM_NAME is left unchanged, so later
                                    // loops still visit this index.
                                    LicenceRemoteObjectWrapper.DeleteKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + i.ToString(),true);
                                    LicenceRemoteObjectWrapper.DeleteKey(msg,  _SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + i.ToString(), true);
                                }
                                else
                                {
                                    DeleteRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_NO, OPTION_TYPE_NAME + i.ToString(), true);
                                    DeleteRegistryKey(_SoftwarePass + PRODUCT_TYPE_PASS_DAY, OPTION_TYPE_NAME + i.ToString(), true);
                                }
                                // Only the first matching entry is removed; later indexes are not
                                // examined.
                                break;
                            }
                        }
                    }
                }
                #endregion

                // ret holds the judgement of the last entry examined, so true alone does not show
                // that a key was removed. After a deletion it is true, because a match required
                // ret to be true.
                _registryAccessReady = true;
            }
            catch
            {
                // An exception during reading or deleting marks access as not ready. A delete
                // already made on the remote or local registry stays in place.
                _registryAccessReady = false;
                ret = false;
            }
            return ret;
        }
        #endregion
    }
}
