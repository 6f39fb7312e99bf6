/*
 * Numbers five PC-MOR learning settings from 0 to 4; these integers are the values the camera
 * model's learning fields hold.
 */
namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// PC-MORの学習設定（CameraModel.PCMORInitialLearn / PCMORNormalLearn の値）
    /// </summary>
    public enum PCMORValueDefine
    {
        PCMOR_FET_01_00_1FPS = 0,
        PCMOR_FET_01_07_1FPS = 1,
        PCMOR_FET_01_00_5FPS = 2,
        PCMOR_FET_01_00_30FPS = 3,
        PCMOR_FET_01_07_30FPS = 4,
    }
}
