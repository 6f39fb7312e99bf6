/*
 * Classifies camera catalog names by substring: each method upper-cases the name and returns true
 * when it contains any code from its fixed list.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    /// <summary>
    /// カメラ名を判定するクラス
    /// </summary>
    public class CameraCatalogNameManager
    {
        /// <summary>
        /// IC-1.3MP/2MP/4MPネットワークカメラかどうかを判定する
        /// </summary>
        /// <param name="catalogName">カメラカタログ名</param>
        /// <returns>MiddleLowCamera</returns>    
        public static Boolean IsMiddleLowCamera(string catalogName)
        {
            // Contains matches anywhere in the name, so text before or after a code does not
            // matter, and a null catalogName throws NullReferenceException.
            if (catalogName.ToUpper().Contains("U1114")  || catalogName.ToUpper().Contains("U1134") 
                || catalogName.ToUpper().Contains("U1132") ||catalogName.ToUpper().Contains("U1142") 
                || catalogName.ToUpper().Contains("U2114")  || catalogName.ToUpper().Contains("U2134") 
                || catalogName.ToUpper().Contains("U2132") ||catalogName.ToUpper().Contains("U2142") 
                || catalogName.ToUpper().Contains("U1532") || catalogName.ToUpper().Contains("U1542") 
                || catalogName.ToUpper().Contains("U2532") || catalogName.ToUpper().Contains("U2542") 
                || catalogName.ToUpper().Contains("U1113") || catalogName.ToUpper().Contains("U1133") 
                || catalogName.ToUpper().Contains("U1130") || catalogName.ToUpper().Contains("U2130") 
                || catalogName.ToUpper().Contains("U2140") || catalogName.ToUpper().Contains("U1533") 
                || catalogName.ToUpper().Contains("U2530") || catalogName.ToUpper().Contains("U2540") 
            ) 
            {
            return true;
            }
            return false;
        }
        /// <summary>
        /// IC-1.3MP/2MP/4MPネットワークカメラ(U11300/U21300)かどうかを判定する
        /// </summary>
        /// <param name="catalogName">カメラカタログ名</param>
        /// <returns>MiddleLowCameraWithMic</returns>    
        public static Boolean IsMiddleLowCameraWithMic(string catalogName)
        {
            // Both codes here contain U1130 or U2130 from the list above. For example, "U11300"
            // contains "U1130", so every name that is true here is also true for
            // IsMiddleLowCamera.
            if (catalogName.ToUpper().Contains("U11300") || catalogName.ToUpper().Contains("U21300")) 
            {
            return true;
            }
            return false;
        }
    }
}
