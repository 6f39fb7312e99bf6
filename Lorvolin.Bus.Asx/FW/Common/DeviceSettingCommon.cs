/*
 * Strips the prefix from camera model names and classifies names either by a fixed pattern or by a
 * comma-separated list read from ConstantManager.
 */
using System;
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 機器設定の共通処理
    /// </summary>
    public static class DeviceSettingCommon
    {
        /// <summary>
        /// カメラ機種名からハイフンまでの接頭辞を除いた機種名を返す（例: "WV-S1131" → "S1131"）
        /// </summary>
        public static string SplitCameraModelName(string modelName)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return modelName;
            }
            // Only the first hyphen counts: "AB-CD-1" gives "CD-1", a name with no hyphen comes
            // back unchanged, and "AB-" gives an empty string.
            int index = modelName.IndexOf('-');
            return index < 0 ? modelName : modelName.Substring(index + 1);
        }

        /// <summary>
        /// 定数定義の旧機種カメラ品番一覧(カンマ区切り)のキー
        /// </summary>
        private const string I_PRO_OLD_CAMERA_MODEL = "IProOldCameraModel";

        /// <summary>
        /// 登録できるカメラの品番か（先頭2文字とハイフン、または * で始まる品番）
        /// </summary>
        public static bool IsRegistrableCamera(string dispCatalogName)
        {
            // The pattern needs any two characters followed by a hyphen at the start, or a leading
            // asterisk; "AB-1234" and "*X" match, "1234" does not.
            return !string.IsNullOrEmpty(dispCatalogName) && Regex.IsMatch(dispCatalogName, "^..-|^\\*");
        }

        /// <summary>
        /// 機能情報(Capability)を持たない旧機種カメラか（定数定義の一覧にある品番。定数定義にない場合はなし）
        /// </summary>
        public static bool IsI_PRO_Old(string dispCatalogName)
        {
            if (string.IsNullOrEmpty(dispCatalogName))
            {
                return false;
            }
            string names;
            try
            {
                names = ConstantManager.Instance.GetAsString(I_PRO_OLD_CAMERA_MODEL);
            }
            catch (ArgumentException)
            {
                // A missing key is reported as ArgumentException and treated as an empty list.
                return false;
            }
            foreach (string listed in names.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Entries are trimmed and compared case-sensitively with the name after its prefix
                // is removed, so the list must hold names like "1234", not "AB-1234".
                if (string.Equals(listed.Trim(), SplitCameraModelName(dispCatalogName), StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
