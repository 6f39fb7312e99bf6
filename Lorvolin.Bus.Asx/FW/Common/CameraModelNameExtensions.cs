/*
 * Lets a model-name string be tested as a millimetre-wave radar with extension syntax, delegating
 * to RadarCommon.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 機種名(文字列)から機種の種類を判定する拡張メソッド
    /// </summary>
    public static class CameraModelNameExtensions
    {
        /// <summary>
        /// ミリ波レーダーか(RadarCommon.IsMillimeterWaveRadar)
        /// </summary>
        public static bool IsMillimeterWaveRadar(this string dispCatalogName)
        {
            return RadarCommon.IsMillimeterWaveRadar(dispCatalogName);
        }
    }
}
