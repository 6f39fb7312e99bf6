/*
 * Forwards command queries to EquipmentManager through one instance, created when the type is
 * initialized and handed out by Instance; the constructor is private, so no other instance can be
 * made. The query parameter's EquipmentId selects the device.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.FW.Commands
{
    /// <summary>
    /// 機器コマンドの問い合わせ窓口
    /// パラメータの機器IDの機器(EquipmentManagerに作成済み)へコマンドを問い合わせる
    /// </summary>
    public class CommandManager
    {
        private static readonly CommandManager _instance = new CommandManager();

        /// <summary>
        /// CommandManagerのInstanceを返却
        /// </summary>
        public static CommandManager Instance
        {
            get { return _instance; }
        }

        private CommandManager()
        {
        }

        /// <summary>
        /// コマンドを問い合わせる
        /// </summary>
        /// <param name="name">コマンド名</param>
        /// <param name="queryParameter">問い合わせ用のパラメータ</param>
        /// <returns>コマンド情報（機器が無い場合は未実装）</returns>
        public CommandInfo QueryCommand(string name, QueryCommandParameter queryParameter)
        {
            // A null EquipmentId is passed on as 0. No check is made here that a device with that
            // ID exists; the command name and the full parameter go along unchanged.
            return EquipmentManager.Instance.QueryCommand(queryParameter.EquipmentId ?? 0, name, queryParameter);
        }
    }
}
