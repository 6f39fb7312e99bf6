namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDB 呼び出しの定数
    /// </summary>
    public static class ASDBConstant
    {
        /// <summary>ASDBRemoteObjectWrapper の戻り値（0:正常）</summary>
        public enum ReturnValue
        {
            Success = 0,
        }
    }
}
