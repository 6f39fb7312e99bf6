namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// HDD SMART情報取得結果
    /// </summary>
    public enum HDDSmartResult
    {
        Success = 0,
        Error = 1,
        ExecutionError = 2,
        CgiAccessErr = 3,
        ResponseErr = 4,
        RegisteredListForcedDeletion = 5,
        FAIL_GET_INFO_LIST_IF_CONSTRUCTION = 6
    }
}
