/*
 * Names the capture modes of a fisheye camera, from single-view and panorama layouts to fisheye
 * and four-stream variants.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// 魚眼カメラの撮像モード
    /// </summary>
    public enum FishEyeImageModeType
    {
        /// <summary>
        /// None is 0 and each later member counts up by one, so the order fixes every number;
        /// FourStream16_9 is currently the last.
        /// </summary>
        None,
        ExceptFourStream,
        SinglePTZ,
        QuadPTZ,
        Panorama1m,
        Panorama2m,
        WPanorama1m,
        WPanorama2m,
        Panorama_SinglePTZ,
        Panorama_QuadPTZ,
        WPanorama_SinglePTZ,
        WPanorama_QuadPTZ,
        Fisheye3m,
        Fisheye4m,
        Fisheye5m,
        Fisheye9m,
        Fisheye13m,
        Fisheye_QuadPTZ,
        Fisheye4m_QuadPTZ,
        Fisheye5m_QuadPTZ,
        Fisheye8m_QuadPTZ,
        Fisheye9m_QuadPTZ,
        Panorama_Fisheye,
        Panorama_Fisheye1m,
        Panorama_Fisheye4m,
        Panorama_Fisheye5m,
        Panorama_Fisheye8m,
        Panorama_Fisheye9m,
        WPanorama_Fisheye,
        WPanorama_Fisheye1m,
        WPanorama_Fisheye4m,
        WPanorama_Fisheye5m,
        WPanorama_Fisheye8m,
        WPanorama_Fisheye9m,
        FourStream,
        FourStream16_9,
    }
}
