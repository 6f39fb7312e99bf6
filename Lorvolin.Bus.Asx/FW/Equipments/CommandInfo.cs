/*
 * Pairs the command an equipment returns for a query with its status, as the result of
 * QueryCommand.
 */
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// コマンド問い合わせ（IEquipment.QueryCommand）の結果
    /// </summary>
    public class CommandInfo
    {
        /// <summary>
        /// Both values are stored as given and cannot change afterwards.
        /// </summary>
        public CommandInfo(ICommand command, CommandStatus commandStatus)
        {
            Command = command;
            CommandStatus = commandStatus;
        }

        /// <summary>コマンド（機能のインターフェースへキャストして使う。未実装・不許可の場合はnull）</summary>
        public ICommand Command { get; private set; }

        /// <summary>コマンドの状態</summary>
        public CommandStatus CommandStatus { get; private set; }
    }
}
