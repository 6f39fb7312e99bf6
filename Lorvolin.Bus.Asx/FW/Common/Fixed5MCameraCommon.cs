/*
 * Identifies fixed 5M camera models through the Fixed5MCameraName list and tells whether such a
 * camera reports a version below 1.10.
 */
using System;
using System.Globalization;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 5M固定カメラ判定(機種名は定数定義 Fixed5MCameraName の一覧(カンマ区切り)。定数定義にない場合はなし)
    /// </summary>
    public static class Fixed5MCameraCommon
    {
        /// <summary>
        /// 5M固定カメラか
        /// </summary>
        public static bool isFixed5MCamera(string modelName)
        {
            return MultiSensorCameraCommon.IsListed("Fixed5MCameraName", modelName);
        }

        /// <summary>
        /// 5M固定カメラでバージョンが1.10より前か(オフライン登録はバージョンが分からないので前としない)
        /// </summary>
        public static bool CheckLessThanV110(string modelName, string versionNo, bool isOffline)
        {
            // Checks run left to right, so offline entries and other models return false before
            // any parsing. The version is parsed with invariant culture, so "1.05" parses on any
            // locale, "1.1" equals 1.10 and is not less, and unparsable text gives false.
            double version;
            return isFixed5MCamera(modelName) && !isOffline
                && double.TryParse(versionNo, NumberStyles.Float, CultureInfo.InvariantCulture, out version) && version < 1.10;
        }
    }
}
