/*
 * Checks whether a camera belongs to one of several multi-sensor or multi-PTZ groups by looking up
 * its name in comma-separated lists read from ConstantManager under fixed keys. Each public bool
 * check passes its key and the name to IsListed. IsMultiPtzCameraShortName repeats the same lookup
 * inline but returns an insertion index instead of a bool. The lists are fetched on every call,
 * because this class keeps no copy of them. A null or empty name, a key absent from the constants,
 * or no matching entry all give the negative answer.
 */
using System;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// マルチセンサーカメラ判定
    /// </summary>
    public static class MultiSensorCameraCommon
    {
        /// <summary>
        /// 定数定義のマルチPTZカメラ略称一覧(カンマ区切り)のキー
        /// </summary>
        private const string MULTI_PTZ_CAMERA_SHORT_NAME = "MultiPtzCameraShortName";

        /// <summary>
        /// マルチPTZカメラの略称か
        /// </summary>
        /// <param name="shortName">カメラ略称(hdr_infoのCAM_MODEL)</param>
        /// <returns>"_PTZ"/"_MULTI"を挿入する位置(略称の末尾)。マルチPTZカメラでなければ-1</returns>
        public static int IsMultiPtzCameraShortName(string shortName)
        {
            // A null or empty name never matches, and the constants are not read at all in that
            // case.
            if (string.IsNullOrEmpty(shortName))
            {
                return -1;
            }
            string names;
            try
            {
                // The list is fetched again on every call, so two calls may see different lists if
                // the constants change in between.
                names = ConstantManager.Instance.GetAsString(MULTI_PTZ_CAMERA_SHORT_NAME);
            }
            catch (ArgumentException)
            {
                // 定数定義にない場合はマルチPTZカメラなし
                return -1;
            }
            // Empty entries are dropped and each entry is trimmed, but the input is not. With the
            // list "A, B", both "A" and "B" match, while " B" does not. The comparison is ordinal,
            // so case must match exactly.
            foreach (string name in names.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.Equals(name.Trim(), shortName, StringComparison.Ordinal))
                {
                    // The length marks the end of the name. For a listed "ABC" the result is 3, so
                    // a caller inserting at that index appends the suffix. Any non-negative result
                    // also means the name is listed.
                    return shortName.Length;
                }
            }
            return -1;
        }
    
        /// <summary>
        /// 定数定義のマルチセンサーカメラ表示用カタログ名一覧(カンマ区切り)のキー
        /// </summary>
        private const string MULTI_SENSOR_CAMERA_DISP_CATALOG_NAME = "MultiSensorCameraDispCatalogName";

        /// <summary>
        /// 定数定義のマルチセンサーカメラカタログ名一覧(カンマ区切り)のキー
        /// </summary>
        private const string MULTI_SENSOR_CAMERA_CATALOG_NAME = "MultiSensorCameraCatalogName";

        /// <summary>
        /// マルチセンサーカメラか(表示用カタログ名で判定)
        /// </summary>
        public static bool IsMultiSensorCamera(this string dispCatalogName)
        {
            // This is the only extension method here, so it can be called as
            // name.IsMultiSensorCamera(). A null receiver reaches IsListed and yields false
            // instead of throwing.
            return IsListed(MULTI_SENSOR_CAMERA_DISP_CATALOG_NAME, dispCatalogName);
        }

        /// <summary>
        /// マルチセンサーカメラのカタログ名か
        /// </summary>
        public static bool IsMultiSensorCatalogName(string catalogName)
        {
            // Uses a different key from the display-name list checked by IsMultiSensorCamera, so a
            // name can be listed under one key and not the other.
            return IsListed(MULTI_SENSOR_CAMERA_CATALOG_NAME, catalogName);
        }

        /// <summary>
        /// 定数定義の次世代マルチセンサーカメラ表示用カタログ名一覧(カンマ区切り)のキー
        /// </summary>
        private const string NEXT_MULTI_SENSOR_CAMERA_DISP_CATALOG_NAME = "NextMultiSensorCameraDispCatalogName";

        /// <summary>
        /// 次世代マルチセンサーカメラか(表示用カタログ名で判定)
        /// </summary>
        public static bool IsNextMultiSensorCamera(string dispCatalogName)
        {
            return IsListed(NEXT_MULTI_SENSOR_CAMERA_DISP_CATALOG_NAME, dispCatalogName);
        }

        /// <summary>
        /// 定数定義のマルチPTZカメラ表示用カタログ名一覧(カンマ区切り)のキー
        /// </summary>
        private const string MULTI_PTZ_CAMERA_DISP_CATALOG_NAME = "MultiPtzCameraDispCatalogName";

        /// <summary>
        /// 定数定義の旧型マルチセンサーカメラ表示用カタログ名一覧(カンマ区切り)のキー
        /// </summary>
        private const string OLD_MULTI_SENSOR_CAMERA_DISP_CATALOG_NAME = "OldMultiSensorCameraDispCatalogName";

        /// <summary>
        /// 定数定義の2眼マルチセンサーカメラ表示用カタログ名一覧(カンマ区切り)のキー
        /// </summary>
        private const string MULTI_SENSOR_CAMERA_2EYES_DISP_CATALOG_NAME = "MultiSensorCamera2EyesDispCatalogName";

        /// <summary>
        /// マルチPTZカメラか(表示用カタログ名で判定)
        /// </summary>
        public static bool IsMultiPtzCameraLongName(string dispCatalogName)
        {
            return IsListed(MULTI_PTZ_CAMERA_DISP_CATALOG_NAME, dispCatalogName);
        }

        /// <summary>
        /// 旧型のマルチセンサーカメラか(表示用カタログ名で判定)
        /// </summary>
        public static bool IsOldMultiSensorCamera(string dispCatalogName)
        {
            return IsListed(OLD_MULTI_SENSOR_CAMERA_DISP_CATALOG_NAME, dispCatalogName);
        }

        /// <summary>
        /// 2眼のマルチセンサーカメラか(表示用カタログ名で判定)
        /// </summary>
        public static bool IsMultiSensorCamera2Eyes(string dispCatalogName)
        {
            return IsListed(MULTI_SENSOR_CAMERA_2EYES_DISP_CATALOG_NAME, dispCatalogName);
        }

        /// <summary>
        /// 定数定義の3眼マルチセンサーカメラ表示用カタログ名一覧(カンマ区切り)のキー
        /// </summary>
        private const string MULTI_SENSOR_CAMERA_3EYES_DISP_CATALOG_NAME = "MultiSensorCamera3EyesDispCatalogName";

        /// <summary>
        /// 3眼のマルチセンサーカメラか(表示用カタログ名で判定)
        /// </summary>
        public static bool IsMultiSensorCamera3Eyes(string dispCatalogName)
        {
            return IsListed(MULTI_SENSOR_CAMERA_3EYES_DISP_CATALOG_NAME, dispCatalogName);
        }

        /// <summary>
        /// 画像パターン(4ストリームモード)を設定するマルチセンサーカメラか(定数定義 SetImagePatternCameraDispCatalogName の一覧)
        /// </summary>
        public static bool IsSetImagePatternCamera(string dispCatalogName)
        {
            // The key is written inline here instead of being held in a private constant like the
            // other checks, but it goes through the same IsListed rules.
            return IsListed("SetImagePatternCameraDispCatalogName", dispCatalogName);
        }

        /// <summary>
        /// 定数定義の一覧(カンマ区切り)に名前があるか(定数定義にない場合はなし)
        /// </summary>
        internal static bool IsListed(string key, string name)
        {
            // Uses the same matching rules as IsMultiPtzCameraShortName: split on commas, drop
            // blanks, trim each entry, then compare ordinally with the untrimmed name. An entry of
            // only spaces trims to "", which can never match because an empty name already returns
            // false here.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            string names;
            try
            {
                names = ConstantManager.Instance.GetAsString(key);
            }
            catch (ArgumentException)
            {
                // A key absent from the constants is treated as an empty list.
                return false;
            }
            foreach (string listed in names.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.Equals(listed.Trim(), name, StringComparison.Ordinal))
                {
                    return true;
                }
            }
            // Also reached when the list holds nothing but commas, since every entry is dropped by
            // the split.
            return false;
        }
    }
}
