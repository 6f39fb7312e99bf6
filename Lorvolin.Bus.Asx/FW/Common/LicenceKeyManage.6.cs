/*
 * Converts a hexadecimal model code into product details, and reports which backup or recovery
 * actions the registry state allows. The details are a product number, a category, a software
 * category or function value, and a destinations value. Both lookups parse the code as hex and try
 * fixed tables first. For some codes they choose the result from
 * _instrallationInfo.DestinationsCode, read at call time. The option lookup also searches the
 * plugin list in _dicPluginInfo through CheckPluginProductCode before its second table. Results
 * come back through ref parameters, with a bool for success and false for any exception;
 * CheckLicense only inspects two registry keys and one registry value.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Management;
using System.Security.Cryptography;
using System.ServiceProcess;
using Microsoft.Win32;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ライセンスキー管理
    /// </summary>
    public partial class LicenceKeyManage
    {
        /// <summary>
        /// 機種コード（下２桁）からプロダクト情報取得
        /// </summary>
        /// <param name="strModelCode"></param>
        /// <param name="strProductNo"></param>
        /// <param name="intCategory"></param>
        /// <param name="intSoftCategory"></param>
        /// <param name="intDestinations"></param>
        /// <returns></returns>
        private bool GetMainInfoFromModelCode2(
            string strModelCode,
            ref string strProductNo,
            ref int intCategory,
            ref int intSoftCategory,
            ref int intDestinations
        )
        {
            // Every successful branch returns true directly, so reaching the final return means
            // the code matched nothing or an exception was thrown. In that case no ref parameter
            // has been written, and each keeps the value the caller passed in.
            bool ret = false;
            try
            {
                ret = false;

                // The text is read as base 16, so "231" becomes 0x231 (561) and hits the first
                // case. Text that is not valid hex throws, and the catch below turns that into
                // false.
                int modelCode = Convert.ToInt32(strModelCode, 16);

                switch (modelCode)
                {
                    // Fixed entries map a code to one product whatever the installation. In this
                    // switch intDestinations is always 6. intCategory is 1 for the 0x2xx codes, 4
                    // for 0x408, 5 for 0x1552 and 6 for 0x9002 and 0x9003. intSoftCategory is 3 or
                    // 4 depending on the entry.
                    case 0x231:
                        {
                            strProductNo = "WV-ASM300";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            // Returning inside the case ends the method, so the if-chain and
                            // destination checks below never run for a code matched here. Each
                            // code is answered by exactly one branch.
                            return true;
                        }
                    case 0x241:
                        {
                            strProductNo = "WV-ASM300UG";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x242:
                        {
                            strProductNo = "WV-ASM300UGW";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x251:
                        {
                            strProductNo = "WV-ASM300UX";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x252:
                        {
                            strProductNo = "WV-ASM300WUX";
                            intCategory = 1;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x235:
                        {
                            strProductNo = "WV-ASM30";
                            intCategory = 1;
                            intSoftCategory = 4;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x253:
                        {
                            strProductNo = "WV-ASM30UX";
                            intCategory = 1;
                            intSoftCategory = 4;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x254:
                        {
                            strProductNo = "WV-ASM30WUX";
                            intCategory = 1;
                            intSoftCategory = 4;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x408:
                        {
                            strProductNo = "WV-ASM300LITE";
                            intCategory = 4;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x1552:
                        {
                            strProductNo = "WJ-NXC05W";
                            intCategory = 5;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x9002:
                        {
                            // The product number is the enum member's name from ToString(), not a
                            // literal, so renaming that enum member changes the string stored in
                            // strProductNo.
                            strProductNo = RetailModelCodeGlobal.WV_ASM300REFERENCE.ToString();
                            intCategory = 6;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        }
                    case 0x9003:
                        {
                            strProductNo = RetailModelCodeGlobal.WV_ASM30REFERENCE.ToString();
                            intCategory = 6;
                            intSoftCategory = 4;
                            intDestinations = 6;
                            return true;
                        }
                }
                // Codes absent from the switch reach these separate checks. None of them repeats a
                // switch label, so the switch-then-if order does not change which branch answers.
                // These entries set intDestinations to 1, except 0x232, which gets intDestinations
                // 3 and intSoftCategory 5.
                if (modelCode == 0x233)
                {

                    strProductNo = "WV-ASM300R";
                    intCategory = 1;
                    intSoftCategory = 3;
                    intDestinations = 1;
                    return true;
                }
                if (modelCode == 0x234)
                {

                    strProductNo = "WV-ASM300W";
                    intCategory = 1;
                    intSoftCategory = 3;
                    intDestinations = 1;
                    return true;
                }
                if (modelCode == 0x236)
                {

                    strProductNo = "WV-ASM30W";
                    intCategory = 1;
                    intSoftCategory = 4;
                    intDestinations = 1;
                    return true;
                }
                if (modelCode == 0x232)
                {

                    strProductNo = "WV-ASM300/CH";
                    intCategory = 1;
                    intSoftCategory = 5;
                    intDestinations = 3;
                    return true;
                }
                // 0x1002 has no fixed destination: the branch is chosen by the installation's
                // DestinationsCode, and intDestinations copies that code for 0, 6, 1, 2 and 3.
                // Example: DestinationsCode 2 gives intCategory 2, intSoftCategory 3,
                // intDestinations 2. Any other DestinationsCode leaves the inner switch without
                // returning and falls past the 0x2002 check, which cannot match, so the method
                // returns false.
                if (modelCode == 0x1002)
                {
                    switch (_instrallationInfo.DestinationsCode)
                    {
                        case 0:
                            strProductNo = "DG-ASM300";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 0;
                            return true;
                        case 6:
                            strProductNo = "WV-ASM300";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 6;
                            return true;
                        case 1:
                            strProductNo = "WV-ASM300";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 1;
                            return true;
                        case 2:
                            strProductNo = "WV-ASM300E";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 2;
                            return true;
                        case 3:
                            strProductNo = "WV-ASM300/CH";
                            intCategory = 2;
                            intSoftCategory = 3;
                            intDestinations = 3;
                            return true;
                    }
                }
                // 0x2002 handles only DestinationsCode 0 and 6, and both branches set intCategory
                // 2, intSoftCategory 4 and intDestinations 0. Any other destination code falls
                // through to the false return.
                if (modelCode == 0x2002)
                {
                    switch (_instrallationInfo.DestinationsCode)
                    {
                        case 0:
                            strProductNo = "DG-ASM30";
                            intCategory = 2;
                            intSoftCategory = 4;
                            intDestinations = 0;
                            return true;
                        case 6:
                            strProductNo = "WV-ASM30";
                            intCategory = 2;
                            intSoftCategory = 4;
                            intDestinations = 0;
                            return true;
                    }
                }
            }
            catch
            {
                // Any exception ends here and yields false instead of reaching the caller, whether
                // from parsing a non-hex code or from reading _instrallationInfo.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 機種コード（下２桁）からプロダクトオプション情報取得
        /// </summary>
        /// <param name="strModelCode"></param>
        /// <param name="strProductNo"></param>
        /// <param name="intCategory"></param>
        /// <param name="intFunction"></param>
        /// <param name="intDestinations"></param>
        /// <returns></returns>
        private bool GetOptionInfoFromModelCode(
            string strModelCode,
            ref string strProductNo,
            ref int intCategory,
            ref int intFunction,
            ref int intDestinations,
            ref string strPluginName,
            bool subProductCodeCheck = true
        )
        {
            // As in the main lookup, matches return true directly. ret only carries the false
            // result for unmatched codes and caught exceptions, and in those cases the caller's
            // values in the other ref parameters are left untouched.
            bool ret = false;
            // Cleared before the try, so on every false return, including the catch path,
            // strPluginName is null. Only the plugin branch gives it a value.
            strPluginName = null;
            try
            {
                // Parsed as hex like the main lookup: "336" becomes 0x336 (822) and matches the
                // first table. A parse failure jumps to the catch and returns false.
                int modelCode = Convert.ToInt32(strModelCode, 16);
                switch (modelCode)
                {
                    // First table: fixed option codes checked before any plugin, so a plugin whose
                    // product code equals one of these labels is never reported for that code.
                    // Every entry sets intCategory 1, and several codes share an intFunction
                    // value, e.g. 0x311, 0x316 and 0x317 all give 2. intDestinations is 0 for
                    // 0x311, 0x321, 0x331 and 0x412 and 6 for every other entry here.
                    case 0x311:
                        {
                            strProductNo = "DG-ASE202";
                            intCategory = 1;
                            intFunction = 2;
                            intDestinations = 0;

                            // Each fixed case returns at once, so the plugin search in the default
                            // section never runs for these codes.
                            return true;
                        }
                    case 0x321:
                        {
                            strProductNo = "DG-ASE203";
                            intCategory = 1;
                            intFunction = 3;
                            intDestinations = 0;

                            return true;
                        }
                    case 0x331:
                        {
                            strProductNo = "DG-ASE204";
                            intCategory = 1;
                            intFunction = 4;
                            intDestinations = 0;

                            return true;
                        }
                    case 0x412:
                        {
                            strProductNo = "Z-ASE250";
                            intCategory = 1;
                            intFunction = 5;
                            intDestinations = 0;

                            return true;
                        }
                    case 0x316:
                        {
                            strProductNo = "WV-ASE202";
                            intCategory = 1;
                            intFunction = 2;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x317:
                        {
                            strProductNo = "WV-ASE202WUX";
                            intCategory = 1;
                            intFunction = 2;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x326:
                        {
                            strProductNo = "WV-ASE203";
                            intCategory = 1;
                            intFunction = 3;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x318:
                        {
                            strProductNo = "WV-ASE203WUX";
                            intCategory = 1;
                            intFunction = 3;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x336:
                        {
                            strProductNo = "WV-ASE204";
                            intCategory = 1;
                            intFunction = 4;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x421:
                        {
                            strProductNo = "WV-ASE231";
                            intCategory = 1;
                            intFunction = 8;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x341:
                        {
                            strProductNo = "WV-ASE205";
                            intCategory = 1;
                            intFunction = 9;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x345:
                        {
                            strProductNo = "WV-ASE205WUX";
                            intCategory = 1;
                            intFunction = 9;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x343:
                        {
                            strProductNo = "WV-ASE205W";
                            intCategory = 1;
                            intFunction = 9;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x344:
                        {
                            strProductNo = "WV-ASE205JW";
                            intCategory = 1;
                            intFunction = 9;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x327:
                        {
                            strProductNo = "WV-ASE203JW";
                            intCategory = 1;
                            intFunction = 3;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x422:
                        {
                            strProductNo = "WV-ASE231W";
                            intCategory = 1;
                            intFunction = 8;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x405:
                        {
                            // Product number taken from the enum member's name via ToString(), so
                            // it follows any rename of that member.
                            strProductNo = RetailModelCodeGlobal.WV_HEATMAP.ToString();
                            intCategory = 1;
                            intFunction = 10;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x423:
                        {
                            strProductNo = "WV-ASE232W";
                            intCategory = 1;
                            intFunction = 11;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x413:
                        {
                            strProductNo = "Z-ASE251W";
                            intCategory = 1;
                            intFunction = 12;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x351:
                        {
                            strProductNo = "WV-ASE306";
                            intCategory = 1;
                            intFunction = 13;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x352:
                        {
                            strProductNo = "WV-ASE306W";
                            intCategory = 1;
                            intFunction = 13;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x353:
                        {
                            strProductNo = "WV-ASE307W";
                            intCategory = 1;
                            intFunction = 14;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x354:
                        {
                            strProductNo = "WV-ASE307WUX";
                            intCategory = 1;
                            intFunction = 14;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x409:
                        {
                            // Also an enum name rather than a literal string.
                            strProductNo = RetailModelCodeGlobal.WV_GXD300.ToString();
                            intCategory = 1;
                            intFunction = 15;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x355:
                        {
                            strProductNo = "WV-ASE333W";
                            intCategory = 1;
                            intFunction = 16;
                            intDestinations = 6;

                            return true;
                        }
                    case 0x357:
                        {
                            strProductNo = "WV-ASE333WUX";
                            intCategory = 1;
                            intFunction = 16;
                            intDestinations = 6;

                            return true;
                        }
                    default:
                        {
                            // Codes outside the first table are matched against the plugin list
                            // first. isPluginOption records a hit. tmpPluginName and
                            // tmpProductName are overwritten for every plugin visited, so after a
                            // break they hold the matching plugin's values; without a hit they are
                            // not used.
                            bool isPluginOption = false;
                            string tmpPluginName = null;
                            string tmpProductName = null;

                            // With no plugin list the search is skipped and the code goes straight
                            // to the second table.
                            if (this._dicPluginInfo != null)
                            {
                                // Plugins are tried in enumeration order, and the first one
                                // matching on its main product code, or on a sub product code when
                                // allowed, wins. A later plugin with the same code is never
                                // reached.
                                foreach (LicencePluginInfo pluginInfo in this._dicPluginInfo)
                                {
                                    tmpPluginName = pluginInfo.Name;
                                    tmpProductName = pluginInfo.ProductName;
                                    // 標準で対象ライセンスのチェック
                                    if ((!string.IsNullOrEmpty(pluginInfo.ProductCode)) && CheckPluginProductCode(pluginInfo.ProductCode, modelCode))
                                    {
                                        // A match on the main ProductCode stops the search
                                        // immediately, before this plugin's sub product codes are
                                        // examined.
                                        isPluginOption = true;
                                        break;
                                    }

                                    // サブライセンスのチェック（プラグイン起動、プラグイン検索は除く)
                                    if (subProductCodeCheck && pluginInfo.SubProductCodes != null)
                                    {
                                        // Sub codes are tried only when subProductCodeCheck is
                                        // true. Example: a plugin listing sub codes "0x500" and
                                        // "0x501" matches modelCode 0x501 on its second entry.
                                        // With subProductCodeCheck false, the same modelCode would
                                        // not match that plugin through its sub codes.
                                        foreach (string subProductCode in pluginInfo.SubProductCodes)
                                        {
                                            if (CheckPluginProductCode(subProductCode, modelCode))
                                            {
                                                isPluginOption = true;
                                                break;
                                            }
                                        }

                                        // The inner break leaves only the sub-code loop. This
                                        // second break stops the outer plugin loop, so the next
                                        // iteration cannot overwrite the matching plugin's names.
                                        if (isPluginOption)
                                            break;
                                    }
                                }
                            }

                            // プラグインの場合
                            if (isPluginOption)
                            {
                                // A plugin match always reports intCategory 1, intFunction 17 and
                                // intDestinations 6, and this is the only branch that sets
                                // strPluginName. The product number comes from the plugin's
                                // ProductName rather than a table.
                                strPluginName = tmpPluginName;
                                strProductNo = tmpProductName;
                                intCategory = 1;
                                intFunction = 17;
                                intDestinations = 6;

                                return true;
                            }
                            // Second table, reached only when no plugin claimed the code, so a
                            // plugin using one of these codes takes priority over them.
                            // intDestinations depends on the code: 1 for 0x312, 0x322, 0x332,
                            // 0x315, 0x325 and 0x335. It is 2 for 0x313, 0x323 and 0x333, and 3
                            // for 0x314, 0x324, 0x334, 0x342 and 0x406.
                            switch (modelCode)
                            {
                                case 0x312:
                                    {
                                        strProductNo = "WV-ASE202";
                                        intCategory = 1;
                                        intFunction = 2;
                                        intDestinations = 1;

                                        return true;
                                    }
                                case 0x322:
                                    {
                                        strProductNo = "WV-ASE203";
                                        intCategory = 1;
                                        intFunction = 3;
                                        intDestinations = 1;

                                        return true;
                                    }
                                case 0x332:
                                    {
                                        strProductNo = "WV-ASE204";
                                        intCategory = 1;
                                        intFunction = 4;
                                        intDestinations = 1;

                                        return true;
                                    }
                                case 0x315:
                                    {
                                        strProductNo = "WV-ASE202W";
                                        intCategory = 1;
                                        intFunction = 2;
                                        intDestinations = 1;

                                        return true;
                                    }
                                case 0x325:
                                    {
                                        strProductNo = "WV-ASE203W";
                                        intCategory = 1;
                                        intFunction = 3;
                                        intDestinations = 1;

                                        return true;
                                    }
                                case 0x335:
                                    {
                                        strProductNo = "WV-ASE204W";
                                        intCategory = 1;
                                        intFunction = 4;
                                        intDestinations = 1;

                                        return true;
                                    }
                                case 0x313:
                                    {
                                        strProductNo = "WV-ASE202E";
                                        intCategory = 1;
                                        intFunction = 2;
                                        intDestinations = 2;

                                        return true;
                                    }
                                case 0x323:
                                    {
                                        strProductNo = "WV-ASE203E";
                                        intCategory = 1;
                                        intFunction = 3;
                                        intDestinations = 2;

                                        return true;
                                    }
                                case 0x333:
                                    {
                                        strProductNo = "WV-ASE204E";
                                        intCategory = 1;
                                        intFunction = 4;
                                        intDestinations = 2;

                                        return true;
                                    }
                                case 0x314:
                                    {
                                        strProductNo = "WV-ASE202/CH";
                                        intCategory = 1;
                                        intFunction = 2;
                                        intDestinations = 3;

                                        return true;
                                    }
                                case 0x324:
                                    {
                                        strProductNo = "WV-ASE203/CH";
                                        intCategory = 1;
                                        intFunction = 3;
                                        intDestinations = 3;

                                        return true;
                                    }
                                case 0x334:
                                    {
                                        strProductNo = "WV-ASE204/CH";
                                        intCategory = 1;
                                        intFunction = 4;
                                        intDestinations = 3;

                                        return true;
                                    }
                                case 0x342:
                                    {
                                        strProductNo = "WV-ASE205/CH";
                                        intCategory = 1;
                                        intFunction = 9;
                                        intDestinations = 3;

                                        return true;
                                    }
                                case 0x406:
                                    {
                                        // Enum name again, but from a different enum type than the
                                        // first table's entries for the same intFunction value.
                                        strProductNo = RetailModelCodeChina.WV_HEATMAPCH.ToString();
                                        intCategory = 1;
                                        intFunction = 10;
                                        intDestinations = 3;

                                        return true;
                                    }
                                // 0x3002 and 0x3004 choose the product by DestinationsCode 0, 6,
                                // 1, 2 or 3, with intCategory 2 and intDestinations equal to that
                                // code. Example: 0x3004 with DestinationsCode 3 gives intFunction
                                // 4 and intDestinations 3.
                                case 0x3002:
                                    {
                                        switch (_instrallationInfo.DestinationsCode)
                                        {
                                            case 0:
                                                strProductNo = "DG-ASE202";
                                                intCategory = 2;
                                                intFunction = 2;
                                                intDestinations = 0;
                                                return true;
                                            case 6:
                                                strProductNo = "WV-ASE202";
                                                intCategory = 2;
                                                intFunction = 2;
                                                intDestinations = 6;
                                                return true;
                                            case 1:
                                                strProductNo = "WV-ASE202";
                                                intCategory = 2;
                                                intFunction = 2;
                                                intDestinations = 1;
                                                return true;
                                            case 2:
                                                strProductNo = "WV-ASE202E";
                                                intCategory = 2;
                                                intFunction = 2;
                                                intDestinations = 2;
                                                return true;
                                            case 3:
                                                strProductNo = "WV-ASE202/CH";
                                                intCategory = 2;
                                                intFunction = 2;
                                                intDestinations = 3;
                                                return true;
                                        }
                                        // Reached only for an unhandled DestinationsCode. This
                                        // break leaves the switch on modelCode, then the break
                                        // ending the default section leaves the outer switch, and
                                        // the method returns false.
                                        break;
                                    }
                                case 0x3004:
                                    {
                                        switch (_instrallationInfo.DestinationsCode)
                                        {
                                            case 0:
                                                strProductNo = "DG-ASE204";
                                                intCategory = 2;
                                                intFunction = 4;
                                                intDestinations = 0;
                                                return true;
                                            case 6:
                                                strProductNo = "WV-ASE204";
                                                intCategory = 2;
                                                intFunction = 4;
                                                intDestinations = 6;
                                                return true;
                                            case 1:
                                                strProductNo = "WV-ASE204";
                                                intCategory = 2;
                                                intFunction = 4;
                                                intDestinations = 1;
                                                return true;
                                            case 2:
                                                strProductNo = "WV-ASE204E";
                                                intCategory = 2;
                                                intFunction = 4;
                                                intDestinations = 2;
                                                return true;
                                            case 3:
                                                strProductNo = "WV-ASE204/CH";
                                                intCategory = 2;
                                                intFunction = 4;
                                                intDestinations = 3;
                                                return true;
                                        }
                                        break;
                                    }
                                // 0x4050 is accepted only for DestinationsCode 0; every other
                                // installation returns false.
                                case 0x4050:
                                    {
                                        if (_instrallationInfo.DestinationsCode == 0)
                                        {
                                            strProductNo = "Z-ASE250";
                                            intCategory = 2;
                                            intFunction = 5;
                                            intDestinations = 0;

                                            return true;
                                        }
                                        break;
                                    }
                                // 0x9001 accepts DestinationsCode 0, 1, 2, 3 or 6 and copies it
                                // into intDestinations. Unlike the other destination-driven
                                // entries, it sets intCategory 1. Any other value returns false.
                                case 0x9001:
                                    {
                                        switch (_instrallationInfo.DestinationsCode)
                                        {
                                            case 0:
                                            case 1:
                                            case 2:
                                            case 3:
                                            case 6:
                                                strProductNo = "ZENTELIX";
                                                intCategory = 1;
                                                intFunction = 6;
                                                intDestinations = _instrallationInfo.DestinationsCode;
                                                return true;
                                        }
                                        break;
                                    }
                                // Same five accepted destination codes as 0x9001, but with
                                // intCategory 2 and intFunction 8.
                                case 0x9009:
                                    {
                                        switch (_instrallationInfo.DestinationsCode)
                                        {
                                            case 0:
                                            case 1:
                                            case 2:
                                            case 3:
                                            case 6:
                                                strProductNo = "WV-ASE231";
                                                intCategory = 2;
                                                intFunction = 8;
                                                intDestinations = _instrallationInfo.DestinationsCode;
                                                return true;
                                        }
                                        break;
                                    }
                                // 0x3005 is accepted only for DestinationsCode 6 or 3, each with
                                // its own product number. Codes 0, 1, 2 and any other value return
                                // false.
                                case 0x3005:
                                    {
                                        if (_instrallationInfo.DestinationsCode == 6)
                                        {
                                            strProductNo = "WV-ASE205";
                                            intCategory = 2;
                                            intFunction = 9;
                                            intDestinations = 6;

                                            return true;
                                        }
                                        if (_instrallationInfo.DestinationsCode == 3)
                                        {
                                            strProductNo = "WV-ASE205/CH";
                                            intCategory = 2;
                                            intFunction = 9;
                                            intDestinations = 3;

                                            return true;
                                        }
                                        break;
                                    }
                                // 0x4001 is the only destination-driven entry with no destination
                                // check. It returns true for any DestinationsCode, even values no
                                // other entry accepts, and copies that value into intDestinations.
                                case 0x4001:
                                    {
                                        strProductNo = DemoModelCodeCommon.HEATMAP.ToString();
                                        intCategory = 2;
                                        intFunction = 10;
                                        intDestinations = _instrallationInfo.DestinationsCode;

                                        return true;
                                    }
                                // Accepts the same five destination codes as 0x9001 and 0x9009 and
                                // copies the code into intDestinations.
                                case 0x4002:
                                    {
                                        switch (_instrallationInfo.DestinationsCode)
                                        {
                                            case 0:
                                            case 1:
                                            case 2:
                                            case 3:
                                            case 6:
                                                strProductNo = "WV-ASE232W";
                                                intCategory = 2;
                                                intFunction = 11;
                                                intDestinations = _instrallationInfo.DestinationsCode;
                                                return true;
                                        }
                                        break;
                                    }
                                // 0x4051 is accepted only for DestinationsCode 6 or 2, and the
                                // matching code is copied into intDestinations.
                                case 0x4051:
                                    {
                                        if (_instrallationInfo.DestinationsCode == 6 || _instrallationInfo.DestinationsCode == 2)
                                        {
                                            strProductNo = "Z-ASE251W";
                                            intCategory = 2;
                                            intFunction = 12;
                                            intDestinations = _instrallationInfo.DestinationsCode;

                                            return true;
                                        }
                                        break;
                                    }
                                // 0x461 is accepted only for DestinationsCode 6. Because it sits
                                // in the second table, a plugin with this code would be reported
                                // instead.
                                case 0x461:
                                    {
                                        if (_instrallationInfo.DestinationsCode == 6)
                                        {
                                            strProductNo = "WV-ASE333W";
                                            intCategory = 2;
                                            intFunction = 16;
                                            intDestinations = _instrallationInfo.DestinationsCode;

                                            return true;
                                        }
                                        break;
                                    }
                            }
                        }
                        // Ends the default section after a miss in both the plugin search and the
                        // second table, which leads to the false return.
                        break;
                }
            }
            catch
            {
                // Parse errors and exceptions from the plugin list or _instrallationInfo end here.
                // Failures inside CheckPluginProductCode are caught there and do not reach this
                // handler.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// プラグインオプションの機種が動作対象に含まれているかチェック
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="inputKeyModelCode"></param>
        /// <returns></returns>
        private bool CheckPluginProductCode(string productCode, int inputKeyModelCode)
        {
            // Declared outside the try so the catch can log the text that failed to parse.
            string productNumber = string.Empty;
            try
            {
                // A null or empty code is just a non-match and returns false without logging.
                if (!string.IsNullOrEmpty(productCode))
                {
                    // "0x"を除いたコードを取得する
                    productNumber = productCode?.Replace("0x", "");
                    // Replace removes every "0x" occurrence, not only a leading one, before the
                    // hex parse. Example: "0x0501" becomes "0501", which parses to 0x501 (1281)
                    // and matches modelCode 0x501. The comparison is numeric, so leading zeros and
                    // the letter case of hex digits do not affect the result.
                    if (System.Convert.ToInt32(productNumber, 16) == inputKeyModelCode)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // An unparseable code is logged at ERROR with the stripped text and treated as a
                // non-match. The plugin search in GetOptionInfoFromModelCode therefore continues
                // with the next sub code or plugin instead of failing.
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "plugin err strNum=" + productNumber);
            }

            // Reached for empty codes, unequal values and parse failures alike, so callers cannot
            // tell these cases apart from the return value.
            return false;

        }

        /// <summary>
        /// ライセンス状態確認
        /// </summary>
        /// <returns></returns>
        public LicenseStatus CheckLicense()
        {
            APLog.Print("CheckLicense", APLog.LogLevel.UNKNOWN, "Start");

            // Both keys are opened through RegHideOpen with a path built from _SoftwarePass plus a
            // constant, with every "SOFTWARE\" and "Wow6432Node\" segment removed first. A result
            // of IntPtr.Zero is treated below as that key being missing.
            IntPtr systemRegistry = RegHideOpen((_SoftwarePass + PRODUCT_TYPE_PASS_NO).Replace(@"SOFTWARE\", "").Replace(@"Wow6432Node\", ""));
            IntPtr useRegistry = RegHideOpen((_SoftwarePass + PRODUCT_TYPE_PASS_DAY).Replace(@"SOFTWARE\", "").Replace(@"Wow6432Node\", ""));

            // This value is read through ReadNormalRegistry with the full path, not the stripped
            // one; a null result counts as missing.
            byte[] mPrdInfoKeyValue = ReadNormalRegistry(_SoftwarePass + MPRD_INFO_USE_PASS, MPRD_INFO_USE_NAME);

            LicenseStatus licenseStatus = LicenseStatus.None;
            
            // All three present gives BackupAllowed; the value present but either key missing
            // gives RecoveryAllowed; a missing value gives None whatever the keys' state. Example:
            // systemRegistry opened, useRegistry IntPtr.Zero and a value read gives
            // RecoveryAllowed.
            if (systemRegistry != IntPtr.Zero && useRegistry != IntPtr.Zero && mPrdInfoKeyValue != null)
            {
                APLog.Print("CheckLicense", APLog.LogLevel.UNKNOWN, "バックアップ可");
                licenseStatus = LicenseStatus.BackupAllowed;
            }
            else if ((systemRegistry == IntPtr.Zero || useRegistry == IntPtr.Zero) && mPrdInfoKeyValue != null)
            {
                APLog.Print("CheckLicense", APLog.LogLevel.UNKNOWN, "復元可");
                licenseStatus = LicenseStatus.RecoveryAllowed;
            }
            else
            {
                // Reached whenever the value is missing, including when both keys opened
                // successfully.
                APLog.Print("CheckLicense", APLog.LogLevel.UNKNOWN, "バックアップも復元も不可");
                licenseStatus = LicenseStatus.None;
            }

            APLog.Print("CheckLicense", APLog.LogLevel.UNKNOWN, "End");

            return licenseStatus;
        }
    }
}
