namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBRemoteObjectWrapper の戻り値
    /// </summary>
    public static class ASDBConnectionError
    {
        /// <summary>正常</summary>
        public const int NoError = 0;
    }
}
