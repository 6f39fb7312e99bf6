using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// デバイスエディタの共通処理
    /// </summary>
    public static class DeviceEditUtility
    {
        /// <summary>
        /// 録画機の機種IDがND400か
        /// </summary>
        /// <param name="recorderModelID">録画機の機種ID（ConstantManager.RecorderModelID）</param>
        public static bool IsND400(int recorderModelID)
        {
            return recorderModelID == (int)ConstantManager.RecorderModelID.ND400;
        }
    }
}
