using System;
using System.Globalization;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 5M 固定カメラかどうかを判定するクラス（品番は定数定義 Fixed5MCameraModel の一覧、カンマ区切り。定数定義にない場合はなし）
    /// </summary>
    public static class Fixed5MCameraCommon
    {
        /// <summary>
        /// 引数カメラが 5M 固定カメラの場合、trueを返す
        /// </summary>
        public static bool isFixed5MCamera(string catalogName)
        {
            return IsListed("Fixed5MCameraModel", catalogName);
        }

        /// <summary>
        /// 5M 固定カメラでバージョンが 1.10 未満の場合、trueを返す（オフラインの機器・読めないバージョンは false）
        /// </summary>
        public static bool CheckLessThanV110(string catalogName, string versionNo, bool isOffline)
        {
            double version;
            return !isOffline && isFixed5MCamera(catalogName)
                && double.TryParse(EquipmentManager.AdjustVersion(versionNo), NumberStyles.Any, CultureInfo.InvariantCulture, out version)
                && version < 1.10;
        }

        /// <summary>
        /// 品番(短縮名)が定数定義の一覧にあるか
        /// </summary>
        internal static bool IsListed(string constantName, string catalogName)
        {
            if (string.IsNullOrEmpty(catalogName))
            {
                return false;
            }
            string names;
            try
            {
                names = ConstantManager.Instance.GetAsString(constantName);
            }
            catch (ArgumentException)
            {
                return false;
            }
            string shortName = CameraNameConverter.ConvertShortName(catalogName);
            foreach (string listed in names.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.Equals(listed.Trim(), shortName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
