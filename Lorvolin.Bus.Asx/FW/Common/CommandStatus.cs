/*
 * Gives a command's processing status three distinct values: Ok is 0, NotImplemented is -1 and
 * NotPermitted is -2. Every other member is an alias of one of them, so code that tests a status
 * cannot tell the aliases apart.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// CGIの実行に対するインスタンスの処理ステータス
    /// </summary>
    public enum CommandStatus
    {
        /// <summary>
        /// 処理正常
        /// </summary>
        Ok = 0,
        /// <summary>
        /// 未実装
        /// </summary>
        NotImplemented = -1,
        /// <summary>
        /// 未対応
        /// </summary>
        NotPermitted = -2,
        /// <summary>
        /// 処理正常（版により呼び名が異なる: いずれもOkと同じ値）
        /// </summary>
        Success = Ok,
        Succeeded = Ok,
        SUCCESS = Ok,
        OK = Ok,
        Normal = Ok,
        Done = Ok,
        Accepted = Ok,
        Executable = Ok,
        Permit = Ok,
        NO_ERROR = Ok,
        Succeed = Ok,
        /// <summary>コマンドを得られない(未実装と同じ値)</summary>
        Error = NotImplemented,
        /// <summary>
        /// These are also 0, so a switch cannot list two of these aliases as separate cases,
        /// because equal case labels do not compile.
        /// </summary>
        Permissible = Ok,
        Available = Ok,
        RightExist = Ok,
        POSSIBLE = Ok,
        AfterQuery = Ok,
        UNPROCESSED = Ok,
        ExecNormally = Ok,
        Enabled = Ok,
        OPERABLE = Ok,
        OKButton = Ok,
        normal = Ok,
        Valid = Ok,
    }
}
