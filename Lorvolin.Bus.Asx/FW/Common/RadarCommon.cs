/*
 * Groups helper checks for radar devices. There is a catalog-name test, a channel count and a
 * millimeter-wave test read from RecCapabilityInfoManager by capability code, and a fixed
 * comparison on a channel number. Manually registered radars, recognized by a fixed catalog-name
 * fragment, count as millimeter wave even without capability data.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using Lorvolin.Bus.Asx.FW.Equipments;
    using Lorvolin.Bus.Asx.FW.APLogLib;

    /// <summary>
    /// レーダーの共通メソッドを定義する
    /// </summary>
    public class RadarCommon
    {
        /// <summary>
        /// レーダー機器のログ種別
        /// </summary>
        public const string RADAR_KIND = "Radar";

        /// <summary>
        /// 手動登録レーダーカメラのカタログ名
        /// </summary>
        private const string OFFLINE_RADAR = @"garsaVik_Manual_Radar";

        /// <summary>
        /// レーダーカメラのカタログ名なの判定の処理
        /// </summary>
        /// <param name="catalogName">カメラカタログ名</param>
        /// <returns></returns>
        public static bool IsRadarCatalogName(string catalogName)
        {
            // The match is case-sensitive, so a lower-case "radar" gives false, and a null name
            // throws NullReferenceException.
            return catalogName.Contains("RADAR");
        }

        /// <summary>
        /// 指定レーダーカメラの検知可能チャンネル数を取得する
        /// </summary>
        /// <param name="dispCatalogName">ユーザが指定したカタログ名</param>
        /// <returns>指定レーダーカメラの検知可能チャンネル数</returns> 
        public static int GetChCount(string dispCatalogName)
        {
            string[] values;
            // 指定レーダーカメラが検出可能最大点数(RC005)の情報を取得する
            if (RecCapabilityInfoManager.Instance.Get(dispCatalogName, "RC005", out values))
            {
                if (values != null)
                {
                    int rc005 = 0;
                    // "4" gives 4. A failed lookup, a null array or a non-integer first value such
                    // as "four" all give 0.
                    if (int.TryParse(values[0], out rc005))
                    {
                        return rc005;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 指定レーダーカメラがミリ波を判定する
        /// </summary>
        /// <param name="dispCatalogName">ユーザが指定したカタログ名</param>
        /// <returns>判定結果</returns> 
        public static bool IsMillimeterWaveRadar(string dispCatalogName)
        {
            // 指定レーダーカメラが動作周波数(RC002)は指定な値であれば
            if (RecCapabilityInfoManager.Instance.ContainsValue(dispCatalogName, "RC002", "5"))
            {
                return true;
            }
            else
            {
                // 手動登録レーダーカメラを判定する
                if (IsOfflineRadarName(dispCatalogName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定レーダーカメラのルール判定Ch数の判定処理
        /// </summary>
        /// <param name="radarCh">当該レーダーカメラの現在検知設定Ch数</param>
        /// <returns>判定結果</returns>
        public static bool IsRadarCh(int radarCh)
        {
            // 当該レーダーカメラの現在検知設定Ch数が、「2 Ch」の場合
            if (radarCh == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The fragment may sit anywhere in the name and must match case exactly; null or empty
        /// names give false.
        /// </summary>
        private static bool IsOfflineRadarName(string name)
        {
            // 手動登録レーダーカメラの場合
            if (!String.IsNullOrEmpty(name) && name.Contains(OFFLINE_RADAR))
            {
                return true;
            }
            return false;
        }
    }

}
