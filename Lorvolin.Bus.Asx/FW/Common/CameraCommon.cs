/*
 * Classifies a camera model from its catalog name: each method first reduces the name with
 * CameraNameConverter.ConvertShortName and then tests the short form, either against fixed model
 * names or by one character position.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 各カメラ固有の処理クラス
    /// </summary>
    public class CameraCommon
    {
        /// <summary>
        /// 遠隔操作可能なフランジバックなし筐体内蔵PTZカメラかどうか
        /// ※5mPFMax,9mMax,12mMax共存時対応Ｑ＆Ａ№453対応　2018/12/05
        /// </summary>
        /// <param name="catalogName">カタログ名称</param>
        /// <returns></returns>
        public static bool IsNextPtzCamera(string catalogName)
        {
            // ("garsaVik EXTREME"、"garsaVik SmartHD"時の場合)
            catalogName = CameraNameConverter.ConvertShortName(catalogName);
            // カメラ機種名称チェック、短縮名称で比較
            if (catalogName.ToUpper().Equals("S65340") ||
                catalogName.ToUpper().Equals("S61302") ||
                catalogName.ToUpper().Equals("S61301") ||
                catalogName.ToUpper().Equals("U65302") ||
                catalogName.ToUpper().Equals("U65301") ||
                catalogName.ToUpper().Equals("U61301") ||
                catalogName.ToUpper().Equals("U65300") ||
                catalogName.ToUpper().Equals("U61300") ||
                catalogName.ToUpper().Equals("B65302") ||
                catalogName.ToUpper().Equals("B65301") ||
                catalogName.ToUpper().Equals("B65300") ||
                catalogName.ToUpper().Equals("B61300") ||
                catalogName.ToUpper().Equals("B61301") ||
                catalogName.ToUpper().Equals("S61501")||
                catalogName.ToUpper().Equals("S65501")) // 2021/03/24 対応プロ将来型　SQL-2492
            {
                // Matching is exact after upper-casing, against fifteen short names, so a
                // converted name that merely contains one of them, for example with a suffix, does
                // not match.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 遠隔操作不可のフランジバックなし筐体内蔵PTカメラかどうか
        /// </summary>
        /// <param name="catalogName">カタログ名称</param>
        /// <returns></returns>
        public static bool IsNextPtCamera(string catalogName)
        {
            // A null name returns false here, before any conversion is attempted.
            if (catalogName != null)
            {
                // ("garsaVik EXTREME"、"garsaVik SmartHD"時の場合)
                catalogName = CameraNameConverter.ConvertShortName(catalogName);
                // Only these two short names count, and case is ignored through ToUpper.
                if (catalogName.ToUpper().Equals("B51300") || catalogName.ToUpper().Equals("B54300"))      // 2.0.0 add 2015.01.08 Ｄ－２対治
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 遠隔操作可能なフランジバックなし筐体内蔵PTZカメラかどうか
        /// </summary>
        /// <param name="catalogName">カタログ名称</param>
        /// <returns></returns>
        public static bool IsPanTiltEnable(string catalogName)
        {
            if (catalogName != null)
            {
                // ("garsaVik EXTREME"、"garsaVik SmartHD"時の場合)
                catalogName = CameraNameConverter.ConvertShortName(catalogName);
                // Names shorter than six characters are not inspected and return false, which also
                // keeps the index below in range.
                if (catalogName.Length >= 6)
                {
                    // The second character of the short name decides: for example "B65300" gives
                    // '6' and "B54300" gives '5', both true, so the names IsNextPtCamera accepts
                    // also pass this check.
                    char charType = catalogName[1];
                    //パン・チルトの可動域をもつ機種か？
                    if (charType == '5' || charType == '6')
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
