/*
 * Tells whether a catalog name equals one of three fixed model names, ignoring case, after it has
 * been shortened by CameraNameConverter.ConvertShortName.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    /// <summary>
    /// 4kstdカメラかどうかを判定するクラス
    /// </summary>
    public class Camera4kStdCommon
    {
        /// <summary>
        /// 引数カメラがS1570、S2270、S2570の場合、trueを返す
        /// </summary>
        /// <param name="catalogName">カメラカタログ名</param>
        /// <returns>4kstdカメラか否か</returns>
        public static Boolean IsCamera4kStdCommon (String catalogName)
        {
            catalogName = CameraNameConverter.ConvertShortName(catalogName);
            // This is whole-string equality, so any text left over after shortening makes the
            // result false.
            if (catalogName.ToUpper().Equals("S1570") || catalogName.ToUpper().Equals("S2270")
             || catalogName.ToUpper().Equals("S2570")) {
                return true;
            }
            return false;
        }
    }
}
