/*
 * Reports whether a catalog name, once upper-cased, contains any of eight fixed model codes.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;

    /// <summary>
    /// CompactDomeCameraかどうかを判定するクラス
    /// </summary>
    public class CompactDomeCameraCommon
    {
        /// <summary>
        /// CompactDomeCameraかどうかを判定する
        /// </summary>
        /// <param name="catalogName">カメラカタログ名</param>
        /// <returns>CompactDomeCamera</returns>
        public static Boolean IsCompactDomeCamera(String catalogName)
        {
            // This is a substring match after upper-casing, so "abc-s3131x" is true, and a null
            // name throws NullReferenceException.
            if(catalogName.ToUpper().Contains("S3131") ||catalogName.ToUpper().Contains("S3130")||
               catalogName.ToUpper().Contains("S3111") ||catalogName.ToUpper().Contains("S3110")|| 
               catalogName.ToUpper().Contains("S3531") ||catalogName.ToUpper().Contains("S3530") ||
               catalogName.ToUpper().Contains("S3511") ||catalogName.ToUpper().Contains("S3510")
            ) {
            return true;
            }
            return false;
        }
    }
}
