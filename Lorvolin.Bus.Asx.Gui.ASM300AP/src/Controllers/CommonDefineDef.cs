/*
 * Declares the preset numbers that functions are assigned to; at present that is only the
 * high-sensitivity night mode on and off pair.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 共通の定義（CU950 操作で使うカメラのプリセット番号。値は製品の値ではない）
    /// </summary>
    public static class CommonDefineDef
    {
        /// <summary>機能を割り当てたプリセット番号</summary>
        public enum PRESET_NUMBER
        {
            HighSensitivityNightModeON = 1,
            HighSensitivityNightModeOFF = 2,
        }
    }
}
