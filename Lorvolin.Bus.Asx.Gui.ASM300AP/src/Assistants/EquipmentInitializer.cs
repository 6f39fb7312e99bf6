/*
 * Logs who triggered the reload, then has AsLogicMain rebuild the equipment keys in one
 * synchronous call.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.AsDB;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 機器情報の初期化（設定変更の後、ASDB の機器・カメラ情報から機器のキー情報を作り直す）
    /// 機器そのものは呼び出し側が EquipmentManager.Load で作り直す。
    /// </summary>
    public static class EquipmentInitializer
    {
        /// <summary>
        /// 機器のキー情報を作り直す
        /// </summary>
        /// <param name="userId">ログオン中のユーザーID（ログ用）</param>
        public static void Initialize(string userId)
        {
            // userId is used only in this log line; a null value just prints as an empty "user=".
            APLog.Print("EquipmentInitializer", APLog.LogLevel.INFO, "Initialize() user=" + userId);
            // No try here, so any exception from the reload reaches the caller.
            AsLogicMain.LoadEquipmentKeys();
        }
    }
}
