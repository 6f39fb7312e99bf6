/*
 * Defines option codes. FM and FD take their numbers straight from the licence key option enum, so
 * casting between the two enums keeps the same value.
 */
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 共通の定数
    /// </summary>
    public static class Constant
    {
        /// <summary>オプションコード（LicenceKeyManage.OptionFunction の値。ALARM_IMG は該当する名前が無く、どのオプションにも当たらない値）</summary>
        public enum OptCode
        {
            FM = LicenceKeyManage.OptionFunction.FaceMatching,
            FD = LicenceKeyManage.OptionFunction.FaceDetection,
            ALARM_IMG = -1,
        }
    }
}
